/*
 * Runs a six-page help screen whose first page plays a looping demonstration in which two pairs of
 * sprites swap places under a pointing hand. Awake snapshots where the moving sprites start, and
 * Start fills the labels and opens page 1. SetPage shows one panel at a time and runs the demo
 * only while page 1 is visible. Update moves the demo forward one step every 0.05 seconds and
 * fires fixed events at set step numbers. At step 240, ResetDemo restores the snapshot and the
 * loop starts over.
 */
using UnityEngine;

public class PANHelp : MonoBehaviour 
{
	public static PANHelp Instance;
	public UIPanel[] uPage;
	public UILabel[] uPageNum;

	public UISprite usLogo;

	public UISprite usMove1_A, usMove1_B;
	public UISprite usHand;

	public UISprite usHitColor1_1, usHitColor1_2;

	public UISprite usMove2_A, usMove2_B;

	public UISprite usHitColor2_1, usHitColor2_2;

	public UISprite usOX_A, usOX_B;

	public UISprite usSetBtn, usSetOk;

	public UISprite usTimerCover;

	public UILabel ulPG1_Title;

	public UILabel ulPG2_Title;
	public UILabel ulPG2_Message;

	public UILabel ulPG3_Title;
	public UILabel ulPG3_Message;

	public UILabel ulPG4_Title;
	public UILabel ulPG4_Message;


	public UILabel ulPG5_Title;
	public UILabel[] ulPG5_5AB;

	public UILabel ulPG6_Title;
	public UILabel[] ulPG6_4AB;


	/// <summary>
	/// Snapshots taken by SetInitialize. A to D belong to usMove1_A, usMove1_B, usMove2_A and
	/// usMove2_B in that order, and posE belongs to usSetBtn.
	/// </summary>
	Vector3 posA, posB, posC, posD, posE;
	Vector3 scaleA, scaleB, scaleC, scaleD;
	int depthA, depthB, depthC, depthD;

	int activeMode; // 0 : off, 1~300 active

	/// <summary>
	/// Resets to zero at each step, which drops any time past 0.05. As a result a step can never
	/// come sooner than 0.05 s after the last one, and there is at most one step per frame.
	/// </summary>
	float activeTick;


	int focusPage = 1;

	float timerCount = 1.0f;

	SceneHelpText HelpText;

	void Awake() 
	{
		Instance = this;

		HelpText = new SceneHelpText();
		HelpText.Reset();

		// This must run before anything moves the sprites, because ResetDemo later returns them to
		// these values.
		SetInitialize(usMove1_A, usMove1_B, usMove2_A, usMove2_B);

	}

	void Start()		
	{
		usLogo.spriteName = gPTBuffer.GetLogoSprName();
		usLogo.MakePixelPerfect();

		SetUIText();


		SetPage(1);
	}

	/// <summary>
	/// Pages 5 and 6 each fill ten labels in A/B pairs. Both arrays therefore need at least ten
	/// entries, or the indexing throws.
	/// </summary>
	void SetUIText() 
	{
		ulPG1_Title.text = HelpText.get(HELPTEXT.HELP_TITLE);

		ulPG2_Title.text = HelpText.get(HELPTEXT.HELP_TITLE);
		ulPG2_Message.text = HelpText.get(HELPTEXT.HELP_MSG_1) + HelpText.get(HELPTEXT.HELP_MSG_2) + HelpText.get(HELPTEXT.HELP_MSG_3);

		ulPG3_Title.text = HelpText.get(HELPTEXT.HELP_TITLE);
		ulPG3_Message.text = HelpText.get(HELPTEXT.HELP_3MSG_1) + HelpText.get(HELPTEXT.HELP_3MSG_2) + HelpText.get(HELPTEXT.HELP_3MSG_3) +
							HelpText.get(HELPTEXT.HELP_3MSG_4) + HelpText.get(HELPTEXT.HELP_3MSG_5) + HelpText.get(HELPTEXT.HELP_3MSG_6) +
							HelpText.get(HELPTEXT.HELP_3MSG_7) + HelpText.get(HELPTEXT.HELP_3MSG_8) + HelpText.get(HELPTEXT.HELP_3MSG_9) + 
							HelpText.get(HELPTEXT.HELP_3MSG_10) + HelpText.get(HELPTEXT.HELP_3MSG_11) + HelpText.get(HELPTEXT.HELP_3MSG_12);
		

		ulPG4_Title.text = HelpText.get(HELPTEXT.HELP_TITLE);
		ulPG4_Message.text = HelpText.get(HELPTEXT.HELP_4MSG_1) + HelpText.get(HELPTEXT.HELP_4MSG_2) + HelpText.get(HELPTEXT.HELP_4MSG_3) +
							HelpText.get(HELPTEXT.HELP_4MSG_4) + HelpText.get(HELPTEXT.HELP_4MSG_5);

		ulPG5_Title.text = HelpText.get(HELPTEXT.HELP_3LH_TITLE);
		ulPG5_5AB[0].text = HelpText.get(HELPTEXT.HELP_6LH4A);
		ulPG5_5AB[1].text = HelpText.get(HELPTEXT.HELP_6LH4B);

		ulPG5_5AB[2].text = HelpText.get(HELPTEXT.HELP_5LH0A);
		ulPG5_5AB[3].text = HelpText.get(HELPTEXT.HELP_5LH0B);

		ulPG5_5AB[4].text = HelpText.get(HELPTEXT.HELP_5LH1A);
		ulPG5_5AB[5].text = HelpText.get(HELPTEXT.HELP_5LH1B);

		ulPG5_5AB[6].text = HelpText.get(HELPTEXT.HELP_5LH2A);
		ulPG5_5AB[7].text = HelpText.get(HELPTEXT.HELP_5LH2B);

		ulPG5_5AB[8].text = HelpText.get(HELPTEXT.HELP_5LH3A);
		ulPG5_5AB[9].text = HelpText.get(HELPTEXT.HELP_5LH3B);


		ulPG6_Title.text = HelpText.get(HELPTEXT.HELP_3LH_TITLE);

		ulPG6_4AB[0].text = HelpText.get(HELPTEXT.HELP_5LH4A);
		ulPG6_4AB[1].text = HelpText.get(HELPTEXT.HELP_5LH4B);

		ulPG6_4AB[2].text = HelpText.get(HELPTEXT.HELP_5LH5A);
		ulPG6_4AB[3].text = HelpText.get(HELPTEXT.HELP_5LH5B);

		ulPG6_4AB[4].text = HelpText.get(HELPTEXT.HELP_6LH1A);
		ulPG6_4AB[5].text = HelpText.get(HELPTEXT.HELP_6LH1B);

		ulPG6_4AB[6].text = HelpText.get(HELPTEXT.HELP_6LH2A);
		ulPG6_4AB[7].text = HelpText.get(HELPTEXT.HELP_6LH2B);

		ulPG6_4AB[8].text = HelpText.get(HELPTEXT.HELP_6LH3A);
		ulPG6_4AB[9].text = HelpText.get(HELPTEXT.HELP_6LH3B);

	}

	void EnableOX(int line, bool ox) 
	{
		if( line < 0 || line > 1 ) return;

		UISprite spr = usOX_A;
		if( line == 1 ) spr = usOX_B;

		if( ox ) spr.spriteName = "OX1";
		else spr.spriteName = "OX2";
	}

	void SetInitialize(UISprite usa, UISprite usb, UISprite usc, UISprite usd) 
	{

		posA = usa.transform.localPosition;
		posB = usb.transform.localPosition;
		posC = usc.transform.localPosition;
		posD = usd.transform.localPosition;
		posE = usSetBtn.transform.localPosition;

		scaleA = usa.transform.localScale;
		scaleB = usb.transform.localScale;
		scaleC = usc.transform.localScale;
		scaleD = usd.transform.localScale;

		depthA = usa.depth;
		depthB = usb.depth;
		depthC = usc.depth;
		depthD = usd.depth;		

		usSetOk.enabled = false;

	}

	// Update is called once per frame
	void Update () 
	{
		if( activeMode == 0 ) return;

		activeTick += Time.deltaTime;
		if( activeTick < 0.05f ) return;

		activeTick = 0.0f;
		timerCount += 0.05f;
		if( timerCount > 292.0f ) timerCount = 292.0f;
		
		// The mode rises by exactly one per step, so each == check below fires once per loop. From
		// a start at 1, step 10 arrives after 9 steps, about 0.45 s.
		activeMode++;

		// 1 ~ 10 : 준비시간, 가볍게 정지, 커서만 확대

		if( activeMode == 10 ) 
		{
			AniTickMgr.Instance.UTIL_Scale(usHand.gameObject, 12, 2.0f);
		}		

		// 30 ~ 40 : 하나 들어온다.
		if( activeMode == 30 ) 
		{
			// Lifts the first sprite: depth 30 draws it above its partner, which gets 29 at step
			// 60. It is also enlarged 1.2 times and made half transparent while held.
			usMove1_A.depth = 30;
			usMove1_A.transform.localScale = new Vector3(scaleA.x * 1.2f, scaleA.y * 1.2f, scaleA.z);
			usMove1_A.color = new Vector4(1.0f, 1.0f, 1.0f, 0.5f);
			AniTickMgr.Instance.UTIL_Scale(usMove1_A.gameObject, 10, 0.8f);
		}

		if( activeMode == 40 ) 
		{
			// The sprite and the hand both jump to posB and glide back toward posA together.
			usMove1_A.transform.localPosition = new Vector3(posB.x, posB.y, posB.z);
			AniTickMgr.Instance.UTIL_Move(usMove1_A.gameObject, 30, posA.x, posA.y);

			usHand.transform.localPosition = new Vector3(posB.x, posB.y, posB.z);
			AniTickMgr.Instance.UTIL_Move(usHand.gameObject, 30, posA.x, posA.y);
		}

		// 60 : 아래 있는 놈이 위로 나오며 정리된다.
		if( activeMode == 60 ) 
		{
			usMove1_B.depth = 29;
			usMove1_B.transform.localPosition = new Vector3(posA.x, posA.y, posA.z);

			usMove1_A.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			usMove1_A.transform.localScale = new Vector3(scaleA.x, scaleA.y, scaleA.z);

			AniTickMgr.Instance.UTIL_Move(usMove1_A.gameObject, 10, posA.x, posA.y);
			AniTickMgr.Instance.UTIL_Move(usMove1_B.gameObject, 10, posB.x, posB.y);
		}

		if( activeMode == 70 ) 
		{
			// Final layout: the two sprites trade positions and depths but keep their own scales.
			// ResetDemo undoes this at the end of the loop.
			usMove1_A.transform.localPosition = new Vector3(posB.x, posB.y, posB.z);
			usMove1_B.transform.localPosition = new Vector3(posA.x, posA.y, posA.z);

			
			usMove1_A.transform.localScale = new Vector3(scaleA.x, scaleA.y, scaleA.z);
			usMove1_B.transform.localScale = new Vector3(scaleB.x, scaleB.y, scaleB.z);


			usMove1_A.depth = depthB;
			usMove1_B.depth = depthA;

			usMove1_A.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			usHitColor1_1.color = new Vector4(0.7058824f, 0.7058824f, 1.0f, 1.0f);
			usHitColor1_2.color = new Vector4(0.7058824f, 0.7058824f, 1.0f, 1.0f);

			usHand.transform.localPosition = new Vector3(posC.x, posC.y, posC.z);
			AniTickMgr.Instance.UTIL_Move(usHand.gameObject, 10, posB.x, posB.y);
		}

		if( activeMode == 80 ) 
		{
			AniTickMgr.Instance.UTIL_Scale(usHand.gameObject, 12, 2.0f);
		}

		// 100 ~ 
		if( activeMode == 100 ) 
		{
			// Steps 100 to 140 repeat steps 30 to 70 for the second pair, using posC/posD,
			// scaleC/scaleD and depthC/depthD.
			usMove2_A.depth = 30;
			usMove2_A.transform.localScale = new Vector3(scaleC.x * 1.2f, scaleC.y * 1.2f, scaleC.z);
			usMove2_A.color = new Vector4(1.0f, 1.0f, 1.0f, 0.5f);
			AniTickMgr.Instance.UTIL_Scale(usMove2_A.gameObject, 10, 0.8f);
		}

		if( activeMode == 110 ) 
		{
			usMove2_A.transform.localPosition = new Vector3(posD.x, posD.y, posD.z);
			AniTickMgr.Instance.UTIL_Move(usMove2_A.gameObject, 30, posC.x, posC.y);

			usHand.transform.localPosition = new Vector3(posD.x, posD.y, posD.z);
			AniTickMgr.Instance.UTIL_Move(usHand.gameObject, 30, posC.x, posC.y);
		}

		if( activeMode == 130 ) 
		{
			usMove2_B.depth = 29;
			usMove2_B.transform.localPosition = new Vector3(posC.x, posC.y, posC.z);

			usMove2_A.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			usMove2_A.transform.localScale = new Vector3(scaleC.x, scaleC.y, scaleC.z);

			AniTickMgr.Instance.UTIL_Move(usMove2_A.gameObject, 10, posC.x, posC.y);
			AniTickMgr.Instance.UTIL_Move(usMove2_B.gameObject, 10, posD.x, posD.y);
		}

		if( activeMode == 140 ) 
		{
			usMove2_A.transform.localPosition = new Vector3(posD.x, posD.y, posD.z);
			usMove2_B.transform.localPosition = new Vector3(posC.x, posC.y, posC.z);


			usMove2_A.transform.localScale = new Vector3(scaleC.x, scaleC.y, scaleC.z);
			usMove2_B.transform.localScale = new Vector3(scaleD.x, scaleD.y, scaleD.z);


			usMove2_A.depth = depthD;
			usMove2_B.depth = depthC;

			usMove2_A.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			usHitColor2_1.color = new Vector4(0.7058824f, 0.7058824f, 1.0f, 1.0f);
			usHitColor2_2.color = new Vector4(0.7058824f, 0.7058824f, 1.0f, 1.0f);

			EnableOX(0, true);
			EnableOX(1, true);


			// The hand starts offset by +30 in x and -20 in y from the set button's snapshot.
			usHand.transform.localPosition = new Vector3(posE.x + 30.0f, posE.y - 20.0f, posE.z);
			AniTickMgr.Instance.UTIL_Move(usHand.gameObject, 19, posD.x, posD.y);
		}

		if( activeMode == 160 ) 
		{
			AniTickMgr.Instance.UTIL_Scale(usHand.gameObject, 12, 2.0f);
			AniTickMgr.Instance.UTIL_ScaleOneTurnTimer(usSetBtn.gameObject, 15, 1.2f ,0.4f);
		}

		if( activeMode == 170 ) 
		{
			// The animation is re-enabled first because ResetDemo disables it at the end of each
			// loop.
			usSetOk.transform.animation.enabled = true;
			usSetOk.transform.animation.Play("HelpSetok");
		}

		if( activeMode == 240 ) 
		{
			ResetDemo();

			// The loop restarts at 1, not 0, because 0 would stop Update. Each loop therefore runs
			// 239 steps, at least about 12 s.
			activeMode = 1;
		}
	}
	

	void SetPage(int page) 
	{
		// Only pages 1 to 6 are accepted, so uPage and uPageNum need six entries each. focusPage
		// stays 1-based for OnNext and OnPrev, while page becomes a 0-based index.
		if( page < 1 || page > 6 ) return;

		focusPage = page;
		page--;

		// Any page other than 1 stops and resets the demo before the panels switch. Choosing page
		// 1, even again, restarts the demo from step 1 once panel 0 is active.
		if( page != 0 ) EnableCardAction(false);

		for( int i = 0; i < 6; i++ ) 
		{
			if( i == page ) 
			{
				uPage[i].gameObject.SetActive(true);
				uPageNum[i].color = new Color(1,1,1, 1);
			}
			else 
			{
				uPage[i].gameObject.SetActive(false);
				uPageNum[i].color = new Color(1,1,1, 0.3f);
			}
		}

		if( page == 0 ) EnableCardAction(true);
	}

	/// <summary>
	/// Restores the Awake snapshot and clears the tints, the OX sprites, the set-ok sprite and its
	/// animation. It leaves activeMode alone, so each caller decides whether the demo keeps
	/// running.
	/// </summary>
	void ResetDemo() 
	{		
		usMove1_A.transform.localPosition = new Vector3(posA.x, posA.y, posA.z);
		usMove1_B.transform.localPosition = new Vector3(posB.x, posB.y, posB.z);
		usMove2_A.transform.localPosition = new Vector3(posC.x, posC.y, posC.z);
		usMove2_B.transform.localPosition = new Vector3(posD.x, posD.y, posD.z);
	
		usMove1_A.transform.localScale = new Vector3(scaleA.x, scaleA.y, scaleA.z);
		usMove1_B.transform.localScale = new Vector3(scaleB.x, scaleB.y, scaleB.z);
		usMove2_A.transform.localScale = new Vector3(scaleC.x, scaleC.y, scaleC.z);
		usMove2_B.transform.localScale = new Vector3(scaleD.x, scaleD.y, scaleD.z);

		usMove1_A.depth = depthA;
		usMove1_B.depth = depthB;
		usMove2_A.depth = depthC;
		usMove2_B.depth = depthD;

		usHitColor1_1.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
		usHitColor1_2.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
		usHitColor2_1.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
		usHitColor2_2.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);

		EnableOX(0, false);
		EnableOX(1, false);

		usSetOk.transform.animation.enabled = false;
		usSetOk.enabled = false;

		timerCount = 1.0f;

		usHand.transform.localPosition = new Vector3(posA.x, posA.y, posA.z);
	}


	void EnableCardAction(bool onoff) 
	{
		// The demo always stops and resets first, so turning it on restarts from step 1 with an
		// empty tick instead of resuming mid-loop.
		activeMode = 0;

		ResetDemo();

		if( onoff ) 
		{
			activeMode = 1;
			activeTick = 0.0f;
		}
	}





	void OnCLOSE() 
	{
		gPTBuffer.SceneLobby();
	}


	void OnNext() 
	{
		// OnNext and OnPrev stop at pages 6 and 1 rather than wrapping around.
		if( focusPage < 6 ) {
			SetPage(focusPage + 1);
		}
	}

	void OnPrev() 
	{
		if( focusPage > 1 ) {
			SetPage(focusPage - 1);
		}
	}

	void OnPage1() 
	{
		SetPage(1);
	}

	void OnPage2() 
	{
		SetPage(2);
	}

	void OnPage3() 
	{
		SetPage(3);
	}

	void OnPage4() 
	{
		SetPage(4);
	}

	void OnPage5() 
	{
		SetPage(5);
	}

	void OnPage6() 
	{
		SetPage(6);
	}
	

}
