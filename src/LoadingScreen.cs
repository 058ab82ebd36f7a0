/*
 * Loads the scene named in GameManager.sceneName in the background while drawing a progress bar.
 * Start launches the coroutine that begins the async load. OnGUI draws nothing until that load
 * exists, then draws a backdrop, a frame and a fill bar whose width follows the load's progress.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {
	//! Config

	private int ScreenWidth = 960;
	private int ScreenHeight = 640;

	//! Game

	private AsyncOperation async;
	
	private string level;
	
	private Texture2D emptyProgressBar;
	private Texture2D fullProgressBar;
	
	public Texture2D loadingbarBackground;
	public Texture2D loadingbar;
	public Texture2D loadingColor;
	
	//! Awake
	
	void Awake() {
		// Builds one-pixel gray and red textures once, when the object wakes.
		emptyProgressBar = new Texture2D(1, 1);
		emptyProgressBar.SetPixel(0, 0, Color.gray);
		emptyProgressBar.Apply();
		
		fullProgressBar = new Texture2D(1, 1);
		fullProgressBar.SetPixel(0, 0, Color.red);
		fullProgressBar.Apply();
	}
	
	//! Start
	
	void Start () {
		StartCoroutine(DisplayLoadingScreen(GameManager.sceneName));
	}
	
	IEnumerator DisplayLoadingScreen(string level) {
		// The scene comes from GameManager.sceneName, which the splash screen sets to "Menu"
		// before loading this scene.
		async = SceneManager.LoadSceneAsync(GameManager.sceneName);
		
		while (!async.isDone) {
			yield return null;
		}
	}
	
	//! OnGUI
	
	void OnGUI() {
		// OnGUI may run before Start has created the load, so it skips drawing until then.
		if(async == null) {
			return;
		}
	
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingbarBackground, ScaleMode.StretchToFill);
		
		
		GUI.DrawTexture(new Rect(Screen.width/2f-202, Screen.height-202, 402, 102), loadingbar);
		// The fill starts 2 pixels inside the 402×102 frame, and progress 0.5 gives a fill 200
		// pixels wide.
		GUI.DrawTexture(new Rect(Screen.width/2f-200, Screen.height-200, 400*async.progress, 100), loadingColor);
		
		// The matrix is set after drawing, so it applies to later GUI calls.
		GUI.matrix = AutoResize();
		
	}
	
	Matrix4x4 AutoResize() {
		return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / ScreenWidth, (float)Screen.height / ScreenHeight, 1.0f));
	}
}
