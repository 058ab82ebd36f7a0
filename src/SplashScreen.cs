/*
 * Shows a full-screen splash image for three seconds, then sets "Menu" as the target scene and
 * opens the loading screen, which loads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using System.Collections;
using System.Collections.Generic;

public class SplashScreen : MonoBehaviour {
	public Texture2D imgSplash;

	void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		Invoke("StartGame", 3.0f);
	}
	
	void StartGame() {
		StartCoroutine(StartScene());
	}
	
	IEnumerator StartScene() {
		// This must be set before the loading scene starts, because that scene reads it in Start.
		GameManager.sceneName = "Menu";
		
		SceneManager.LoadScene("LoadingScreen");
		
		yield return null;
	}
	
	void OnGUI() {
		if(imgSplash != null) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), imgSplash, ScaleMode.StretchToFill);
		}
		
		// AutoResize
		
		GUI.matrix = GameManager.AutoResize();
    }
}
