/*
 * Shows a message box with a title, message and OK button that stays until OK is pressed or a
 * timer runs out. Update counts down only while SetMsgBoxTimer's timer bit is set, then hides the
 * panel and tells SceneMain; SetMsgBox clears that bit, cancelling any running timer. Set_NetMsg
 * picks what OK does afterwards.
 */
using UnityEngine;


public class Panel_MsgBox : MonoBehaviour
{
	public static Panel_MsgBox Instance;
	/// <summary>
	/// Bit in activeMode marking a running auto-close timer.
	/// </summary>
	private const uint activeTimerMode = 0x00000001;

public UIButton mOK;
public UILabel mTitle;
public UILabel mMsg;
public UILabel ulOk;

private MSG_TYPE	_eMsgType;
private UIPanel mPanel;
private uint activeMode;

private int msgTagID;
private float delayTick;




void Awake()
{
	Instance = this;

	this.mPanel = GetComponent<UIPanel>();
}



void Start ()
{
	this.mPanel.gameObject.SetActive(false);

	LogicHelper.SetZtoLocalPosition(this.mPanel.transform, -110.0f);

	this.ulOk.text = GTEXT.get(GTEXTIDX.T_B_OK);
}




void Update ()
{
	if(this.activeMode == 0)
	{
		return;
	}

	this.delayTick -= Time.deltaTime;

	if(this.delayTick < 0.0f)
	{
		this.activeMode = 0;
		this.mPanel.gameObject.SetActive(false);

		// ÉÅÉbÉZÅ[ÉWÉÅÉbÉZÅ[ÉWÇÃìÆçÏÇèIóπÅBïBÇ∂ÇÈÅB
		SceneMain.Instance.OnMsgBoxTimerEnd();
	}
}



public void SetMsgBox(string title, string msg)
{
	// title must be non-null; an empty title falls back to the notice text.
	if(title.Length == 0)
	{
		this.mTitle.text = GTEXT.get(GTEXTIDX.T_NOTICE);
	}
	else
	{
		this.mTitle.text = title;
	}
	this.mMsg.text = msg;
	this.activeMode = 0;
	this.mPanel.gameObject.SetActive(true);

	SOUND.Instance.playGround(SOUNDIDX.NS_PU_SHOW2, false);
}


public void SetMsgBoxTimer(string title, string msg, float delay)
{
	if(title.Length == 0)
	{
		this.mTitle.text = GTEXT.get(GTEXTIDX.T_NOTICE);
	}
	else
	{
		this.mTitle.text = title;
	}
	this.mMsg.text = msg;
	this.delayTick = delay;
	this.activeMode |= Panel_MsgBox.activeTimerMode;
	this.mPanel.gameObject.SetActive(true);

	SOUND.Instance.playGround(SOUNDIDX.NS_PU_SHOW2, false);
}



public void EnablePanel(bool onOff)
{
	this.mPanel.gameObject.SetActive(onOff);
}



public void SetTagID(int tagID)
{
	this.msgTagID = tagID;
}


public int GetTagID()
{
	return this.msgTagID;
}


public void Set_NetMsg(MSG_TYPE type)
{
	_eMsgType = type;
}


void OnMsgBoxOK()
{
	EnablePanel(false);

	// The type is not cleared here, so later boxes repeat this action until Set_NetMsg changes it;
	// other types only hide the panel.
	switch(_eMsgType)
	{
		case MSG_TYPE.LOGIN:
			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;
		
			if(gPTBuffer.isPlatformWeb())
			{
				Application.ExternalEval("webPlayerClose();");
			}
			else
			{
				gPTBuffer.SceneLogin();
			}
			break;
		case MSG_TYPE.QUIT:
			if(gPTBuffer.isPlatformWeb())
			{
				GameSocket.End();
				Application.ExternalEval("webPlayerClose();");
			}
			else
			{
				gPTBuffer.GameExit();
			}
			break;
	}
}

}
