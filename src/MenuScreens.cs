/*
 * Keeps the game's screen state in a static instance that other scripts read and change. The start
 * screen shows until its button sets the state to none, gameplay runs while it is none, and
 * gameOver switches to the end screen, whose button reloads level1. The attached audio loops on
 * the start and end screens and stops when either is left.
 */
using UnityEngine;

public class MenuScreens : MonoBehaviour
{
	public enum ScreenType { none, start, end };
	public ScreenType screen = ScreenType.start;
	/// <summary>
	/// Set by the first MenuScreens to run Start. After a level reload the old object is destroyed
	/// and tests false, so the new one replaces it. Other scripts read it without a null check.
	/// </summary>
	public static MenuScreens instance;

	public void gameOver()
	{
		// Once screen is end, PlayerMovement ignores input and collisions.
		screen = ScreenType.end;

		audio.Play();
		audio.loop = true;
	}

	void Start()
	{
		if(!instance)
		{
			instance = this;
		}

		audio.Play();
		audio.loop = true;
	}

	/// <summary>
	/// OnGUI can run several times per frame, so each screen method rebuilds its whole layout on
	/// every call.
	/// </summary>
	void OnGUI ()
	{
		if(screen == ScreenType.start)
		{
			startScreenGUI();
		}
		else
		if(screen == ScreenType.end)
		{
			endScreenGUI();
		}
	}

	private void startScreenGUI ()
	{
		// These writes change the shared GUI.skin, so sizes set here persist into later GUI calls
		// until overwritten.
		GUI.skin.label.fontStyle = FontStyle.Normal;
		GUI.skin.label.fixedHeight = 20;
		// A 300 by 360 area centred on screen: half its size, 150 and 180, is subtracted from the
		// screen centre.
		GUILayout.BeginArea(new Rect((Screen.width / 2) - 150, (Screen.height / 2) - 180, 300, 360));
		GUILayout.BeginVertical();


		// A copy, so the bold 20-point title leaves the shared label style unchanged.
		GUIStyle titleStyle = new GUIStyle(GUI.skin.label);
		titleStyle.fontSize = 20;
		titleStyle.fontStyle = FontStyle.Bold;
		titleStyle.fixedHeight = 40;
		GUILayout.Label("llab", titleStyle);
		GUILayout.Space(10);

		GUI.skin.label.fontSize = 10;
		GUILayout.Label("game for 26th Ludum Dare 48h");
		GUILayout.Label("theme: Minimalism");
		GUILayout.Space(20);


		GUI.skin.button.fontSize = 16;
		if (GUILayout.Button("start game"))
		{
			// Setting none lets PlayerMovement respond and stops the looping menu audio.
			screen = ScreenType.none;
			audio.Stop();
		}


		GUILayout.Space(20);
		GUI.skin.label.fontSize = 12;
		GUILayout.Label("Instructions:");
		GUILayout.Label("    Move with LEFT & RIGHT arrow keys");
		GUILayout.Label("    or controller thumbstick");


		GUILayout.Space(20);
		GUILayout.Label("v1.0");
		GUILayout.Space(2);
		GUI.skin.label.fontSize = 10;
		GUILayout.Label("Copyright 2013 Kalle Virta");

		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	private void endScreenGUI ()
	{
		GUI.skin.label.fontStyle = FontStyle.Normal;
		GUI.skin.label.fixedHeight = 20;
		GUILayout.BeginArea(new Rect((Screen.width / 2) - 150, (Screen.height / 2) - 180, 300, 360));
		GUILayout.BeginVertical();

		GUIStyle titleStyle = new GUIStyle(GUI.skin.label);
		titleStyle.fontSize = 16;
		titleStyle.fontStyle = FontStyle.Bold;
		titleStyle.fixedHeight = 40;
		GUILayout.Label("you reached special end blocks.", titleStyle);
		GUILayout.Space(10);

		GUI.skin.label.fontSize = 10;
		GUILayout.Label("thanks for playing!");


		GUILayout.Space(20);

		GUI.skin.button.fontSize = 16;
		if (GUILayout.Button("ok"))
		{
			audio.Stop();
			Application.LoadLevel("level1");
		}

		GUILayout.Space(40);
		GUI.skin.label.fontSize = 12;
		GUI.skin.button.fontSize = 12;
		if (GUILayout.Button("Check out www.gamestudio.example"))
		{
			Application.OpenURL("http://gamestudio.example");
		}


		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
