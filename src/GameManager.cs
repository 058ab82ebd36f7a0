/*
 * Holds global static settings and state shared between scenes. It passes the next scene name to
 * the loading screen, keeps ad, level, state and health values, and reports whether a phone device
 * has a tablet-sized screen. It also builds a GUI scale matrix from a 960×640 design size.
 */
using UnityEngine;

public static class GameManager {
	//! Config

	private static int ScreenWidth = 960;
	private static int ScreenHeight = 640;

	public static string googleBundleIdentifier = "com.jaldebex.vrtriptospace";
	
	//! Game
	
	public static string sceneName = "Splash";
	
	//! Ads
	
	public static int interstitialCount = 0;
	public static int interstitialMax = 1;
	
	//! Preferences
	
	public static bool firstRun = true;
	
	//! Game
	
	public static Enums.GameState gameState = Enums.GameState.start;
	public static Enums.GameLevel gameLevel = Enums.GameLevel.easy;
	
	//! Game
	
	public static int health = 100;
	
	/// <summary>
	/// Runs once, before first use of any member, so touching any field also stops the screen from
	/// sleeping.
	/// </summary>
	static GameManager() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	//! Check if the device is a tablet
	
	public static bool IsTablet() {
		bool tablet = false;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			float widthInches = Screen.width/ Screen.dpi;
			float heightInches = Screen.height/ Screen.dpi;
			// For example, a screen 3 by 4 inches gives a 5-inch diagonal, which is not a tablet.
			double screenDiagonal = Mathf.Sqrt(Mathf.Pow(widthInches, 2) + Mathf.Pow(heightInches, 2));
			
			tablet = (screenDiagonal >= 6.0f);
		}
		
		return tablet;
	}
	
	//! AutoResize
	
	public static Matrix4x4 AutoResize() {
		// A 1920×1280 screen gives scale (2, 2, 1), doubling GUI coordinates laid out for 960×640.
		return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / ScreenWidth, (float)Screen.height / ScreenHeight, 1.0f));
	}

}
