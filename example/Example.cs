/*
 * Registers a builder for each of three scenes, giving their scripts blank 1x1 textures. It then
 * loads the scene that GameManager names and plays twelve half-second frames. After each frame it
 * prints the clock, the active scene and, when a Spin exists, its angles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//! The start: plays the engine's part, with blank placeholder art.
public static class Example {
	public static float spinRate = 30f;

	//! Scenes

	public static void FillScenes() {
		SceneManager.scenes["Splash"] = () => {
			GameObject splash = new GameObject();
			splash.AddComponent<SplashScreen>().imgSplash = new Texture2D(1, 1);
			splash.AddComponent<TakeScreenshot>();
		};
		SceneManager.scenes["LoadingScreen"] = () => {
			LoadingScreen loading = new GameObject().AddComponent<LoadingScreen>();
			loading.loadingbarBackground = new Texture2D(1, 1);
			loading.loadingbar = new Texture2D(1, 1);
			loading.loadingColor = new Texture2D(1, 1);
		};
		SceneManager.scenes["Menu"] = () => new GameObject().AddComponent<Spin>().degreesperSecond = spinRate;
	}

	//! Main

	static void Main() {
		// Must come first: LoadScene looks the name up in the scenes dictionary, so a name that
		// isn't registered throws.
		FillScenes();
		SceneManager.LoadScene(GameManager.sceneName);
		for(int frame = 0; frame < 12; frame++) {
			Player.Frame(0.5f);
			Spin spin = Object.FindObjectOfType<Spin>();
			System.Console.WriteLine(Time.time + "s " + SceneManager.activeScene + (spin != null ? " angles " + spin.transform.eulerAngles : ""));
		}
	}
}
