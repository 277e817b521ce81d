/*
 * Runs the game headlessly. level1 builds the scene from named objects, and frame runs one fixed
 * step by messaging every object, then moves only the player by its velocity, advances tweens and
 * redraws the GUI. Main turns each console line into input, a collision or extra frames, then
 * prints the GUI and player state.
 */
using System;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Objects are made in this order, and later FixedUpdate, Start and OnGUI messages reach them
	/// in the same order. The pad is its own visual, so its scale tween shows on find("pad").
	/// </summary>
	public static void level1()
	{
		new GameObject("menu", typeof(AudioSource), typeof(MenuScreens));
		GameObject player = new GameObject("player", typeof(Collider), typeof(Rigidbody), typeof(AudioSource), typeof(PlayerMovement));
		player.tag = "Player";
		player.GetComponent<PlayerMovement>().bupSound = new AudioClip { name = "bup" };
		new GameObject("camera", typeof(CameraFollow));
		new GameObject("ground", typeof(Collider));
		Accelerator accelerator = new GameObject("pad", typeof(Collider), typeof(AudioSource), typeof(Accelerator)).GetComponent<Accelerator>();
		accelerator.xVelocity = 10;
		accelerator.visual = accelerator.transform;
		accelerator.accelSound = new AudioClip { name = "accel" };
		accelerator.noAccelSound = new AudioClip { name = "noAccel" };
		new GameObject("music", typeof(AudioSource), typeof(AudioTrigger));
		new GameObject("end", typeof(Collider), typeof(EndOfLevel));
		new GameObject("outOfWorld", typeof(OutOfWorldTrigger));
	}

	/// <summary>
	/// Gives the first object with that name, or null; callers use the result without checking.
	/// </summary>
	public static GameObject find(string name)
	{
		return GameObject.all.Find(o => o.name == name);
	}

	public static void frame()
	{
		// The snapshots keep both loops valid if a handler reloads the level and clears the list,
		// and destroyed objects ignore later messages.
		foreach (GameObject o in GameObject.all.ToArray()) o.SendMessage("FixedUpdate");
		GameObject player = find("player");
		Vector3 velocity = player.GetComponent<Rigidbody>().velocity;
		float step = Time.fixedDeltaTime;
		// The engine has no physics, so the player is the only object whose velocity moves it.
		player.transform.Translate(velocity.x * step, velocity.y * step, velocity.z * step);
		Go.update(step);
		// After this, drawn holds only this frame's GUI.
		GUILayout.drawn.Clear();
		foreach (GameObject o in GameObject.all.ToArray()) o.SendMessage("OnGUI");
		// A click counts for one OnGUI pass only.
		GUILayout.click = null;
	}

	public static void collide(string name, float speed)
	{
		GameObject player = find("player"), other = find(name);
		// Both sides get this one Collision, with relativeVelocity (0, speed, 0) and an upward
		// normal. Only collider is swapped, so the player sees the other object first, then the
		// other sees the player.
		Collision collision = new Collision { relativeVelocity = new Vector3(0, speed, 0), contacts = new[] { new ContactPoint { normal = new Vector3(0, 1, 0) } } };
		collision.collider = other.GetComponent<Collider>();
		player.SendMessage("OnCollisionEnter", collision);
		collision.collider = player.GetComponent<Collider>();
		other.SendMessage("OnCollisionEnter", collision);
	}

	public static void start()
	{
		Application.levels["level1"] = level1;
		Application.LoadLevel("level1");
		// This frame fills GUILayout.drawn before start returns.
		frame();
	}

	public static void Main()
	{
		start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ');
			// With no space, IndexOf gives -1 and rest is the whole line. For "hit ground 5", rest
			// is "ground 5", which is why hit reads words instead.
			string rest = line.Substring(line.IndexOf(' ') + 1);
			int frames = 1;
			if (words[0] == "axis") Input.axes["Horizontal"] = float.Parse(rest);
			else if (words[0] == "click") GUILayout.click = rest;
			else if (words[0] == "step") frames = int.Parse(rest);
			else if (words[0] == "hit") collide(words[1], float.Parse(words[2]));
			else if (words[0] == "enter") find(rest).SendMessage("OnTriggerEnter", find("player").GetComponent<Collider>());
			// Every line, even an unknown one, runs one frame unless step set a count; "step 0"
			// runs none.
			for (int i = 0; i < frames; i++) frame();
			GameObject player = find("player");
			Console.WriteLine("gui: " + string.Join(" | ", GUILayout.drawn));
			Console.WriteLine("player " + player.transform.position + " velocity " + player.GetComponent<Rigidbody>().velocity
				+ " camera x " + find("camera").transform.position.x + " pad scale " + find("pad").transform.localScale);
		}
	}
}
