using UnityEngine;

/// <summary>
/// What the game's scenes share: the language, the local player, the scene being shown, and the
/// changes of scene and money text.
/// </summary>
public static class gPTBuffer
{
	/// <summary>
	/// The local player.
	/// </summary>
	public class MYINFO
	{
		public string szId = string.Empty;
	}

	public static LANGUAGE curLanguage = LANGUAGE.ENGLISH;
	public static MYINFO stMyInfo = new MYINFO();

	public const string GameSceneName = "SCGameMain";
	const string LobbySceneName = "SCGameLobby";
	const string LoginSceneName = "SCGameLogin";
	public static string CurrentSceneName = GameSceneName;

	/// <summary>
	/// An amount with a comma between each group of three digits, as the score glyphs draw it.
	/// </summary>
	public static string GetMoneyString(long money)
	{
		return money.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Joins the high and low 32-bit halves in which a 64-bit amount travels.
	/// </summary>
	public static long __INT64(int hi, int lo)
	{
		return ((long)hi << 32) | (uint)lo;
	}

	public static void SetCurrentSceneName(string name)
	{
		CurrentSceneName = name;
	}

	public static void SceneLogin()
	{
		SetCurrentSceneName(LoginSceneName);
		Application.LoadLevelAsync(LoginSceneName);
	}

	public static void SceneLobby()
	{
		SetCurrentSceneName(LobbySceneName);
		Application.LoadLevelAsync(LobbySceneName);
	}

	public static void GameExit()
	{
		Application.Quit();
	}

	public static bool isPlatformWeb()
	{
		return Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer;
	}

	/// <summary>
	/// This program is the card game, never Co vua (chess), whose screens show the level as a sprite.
	/// </summary>
	public static bool isGameCovua()
	{
		return false;
	}

	/// <summary>
	/// The name of the game with this code, from the GAME_NAME texts; the code itself when it has none.
	/// </summary>
	public static string GetUIGameName(int code)
	{
		LTEXTUIIDX idx;
		if (System.Enum.TryParse("GAME_NAME" + code, out idx))
			return LTEXTUI.get(idx);
		return code.ToString();
	}

	/// <summary>
	/// The logo carries text, so there is one sprite for each language.
	/// </summary>
	public static string GetLogoSprName()
	{
		return "Logo_" + curLanguage;
	}
}
