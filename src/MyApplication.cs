using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The one application object, made on first use and kept across scene loads.
/// </summary>
public class MyApplication : MonoBehaviour
{
	static MyApplication _instance;

	public bool pause;
	public string newSceneName;
	public GameManager gameManager = new GameManager ();

	public static MyApplication instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject ("MyApplication");
				DontDestroyOnLoad (go);
				_instance = go.AddComponent<MyApplication> ();
			}
			return _instance;
		}
	}

	public bool isDesktop {
		get { return !Application.isMobilePlatform; }
	}

	/// <summary>
	/// Goes through the loading screen, which opens the scene stored in newSceneName.
	/// </summary>
	public void LoadScene (string name)
	{
		newSceneName = name;
		SceneManager.LoadScene ("Load");
	}
}
