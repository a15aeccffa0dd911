/*
 * Shows the room's title, ante with a gold or silver mark, option icons, mission text, private
 * mark and signal level, and handles the help and sound buttons.
 */
using UnityEngine;

public class RoomInfo : MonoBehaviour {
	public static RoomInfo Instance;
	public UILabel mTitle;
	public UILabel mMoney;
	public UILabel uMission;
	public UISprite[] mOp;
	public UISprite goldMark;
	public UISprite privateMark;
	public UISprite usSignalLevel;
	public UILabel ulBtnSetOK;
	
	uint activeMode;
	const uint ActExitInfo		= (1 << 0);
	const uint ActCutTimeInfo	= (1 << 1);

	float exitInfoTime;
	float exitInfoTick;
	
	int cutNowTime;
	float cutTimeDelay;
	float cutTimeCheckTick;
	float cutTimeStartTick;

	float[] posBtnSound;
	float[] posBtnHelp;
	bool bOpenInfoMenu;

	#region main

	void  Awake ()  {
		Instance = this;
	}

	void  Start ()  {
		SetUIText();
	}
	
	void SetUIText()
	{
		ulBtnSetOK.text = GTEXT.get(GTEXTIDX.T_SET_OK);
	}
	
	// Update is called once per frame
	void  Update ()  {
	}

	/// <summary>
	/// Compares whole seconds since cutTimeStartTick against cutNowTime, where zero means no limit;
	/// with a limit of 30, 31.5 s gives -1 and true, while 30.9 s still gives false.
	/// </summary>
	public bool isGameTimeOver() {
		if( cutNowTime == 0)
			return false;

		int elapsed = (int) (Time.realtimeSinceStartup-cutTimeStartTick);
		int cut = cutNowTime - elapsed;
		if( cut < 0) 
			return true;
		return false;
	}

	#endregion main

	public void  SetRoomTitile( string title)  {
		mTitle.text = title;
	}

	/// <summary>
	/// Below 100 the ante is shown as silver unchanged; from 100 up it is shown as gold divided by
	/// 100, so 250 shows 2.
	/// </summary>
	public void  SetRoomAnte(long score)  {
		if( score < 100)
		{
			goldMark.spriteName = "i_silver";
			mMoney.color = new Color( 0.9f, 0.9f, 0.9f, 1);
		}
		else
		{
			goldMark.spriteName = "i_gold";
			mMoney.color = new Color( 1, 0.8f, 0.0f, 1);
		 	score = score / 100;
		}
		mMoney.text = gPTBuffer.GetMoneyString(score);
		goldMark.enabled = true;
	}

	/// <summary>
	/// Indices 0 to 3 only; mOp must hold at least four sprites.
	/// </summary>
	public void  EnableOption( int index, bool onOff)  {
		if( index < 0 || index > 3)
			return;
		
		mOp[index].enabled = onOff;
	}

	public void SetMissionTitle( string str )
	{
		uMission.text = str;
	}

	public void SetPrivateRoom(bool onOff)
	{		
		privateMark.enabled = onOff;
	}

	/// <summary>
	/// Clamps the level to 0 to 3, so 5 gives i_signal3.
	/// </summary>
	public void SetSignalLevel(int level)
	{
		if(level < 0)
			level = 0;
		if(level > 3)
			level = 3;
		usSignalLevel.spriteName = "i_signal" + level;
	}

	/// <summary>
	/// Toggles the help panel based on its current state.
	/// </summary>
	public void OnBtnHelp()
	{
		if(Panel_Help.Instance.isEnable())
		{
			Panel_Help.Instance.EnableWindow(false);
		}
		else 
		{
			Panel_Help.Instance.EnableWindow(true);
		}	
	}

	public void OnBtnSound()
	{
		Panel_SoundOption.Instance.EnableWindow(true);
	}
}
