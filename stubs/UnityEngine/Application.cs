// Stand-in for the Unity engine (UnityEngine.Application, RuntimePlatform, AsyncOperation): the
// platform as the host sets it; loading a level, calling the web page and quitting are only recorded
// for the host to read.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		IPhonePlayer = 8,
		Android = 11
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone
		{
			get { return true; }
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName = "";
		public static string requestedLevel;
		public static string lastExternalEval;
		public static bool isQuitRequested;

		// Records the scene asked for; the load is reported done at once (there is no other scene).
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			requestedLevel = levelName;
			return new AsyncOperation();
		}

		public static void ExternalEval(string script)
		{
			lastExternalEval = script;
		}

		public static void Quit()
		{
			isQuitRequested = true;
		}

		internal static void Reset()
		{
			platform = RuntimePlatform.WindowsPlayer;
			loadedLevelName = "";
			requestedLevel = null;
			lastExternalEval = null;
			isQuitRequested = false;
		}
	}
}
