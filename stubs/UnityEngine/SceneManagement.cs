// Part of the stand-in of the Unity engine: scene loading (scenes are builders registered with EngineHost.RegisterScene).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Outside a frame at once; inside a frame at its end: root objects not kept by DontDestroyOnLoad are destroyed, then the scene is built and Awake runs.</summary>
		public static void LoadScene(string sceneName)
		{
			EngineHost.RequestLoad(sceneName, null);
		}

		/// <summary>Loaded at the end of a later frame; isDone turns true once the scene is built and awake.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation();
			return EngineHost.RequestLoad(sceneName, op) ? op : null;
		}
	}
}
