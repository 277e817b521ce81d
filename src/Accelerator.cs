/*
 * Boosts any rigidbody that hits this pad by overwriting its velocity on the axes where the pad's
 * velocity is nonzero. It refuses with a different sound when the body already moves faster on
 * those axes; a boost pulses the visual's scale and plays a sound.
 */
using UnityEngine;

public class Accelerator : MonoBehaviour
{
	public float xVelocity;
	public float yVelocity = 6.5f;

	public Transform visual;	// anim tween target

	public AudioClip accelSound;
	public AudioClip noAccelSound;

	void OnCollisionEnter(Collision collision)
	{
		Rigidbody temprb = collision.collider.GetComponent<Rigidbody>();
		if(!temprb) return;

		// Squared speeds are compared, which avoids square roots.
		float padSpeedSquared = xVelocity*xVelocity + yVelocity*yVelocity;
		float newspeedx = 0f;
		float newspeedy = 0f;

		// Axes the pad leaves at zero are ignored: with the default (0, 6.5), a body rising at 8
		// gives 64 > 42.25 and is refused.
		float bodySpeedX = xVelocity!=0 ? temprb.velocity.x : 0f;
		float bodySpeedY = yVelocity!=0 ? temprb.velocity.y : 0f;

		float bodySpeedSquared = bodySpeedX*bodySpeedX + bodySpeedY*bodySpeedY;
		if(bodySpeedSquared > padSpeedSquared)
		{
			audio.PlayOneShot(noAccelSound);
			return;
		}

		newspeedx = temprb.velocity.x;
		newspeedy = temprb.velocity.y;
		if(xVelocity!=0) newspeedx = xVelocity;
		if(yVelocity!=0) newspeedy = yVelocity;

		// Zeroing first makes the VelocityChange force set the velocity exactly, and z ends at
		// zero.
		temprb.velocity = Vector3.zero;
		temprb.AddForce(new Vector3(newspeedx, newspeedy, 0), ForceMode.VelocityChange);

		float scaleAmount = 1.05f;
		float duration = 1f/3f;
		Vector3 scaleTarget = new Vector3(scaleAmount, scaleAmount, scaleAmount);
		TweenConfig tc = new TweenConfig();
		tc.setEaseType(EaseType.QuartOut);
		tc.scale(scaleTarget);
		Go.to(visual, duration/3f, tc);  // first part ping
		tc = new TweenConfig();
		tc.setEaseType(EaseType.Linear);
		tc.scale(Vector3.one);
		// Starts when the 1/9 s scale-up ends and shrinks back over 2/9 s.
		tc.setDelay(duration/3f);
		Go.to(visual, duration*2f/3f, tc);  // rest of duration returning

		audio.PlayOneShot(accelSound);
	}
}
