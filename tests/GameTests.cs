using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

//! One class, since the engine's state is static; each test starts from a scene it loads.
public class GameTests {
	public GameTests() {
		Example.FillScenes();
	}

	[Fact]
	public void SplashHandsOnToTheLoadingScreenAfterThreeSeconds() {
		GameManager.sceneName = "Splash";
		SceneManager.LoadScene("Splash");
		Assert.Null(Object.FindObjectOfType<TakeScreenshot>());
		// Start runs in the first frame, so the splash ends three seconds after it.
		Player.Frame(0.5f);
		// The screen is the size that the GUI is laid out for.
		Assert.Equal(new Vector3(1, 1, 1), GUI.matrix.scale);
		Player.Frame(2.5f);
		Assert.Equal("Splash", SceneManager.activeScene);
		Player.Frame(0.5f);
		Assert.Equal("Menu", GameManager.sceneName);
		Assert.Equal("LoadingScreen", SceneManager.activeScene);
	}

	[Fact]
	public void LoadingScreenLoadsTheNamedSceneWhileTheFillFollowsProgress() {
		GameManager.sceneName = "Splash";
		SceneManager.LoadScene("LoadingScreen");
		StringWriter drawn = new StringWriter();
		System.Console.SetOut(drawn);
		Player.Frame(0.5f);
		Player.Frame(0.5f);
		Assert.Contains("x = 280, y = 440, width = 0,", drawn.ToString());
		Assert.Contains("x = 280, y = 440, width = 200,", drawn.ToString());
		Assert.Equal("Splash", SceneManager.activeScene);
	}

	[Fact]
	public void SpinTurnsByItsRateTimesSeconds() {
		SceneManager.LoadScene("Menu");
		Player.Frame(0.5f);
		Player.Frame(0.25f);
		Assert.Equal(Example.spinRate * 0.75f, Object.FindObjectOfType<Spin>().transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TabletIsSixInchesOrMoreOnPhonePlatformsOnly() {
		// 960x640 at 192 dpi is a 6.01-inch diagonal, at 193 dpi 5.98 inches.
		Application.platform = RuntimePlatform.Android;
		Screen.dpi = 192f;
		Assert.True(GameManager.IsTablet());
		Screen.dpi = 193f;
		Assert.False(GameManager.IsTablet());
		Application.platform = RuntimePlatform.IPhonePlayer;
		Screen.dpi = 192f;
		Assert.True(GameManager.IsTablet());
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.False(GameManager.IsTablet());
	}

	[Fact]
	public void UsingGameManagerKeepsTheScreenAwake() {
		// A fresh load of the program, where GameManager is not used yet.
		Assembly program = new AssemblyLoadContext(null).LoadFromAssemblyPath(typeof(GameManager).Assembly.Location);
		program.GetType("GameManager").GetMethod("IsTablet").Invoke(null, null);
		Assert.Equal(SleepTimeout.NeverSleep, program.GetType("UnityEngine.Screen").GetField("sleepTimeout").GetValue(null));
	}
}
