/*
 * Switches the shared menu to the end screen when an object tagged Player collides with this one.
 */
using UnityEngine;

public class EndOfLevel : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.tag.Equals("Player"))
		{
			MenuScreens.instance.gameOver();
		}
	}
}
