/*
 * Plays this object's audio source when a collider tagged otherColliderTag enters the trigger.
 */
using UnityEngine;

public class AudioTrigger : MonoBehaviour
{
	public string otherColliderTag = "Player";

	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals(otherColliderTag))
		{
			audio.Play();
		}
	}
}
