/*
 * Builds the game scene, then drives it with clicks and timed runs of frames, reaching objects by
 * slash-separated paths under Scene.Root. The tests check the sliding menu bar, the sound options
 * panel, the help panels and the guide dialog through sprite names, positions, label alphas and
 * Config values. Every test starts from Scene.Build, and settings changed through Config stay in
 * place until the next build.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuAndHelpTests
{
	/// <summary>
	/// The path is walked name by name through Transform.FindChild. A missing name gives a null
	/// Transform, so reading gameObject throws at once and the test fails at this lookup rather
	/// than at a later assertion.
	/// </summary>
	static GameObject Find(string path)
	{
		return Scene.Root.transform.FindChild(path).gameObject;
	}

	static void Click(string path)
	{
		Scene.Click(Find(path));
	}

	static string Sprite(string path)
	{
		return Find(path).GetComponent<UISprite>().spriteName;
	}

	// The scene started with the help not shown by itself.
	static void StartScene(RuntimePlatform platform)
	{
		Scene.Build(platform);
		// This is set between Build and the first frame.
		// HelpOpensByItselfShowsTheBoxesAndSavesTheCheck leaves it out, and there the help is
		// already showing after one frame.
		Config.setInt(CONFIGIDX.DONT_SHOW_AGAIN_INFO, 1);
		Scene.Run(0.1f);
	}

	static float BarX()
	{
		// In these tests 300 is the closed bar, off to the right, and -130 is the fully open bar.
		return Find("Panel_Menu/_objBar").transform.localPosition.x;
	}

	// The bar opens (the main button pushed) and a button of it is clicked at once: the bar slides
	// back out.
	static void MenuClick(string button)
	{
		Click("Panel_Menu/_sprMainBtn");
		Assert.Equal("Menu_Push", Sprite("Panel_Menu/_sprMainBtn"));
		Click("Panel_Menu/" + button);
		// No frame runs between or after the two clicks, so the slide is not waited for. The
		// disabled collider is the only sign checked that the bar is closing.
		Assert.False(Find("Panel_Menu/_boxCollider").GetComponent<BoxCollider>().enabled);
	}

	static bool Muted()
	{
		// All over an empty set is true, so if the sound object had no AudioSource this would
		// report muted.
		return SOUND.Instance.gameObject.GetComponents<AudioSource>().All(a => a.mute);
	}

	[Fact]
	public void MenuSlidesOverTheFramesAndItsButtonsReachTheGame()
	{
		StartScene(RuntimePlatform.Android);
		// Sound is switched off and back on further down, and this 800 then shows up as an
		// AudioSource volume of 0.8.
		Config.setInt(CONFIGIDX.OPTION_VOLUME, 800);
		Assert.Equal("Menu_Sound", Sprite("Panel_Menu/_objBar/SoundBtn/_sprSoundBtn"));
		Assert.Equal("Menu_Vibe", Sprite("Panel_Menu/_objBar/VibeBtn/_sprVibeBtn"));

		// out from the right, and back when a click lands beside it
		Assert.Equal(300f, BarX());
		Click("Panel_Menu/_sprMainBtn");
		Assert.Equal("Menu_Push", Sprite("Panel_Menu/_sprMainBtn"));
		Scene.Run(0.1f);
		// After 0.1 s the bar is between its two ends, so the move is spread over frames rather
		// than done in one jump. After 0.5 s more it rests at -130.
		Assert.InRange(BarX(), -129f, 299f);
		Scene.Run(0.5f);
		Assert.Equal(-130f, BarX());
		Click("Panel_Menu/_boxCollider");
		Scene.Run(0.1f);
		Assert.InRange(BarX(), -129f, 299f);
		// The main button keeps its pushed sprite while the bar slides back. It returns to
		// Menu_Normal only once x is 300 again.
		Assert.Equal("Menu_Push", Sprite("Panel_Menu/_sprMainBtn"));
		Scene.Run(0.5f);
		Assert.Equal(300f, BarX());
		Assert.Equal("Menu_Normal", Sprite("Panel_Menu/_sprMainBtn"));

		MenuClick("_objBar/SoundBtn");
		Assert.Equal("Menu_Sound_Off", Sprite("Panel_Menu/_objBar/SoundBtn/_sprSoundBtn"));
		Assert.Equal(0, Config.getInt(CONFIGIDX.SOUND));
		Assert.True(Muted());
		MenuClick("_objBar/SoundBtn");
		Assert.Equal(1, Config.getInt(CONFIGIDX.SOUND));
		Assert.False(Muted());
		Assert.All(SOUND.Instance.gameObject.GetComponents<AudioSource>(), a => Assert.Equal(0.8f, a.volume));

		MenuClick("_objBar/VibeBtn");
		Assert.Equal("Menu_Vibe_Off", Sprite("Panel_Menu/_objBar/VibeBtn/_sprVibeBtn"));
		Assert.Equal(0, Config.getInt(CONFIGIDX.OPTION_VIB));
		Assert.False(SceneMain.Instance.vibeFlag);
		MenuClick("_objBar/VibeBtn");
		Assert.Equal(1, Config.getInt(CONFIGIDX.OPTION_VIB));
		Assert.True(SceneMain.Instance.vibeFlag);
		// The two vibration clicks together leave exactly one vibration counted.
		Assert.Equal(1, Handheld.vibrateCount);

		MenuClick("_objBar/HelpBtn");
		Assert.True(Panel_Help.Instance.isEnable());
		Assert.True(Find("Panel_Help/upMain").activeSelf);

		// out of a game the exit goes to the lobby
		MenuClick("_objBar/ExitBtn");
		// The level is requested only after one more frame has run, not on the click itself.
		Scene.Frame();
		Assert.Equal("SCGameLobby", Application.requestedLevel);
	}

	[Fact]
	public void OnADesktopTheVibrationButtonSwitchesFullScreen()
	{
		StartScene(RuntimePlatform.WindowsPlayer);
		Assert.Equal("Menu_FullScreen", Sprite("Panel_Menu/_objBar/VibeBtn/_sprVibeBtn"));

		MenuClick("_objBar/VibeBtn");
		Assert.True(Screen.fullScreen);
		Assert.Equal("Menu_FullScreen_Off", Sprite("Panel_Menu/_objBar/VibeBtn/_sprVibeBtn"));
		// On a desktop the full-screen switch is stored under the same OPTION_VIB index and causes
		// no vibration.
		Assert.Equal(1, Config.getInt(CONFIGIDX.OPTION_VIB));
		Assert.Equal(0, Handheld.vibrateCount);
	}

	[Fact]
	public void SoundOptionsFadeInSwitchAndClose()
	{
		StartScene(RuntimePlatform.Android);
		GameObject panel = Find("Panel_SoundOption");
		UILabel label = panel.GetComponent<Panel_SoundOption>().ulSound;
		Assert.False(panel.activeSelf);

		Click("RoomInfo/ubSound");
		Assert.True(panel.activeSelf);
		// Right after opening, the label alpha is at most 0.5, so the panel fades in. After 0.8 s
		// it is fully opaque.
		Assert.InRange(label.color.a, 0f, 0.5f);
		Scene.Run(0.8f);
		Assert.Equal(1f, label.color.a);

		Click("Panel_SoundOption/ussSound");
		Assert.Equal("B_SWITCHOFF", Sprite("Panel_SoundOption/ussSound"));
		Assert.Equal(0, Config.getInt(CONFIGIDX.SOUND));
		Assert.True(Muted());
		Click("Panel_SoundOption/ubVibration");
		// The vibration switch is clicked through ubVibration, but its sprite is read from
		// ussVibration.
		Assert.Equal("B_SWITCHOFF", Sprite("Panel_SoundOption/ussVibration"));
		Assert.Equal(0, Config.getInt(CONFIGIDX.OPTION_VIB));
		Assert.False(SceneMain.Instance.vibeFlag);

		// a click beside the switches fades it out and closes it
		Click("Panel_SoundOption/ussGround");
		Scene.Run(0.3f);
		// After 0.3 s the fade-out is partway, with alpha between 0.1 and 0.9. After 0.8 s in all
		// the panel is inactive.
		Assert.InRange(label.color.a, 0.1f, 0.9f);
		Scene.Run(0.5f);
		Assert.False(panel.activeSelf);
	}

	// The index of the page shown; the page numbers of the others are dimmed.
	static int Page(string panel, int pages)
	{
		int shown = -1;
		for (int i = 0; i < pages; i++)
		{
			bool on = Find(panel + "/uPage" + i).activeSelf;
			Assert.Equal(on ? 1f : 0.3f, Find(panel + "/uPageNum" + i).GetComponent<UILabel>().color.a);
			if (on)
			{
				// At most one page may be active. The result is -1 if none is.
				Assert.Equal(-1, shown);
				shown = i;
			}
		}
		return shown;
	}

	static void Until(System.Func<bool> done)
	{
		// The wait is capped at 600 frames, and done is asserted afterwards, so a condition that
		// never comes true fails the test instead of looping forever.
		for (int i = 0; i < 600 && !done(); i++)
			Scene.Frame();
		Assert.True(done());
	}

	[Fact]
	public void HelpOpensByItselfShowsTheBoxesAndSavesTheCheck()
	{
		Scene.Build();
		Scene.Frame();
		Transform main = Find("Panel_Help/upMain").transform;
		Assert.True(main.gameObject.activeSelf);
		// On the first frame the help is still sliding in, with x between 1 and 400. After 0.2 s
		// it rests at (0, 0, -70).
		Assert.InRange(main.localPosition.x, 1f, 400f);
		Scene.Run(0.2f);
		Assert.Equal(new Vector3(0f, 0f, -70f), main.localPosition);
		Assert.Equal(Vector3.one, main.localScale);

		// a hand kind's title opens its box beside it and is lit; another title moves the box
		Transform box = Find("Panel_Help/upMain/upBox").transform;
		UILabel kind4 = Find("Panel_Help/upMain/ulKindA4").GetComponent<UILabel>();
		Click("Panel_Help/upMain/ulKindA4");
		Assert.Contains("UI Root/Panel_Help/upMain/upBox/upBoxTitle \"[ " + GTEXT.get(GTEXTIDX.T_HTITLEA_5) + " ]\"", Scene.Shown());
		Assert.Equal("HP_st", Sprite("Panel_Help/upMain/upBox/upBoxSym"));
		Assert.Equal(new Vector3(200f, 160f, 0f), box.localPosition);
		// A quaternion whose y is ±1 is a half turn about y, so for this title the box background
		// is flipped. For ulKindA10 its y is 0.
		Assert.Equal(1f, System.Math.Abs(Find("Panel_Help/upMain/upBox/upBoxGnd").transform.localRotation.y), 3);
		// The lit title is gold. Choosing another title returns this one to white at alpha 0.78.
		Assert.Equal(new Color(0.84705883f, 0.6784314f, 0f, 0.9f), kind4.color);
		Click("Panel_Help/upMain/ulKindA10");
		Assert.Equal("HP_dragon", Sprite("Panel_Help/upMain/upBox/upBoxSym"));
		Assert.Equal(new Vector3(100f, 160f, 0f), box.localPosition);
		Assert.Equal(0f, Find("Panel_Help/upMain/upBox/upBoxGnd").transform.localRotation.y);
		Assert.Equal(new Color(1f, 1f, 1f, 0.78f), kind4.color);
		// the same title again closes the box
		Click("Panel_Help/upMain/ulKindA10");
		Assert.False(box.gameObject.activeSelf);
		Assert.Equal(new Color(1f, 1f, 1f, 0.78f), Find("Panel_Help/upMain/ulKindA10").GetComponent<UILabel>().color);

		Click("Panel_Help/upMain/ucShowFlag");
		Assert.Equal(1, Config.getInt(CONFIGIDX.DONT_SHOW_AGAIN_INFO));
		Click("Panel_Help/upMain/ubClose");
		// isEnable is false at once, but the panel object stays active until 0.2 s of frames have
		// run.
		Assert.False(Panel_Help.Instance.isEnable());
		Scene.Run(0.2f);
		Assert.False(main.gameObject.activeSelf);

		// opened again from the room's button, the check shows what was saved
		Click("RoomInfo/ubHelp");
		Assert.True(main.gameObject.activeSelf);
		// The reopened check shows the 1 saved by the earlier click, and clicking it again saves
		// 0.
		Assert.True(Find("Panel_Help/upMain/ucShowFlag").GetComponent<UIToggle>().value);
		Click("Panel_Help/upMain/ucShowFlag");
		Assert.Equal(0, Config.getInt(CONFIGIDX.DONT_SHOW_AGAIN_INFO));
	}

	[Fact]
	public void HelpPagesRunTheirDemoOfMovingCards()
	{
		Scene.Build();
		Scene.Frame();
		Assert.Equal(0, Page("PANHelp", 6));
		Transform a = Find("PANHelp/uPage0/usMove1_A").transform;
		Transform b = Find("PANHelp/uPage0/usMove1_B").transform;
		Transform hand = Find("PANHelp/uPage0/usHand").transform;
		UISprite hit = Find("PANHelp/uPage0/usHitColor1_1").GetComponent<UISprite>();

		// the first card is taken over the second, the hand with it, and the two change places
		Until(() => a.localPosition.x > 0f);
		Scene.Run(0.2f);
		Assert.InRange(a.localPosition.x, 1f, 99f);
		Assert.Equal(a.localPosition.x, hand.localPosition.x);
		Until(() => hit.color.r < 1f);
		Assert.Equal(100f, a.localPosition.x);
		Assert.Equal(0f, b.localPosition.x);

		// another page stops the demo and puts the cards back; page 1 starts it again
		Click("PANHelp/ubNext");
		Assert.Equal(1, Page("PANHelp", 6));
		Assert.Equal(0f, a.localPosition.x);
		Assert.Equal(Color.white, hit.color);
		Assert.Equal(Vector3.one, hand.localScale);
		Click("PANHelp/ubPrev");
		// The second Prev is on page 0 and leaves it there, so the pages do not wrap around.
		Click("PANHelp/ubPrev");
		Assert.Equal(0, Page("PANHelp", 6));
		// A growing hand scale shows that the demo has started again.
		Until(() => hand.localScale.x > 1f);

		Click("PANHelp/uPageNum5");
		Click("PANHelp/ubNext");
		// Next on the last page, 5, stays on 5.
		Assert.Equal(5, Page("PANHelp", 6));
		Click("PANHelp/ubClose");
		Assert.Equal("SCGameLobby", Application.requestedLevel);
	}

	[Fact]
	public void GuidePagesTurnAndClose()
	{
		Scene.Build();
		Scene.Frame();
		GameObject guide = Find("DLGGuide");
		Assert.False(guide.activeSelf);

		DLGGuide.Instance.EnableWindow(true);
		// The open guide sits at z -30, and the closed guide at z 10.
		Assert.Equal(-30f, guide.transform.localPosition.z);
		Assert.Equal(0, Page("DLGGuide", 3));
		Click("DLGGuide/ubNext");
		Click("DLGGuide/ubNext");
		Click("DLGGuide/ubNext");
		// Three Next clicks from page 0 end on page 2, the last one, and do not wrap.
		Assert.Equal(2, Page("DLGGuide", 3));
		Click("DLGGuide/ubPrev");
		Assert.Equal(1, Page("DLGGuide", 3));
		Click("DLGGuide/uPageNum0");
		Click("DLGGuide/ubPrev");
		Assert.Equal(0, Page("DLGGuide", 3));
		Click("DLGGuide/uPageNum2");
		Assert.Equal(2, Page("DLGGuide", 3));

		Click("DLGGuide/ubClose");
		Assert.False(guide.activeSelf);
		Assert.Equal(10f, guide.transform.localPosition.z);
	}
}
