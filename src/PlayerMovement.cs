/*
 * Pushes the player's rigidbody sideways from the Horizontal axis and plays a bump sound, scaled
 * by impact, on hits against untagged colliders. Both are skipped while a menu screen shows.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
	public float horizontalSpeed = 6f;

	public AudioClip bupSound;

	void Start()
	{
	}

	void FixedUpdate()
	{
		if(MenuScreens.instance.screen != MenuScreens.ScreenType.none)
		{
			return;
		}

		float horizontalMovement = Input.GetAxis("Horizontal");

		// A force applied each physics step, so speed builds up rather than being set directly.
		rigidbody.AddForce(horizontalMovement * horizontalSpeed, 0, 0);
	}

	void OnCollisionEnter(Collision collision)
	{
		if(MenuScreens.instance.screen != MenuScreens.ScreenType.none)
		{
			return;
		}

		// Closing speed along the first contact normal, divided by 10 and clamped: a 4 unit/s hit
		// plays at volume 0.4, and under 1 unit/s stays silent.
		float impact = Vector3.Dot(collision.relativeVelocity, collision.contacts[0].normal);
		impact = Mathf.Clamp(impact / 10f, 0f, 1f);
		if(impact < 0.1f)
			return;

		if (collision.collider.tag.Equals("Untagged"))
		{
			audio.PlayOneShot(bupSound, impact);
		}
	}
}
