/*
 * Fades a full-screen white sprite, running one fade at a time chosen by activeMode: 1 fades out
 * from opaque at start, 2 fades in while the lobby scene loads, 3 is a half fade out and 4 a half
 * fade in. Each fade adds frame time to frameTick, clamps it to the fade length, sets alpha from
 * it and then returns to mode 0. The collider is switched on with the sprite and off when the
 * sprite hides. The half fades also toggle the card colliders, and finishing mode 4 enables the
 * game buttons and a timer.
 */
using UnityEngine;
using System.Collections;

public class WallScreen : MonoBehaviour {

	public static WallScreen Instance;
	public UISprite wScreen;

	float frameTick;
	/// <summary>
	/// Starts at 1, so the screen fades out from opaque as soon as the scene runs.
	/// </summary>
	int activeMode = 1;
	
	void Awake() {
		Instance = this;
		wScreen.enabled = true;
	}
	
	void Start () {
	}
	
	void Update () {
		if (activeMode == 0)
			return;

		if (activeMode == 1)			//none -> out
			UpdateFadeOut();
		
		if (activeMode == 2)			//none -> in
			UpdateFadeIn();

		if (activeMode == 3)			//play -> none
			UpdateFadeOutHalf();

		if (activeMode == 4)			//login -> play
			UpdateFadeInHalf();
	}

	void UpdateFadeOut()
	{
		frameTick += Time.deltaTime;
		if (frameTick > 0.4f)
			frameTick = 0.4f;

		wScreen.color = new Color(1,1,1,1.0f - frameTick / 0.4f);
		if( frameTick >= 0.4f ) {
			wScreen.enabled = false;
			collider.enabled = false;	//없으면 없어진 firstLoadingPanel을 클릭먹어버림.
			activeMode = 0;
		}
	}

	void UpdateFadeIn()
	{
		frameTick += Time.deltaTime;
		if (frameTick > 0.4f)
			frameTick = 0.4f;
		
		wScreen.color = new Color(1,1,1,frameTick / 0.4f);
		if( frameTick >= 0.4f )
			activeMode = 0;
	}

	void UpdateFadeOutHalf()
	{
		frameTick += Time.deltaTime;
		if (frameTick > 0.3f)
			frameTick = 0.3f;

		// Alpha drops from 0.5 to 0 over 0.3 s, for example 0.5 - 0.15/0.6 = 0.25 at 0.15 s.
		wScreen.color = new Color(1,1,1,0.5f - frameTick / 0.6f);
		if( frameTick >= 0.3f ) {
			CardMgr.Instance.EnableCardsCollider(false);
			wScreen.enabled = false;
			collider.enabled = false;	//없으면 없어진 firstLoadingPanel을 클릭먹어버림.
			activeMode = 0;
		}
	}

	void UpdateFadeInHalf()
	{		
		frameTick += Time.deltaTime;
		if (frameTick < 0.0f)
			return;
		
		if (frameTick > 0.3f)
			frameTick = 0.3f;
		
		wScreen.color = new Color(1,1,1, frameTick / 0.6f);
		if( frameTick >= 0.3f )
		{
			activeMode = 0;
			DrarezaGameMain.Instance.EnableSetOKButton(true);
			DrarezaGameMain.Instance.EnableAutoButton(true);
			TimerMgr0.Instance.EnableTimer(true, 2);
			CardMgr.Instance.EnableCardsCollider(true);
		}
	}

	public void GoLobby()
	{
		frameTick = 0;
		wScreen.color = new Color(1,1,1,0);
		wScreen.enabled = true;
		collider.enabled = true;
		activeMode = 2;
		// Mode 2 never hides the sprite, so it stays showing while the lobby loads in the
		// background.
		StartCoroutine(LobbyLoading());
	}
	
	IEnumerator LobbyLoading() {
		gPTBuffer.SetCurrentSceneName("SCGameLobby");
		AsyncOperation backLoad = Application.LoadLevelAsync("SCGameLobby");
		yield return backLoad;
	}
	
	public void SetupPlayScreen(bool onOff)
	{		
		if (onOff) {
			// The guard keeps a repeated call from restarting a half fade-in that is already
			// running.
			if (activeMode != 4) {
				wScreen.color = new Color(1, 1, 1, 0);
				wScreen.enabled = true;
				collider.enabled = true;
				activeMode = 4;
				// The negative start delays the fade by 0.2 s, because UpdateFadeInHalf returns
				// early while frameTick is below zero.
				frameTick = -0.2f;
			}
		}
		else {
			if (activeMode != 3) {
				activeMode = 3;
				frameTick = 0.0f;
			}
		}
	}
}
