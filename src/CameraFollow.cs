/*
 * Eases the camera's x position toward the target each physics step and leaves y and z alone; with
 * no target it falls back to the object tagged Player.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;
	public float followingSpeed = 0.1f;

	void FixedUpdate()
	{
		// in case of player destroyed
		if(!target)
		{
			GameObject tempPlayerGO = GameObject.FindWithTag("Player");
			if(tempPlayerGO)
				target = tempPlayerGO.transform;
			else
				return;
		}
		
		// Mathf.Lerp clamps t to 1, so values from 1 to 1.1 snap straight to the target; 0.1
		// closes a tenth of the gap per step.
		followingSpeed = Mathf.Clamp(followingSpeed, 0f, 1.1f);
		float oldX = transform.position.x;
		float newX = Mathf.Lerp(oldX, target.position.x, followingSpeed);
		transform.Translate(newX-oldX, 0f, 0f);
	}
}
