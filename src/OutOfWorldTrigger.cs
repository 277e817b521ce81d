/*
 * Restarts by reloading level1 when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class OutOfWorldTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if(other.tag.Equals("Player"))
		{
			Application.LoadLevel("level1");
		}
	}
}
