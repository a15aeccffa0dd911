/*
 * Shows a help window that slides and scales in from the upper right and back out, plus a detail
 * box for one entry picked by button. Start fills every label from GTEXT, hides the window and
 * opens it when the DONT_SHOW_AGAIN_INFO setting is 0; the toggle inside writes that setting back.
 * EnableWindow only sets a frame counter, and Update plays the open or close animation from it one
 * step per frame. Each OnA_n handler goes through EnableBox, whose result tells UpdateButtonText
 * whether to highlight the pressed button.
 */
using UnityEngine;


public class Panel_Help : MonoBehaviour
{
	/// <summary>
	/// Set by the last instance to run Awake and used as a global access point.
	/// </summary>
	public static Panel_Help Instance;

	/// <summary>
	/// Z depth while the main panel is shown; the closed panel is moved to z 10 instead.
	/// </summary>
	private const float setupZ = -70.0f;


public UIPanel	upMain;
public UIToggle	ucShowFlag;

public UIPanel	upBox;
public UISprite upBoxGnd;
public UILabel	upBoxTitle;
public UISprite	upBoxSym;

public UILabel ulHowToMove;
public UILabel ulBobai;
public UILabel ulCheckInfo;
public UILabel[] ulKindA;

/// <summary>
/// Index of the entry whose box is open, or -1 when none; EnableBox uses it to close the box when
/// the same entry is pressed again.
/// </summary>
private int		showBoxIndex = -1;



/// <summary>
/// Background rotation from Awake, restored before every box placement so the 180-degree flip for
/// entries 0 to 4 never accumulates.
/// </summary>
private Quaternion	boxGndQ;
private bool	activeMode = false;
/// <summary>
/// Frame counter for the animation: 0 is idle, 10 down to 1 opens, 20 down to 11 closes.
/// </summary>
private int		fadeCount = 0;

private GameObject	focusBtn = null;

private float idleCheckTick = 0.0f;

/// <summary>
/// Box local position from Awake as [x, y, z]; only z is reused when placing the box.
/// </summary>
private float[]	boxPos = null;




void Awake()
{
	Instance = this;

	boxGndQ = this.upBoxGnd.transform.localRotation;

	boxPos = LogicHelper.ConvertToFloatArray(this.upBox.transform.localPosition);
}


void Start()
{
	this.SetUIText();
	// Hiding first means the panel only appears through EnableWindow and its animation.
	this.Reset();

	if(Config.getInt(CONFIGIDX.DONT_SHOW_AGAIN_INFO) == 0)
	{
		EnableWindow(true);
	}
}


void SetUIText()
{
this.ulHowToMove.text	= GTEXT.get(GTEXTIDX.T_HELPT_MOVE);
this.ulBobai.text		= GTEXT.get(GTEXTIDX.T_HELPT_BOBAI);
this.ulCheckInfo.text	= GTEXT.get(GTEXTIDX.T_HELPT_CHKINFO);
this.ulKindA[0].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_1);
this.ulKindA[1].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_2);
this.ulKindA[2].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_3);
this.ulKindA[3].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_4);
this.ulKindA[4].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_5);
this.ulKindA[5].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_6);
this.ulKindA[6].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_7);
this.ulKindA[7].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_8);
this.ulKindA[8].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_9);
this.ulKindA[9].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_10);
this.ulKindA[10].text	= GTEXT.get(GTEXTIDX.T_HTITLEA_11);
}



void Update()
{
	// This check runs before the decrement, so fadeCount never goes below 0.
	if(fadeCount == 0)
	{		
		return;
	}

	// Opening: after the decrement, fadeCount 9 gives (360,180) at scale 0.1 and fadeCount 0 gives
	// (0,0) at scale 1, so the panel arrives in ten frames. Steps count frames, not seconds.
	this.fadeCount--;

	// êLí£ÇµÇ»Ç™ÇÁÉtÉFÅ[ÉhÉCÉìÇ≥ÇπÇÈÅB
	if(this.fadeCount < 10)
	{
		this.upMain.transform.localPosition = new Vector3(this.fadeCount * 40.0f, this.fadeCount * 20.0f, Panel_Help.setupZ);
		this.upMain.transform.localScale = new Vector3(1.0f - this.fadeCount * 0.1f, 1.0f - this.fadeCount * 0.1f, 1.0f);
	}
	else if(this.fadeCount < 20)
	{	// èkè¨ÇµÇ»Ç™ÇÁÉtÉFÅ[ÉhÉAÉEÉg
		// Reached on the tenth closing frame; the panel keeps its last x and y, moves to z 10,
		// shrinks and is deactivated, and fadeCount 0 stops Update.
		if(this.fadeCount == 10)
		{
			float posx = this.upMain.transform.localPosition.x;
			float posy = this.upMain.transform.localPosition.y;
		
			this.fadeCount = 0;

			this.upMain.transform.localPosition = new Vector3(posx, posy, 10.0f);
			this.upMain.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);

			this.upMain.gameObject.SetActive(false);
			return;
		}
		else
		{
			// Mirrors the open curve: fadeCount 19 gives step 1, at (40,20) and scale 0.9, and
			// fadeCount 11 gives step 9, at (360,180) and scale 0.1.
			int step = 20 - this.fadeCount;

			this.upMain.transform.localPosition = new Vector3(step * 40.0f, step * 20.0f, Panel_Help.setupZ);
			this.upMain.transform.localScale = new Vector3(1.0f - step * 0.1f, 1.0f - step * 0.1f, 1.0f);
		}
	}
}


public bool isEnable()
{
	// Follows the last EnableWindow request, so it is false as soon as closing starts, before the
	// animation ends.
	return this.activeMode;
}


void Reset()
{
	this.upMain.gameObject.SetActive(false);
}


void OnSetChecked(int id)
{
	// Any nonzero id checks the toggle; the stored setting is not written here.
	if(id == 0)
	{
		this.ucShowFlag.value = false;
	}
	else
	{
		this.ucShowFlag.value = true;
	}
}


// ëÆê´ÉEÉFÉCÉgÉEÉHÅ[Éì
public void EnableWindow(bool onOff)
{
	// Set first so isEnable answers at once. Opening activates the panel and syncs the toggle with
	// the stored setting; closing leaves the panel active until Update hides it. Both paths close
	// the detail box and clear the highlight.
	this.activeMode = onOff;

	if (onOff)
	{
		this.upMain.gameObject.SetActive(onOff);
		// Opening starts at step 10 on the curve, (400,200) at scale 0.1, so the first Update frame
		// continues smoothly from fadeCount 9.
		this.upMain.transform.localPosition = new Vector3(400.0f, 200.0f, Panel_Help.setupZ);
		this.upMain.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
		this.fadeCount = 10;

		if(Config.getInt(CONFIGIDX.DONT_SHOW_AGAIN_INFO) == 0)
		{
			this.ucShowFlag.value = false;
		}
		else
		{
			this.ucShowFlag.value = true;
		}

		SetIdleTime(3.0f);
	}
	else
	{
		this.fadeCount = 20;	// fade outÇ∑ÇÈåªç›ÇÃ20ï¨Ç≈fade out.
	}

	EnableBox(false, 0);
	
	ResetButtonText();
}



/// <summary>
/// Returns whether the box ends up open. Entries above 4 sit at x 100 with y = 160 + (pos - 10) *
/// 50, so pos 10 is at 160 and pos 5 at -90; entries 0 to 4 sit at x 200 with y = 160 + (pos - 4) *
/// 50, so pos 4 is at 160 and pos 0 at -40, with the background flipped about Y.
/// </summary>
public bool EnableBox(bool onOff, int pos)
{
	// Pressing the entry already shown becomes a close request.
	if(onOff && (this.showBoxIndex == pos))
	{
		onOff = false;
	}
	
	this.upBox.gameObject.SetActive(onOff);

	if(onOff)
	{
		if(pos > 4)
		{
			float offsetY = -(pos - 10) * 50;

			this.upBox.transform.localPosition = new Vector3(100.0f, 160.0f - offsetY, this.boxPos[2]);
			this.upBoxGnd.transform.localRotation = new Quaternion(this.boxGndQ.x, this.boxGndQ.y, this.boxGndQ.z, this.boxGndQ.w);
		}
		else
		{
			float offsetY = -(pos - 4) * 50;

			this.upBox.transform.localPosition = new Vector3(200.0f, 160.0f - offsetY, this.boxPos[2]);
			this.upBoxGnd.transform.localRotation = new Quaternion(this.boxGndQ.x, this.boxGndQ.y, this.boxGndQ.z, this.boxGndQ.w);
			this.upBoxGnd.transform.Rotate(new Vector3(0, 1, 0) * 180.0f);
		}

		this.upBoxSym.transform.localPosition = new Vector3(-139.0f, -6.0f, this.upBoxSym.transform.localPosition.z);

		this.upBoxSym.enabled = true;
		this.upBoxSym.spriteName = GetHelpSymbolName(pos);
		// Resizes the sprite to the pixel size of the image just chosen.
		this.upBoxSym.MakePixelPerfect();
		this.upBoxTitle.text = "[ " + GetHelpTitle(pos) + " ]";

		this.showBoxIndex = pos;
	}
	else
	{
		this.showBoxIndex = -1;
	}

	return onOff;
}


/// <summary>
/// Maps index 0 to 10 to a sprite name; any other index gives an empty string.
/// </summary>
string GetHelpSymbolName(int pos)
{
	string sname = string.Empty;

	switch(pos)
	{
		case 10:
			sname = "HP_dragon";
			break;
		case 9:
			sname = "HP_royalstf";
			break;
		case 8:
			sname = "HP_stf";
			break;
		case 7:
			sname = "HP_four";
			break;
		case 6:
			sname = "HP_full";
			break;
		case 5:
			sname = "HP_flush";
			break;
		case 4:
			sname = "HP_st";
			break;
		case 3:
			sname = "HP_triple";
			break;
		case 2:
			sname = "HP_two";
			break;
		case 1:
			sname = "HP_pair";
			break;
		case 0:
			sname = "HP_top";
			break;
	}

	return sname;
}





/// <summary>
/// Gives the same titles SetUIText puts on the buttons; indices outside 0 to 10 give an empty
/// string.
/// </summary>
string GetHelpTitle(int pos)
{
	string textm = string.Empty;

	switch(pos)
	{
		case 0:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_1);
			break;
		case 1:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_2);
			break;
		case 2:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_3);
			break;
		case 3:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_4);
			break;
		case 4:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_5);
			break;
		case 5:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_6);
			break;
		case 6:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_7);
			break;
		case 7:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_8);
			break;
		case 8:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_9);
			break;
		case 9:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_10);
			break;
		case 10:
			textm = GTEXT.get(GTEXTIDX.T_HTITLEA_11);
			break;
	}

	return textm;
}




void SetIdleTime(float delay)
{
	this.idleCheckTick = delay;
}



void OnShowCheck()
{
	// Checked stores 1, so Start skips the auto-open next time; unchecked stores 0 and restarts
	// the idle delay.
	if(this.ucShowFlag.value == true)
	{
		Config.setInt(CONFIGIDX.DONT_SHOW_AGAIN_INFO, 1);
	}
	else
	{
		SetIdleTime(3.0f);

		Config.setInt(CONFIGIDX.DONT_SHOW_AGAIN_INFO, 0);
	}

}



void OnCheckClose()
{
	this.EnableWindow(false);
}




void ResetButtonText()
{
	if(this.focusBtn == null)
	{
		return;
	}

	UILabel lbl = this.focusBtn.GetComponentInChildren<UILabel>();
	if(lbl != null)
	{
		// Restores the normal label colour, white at 0.78 alpha.
		lbl.color = new Color(1.0f, 1.0f, 1.0f, 0.78f);
	}

	this.focusBtn = null;
}


void SetButtonTextFocus(GameObject obj)
{
	if(obj == null)
	{
		return;
	}

	UILabel lbl = obj.GetComponentInChildren<UILabel>();
	if(lbl != null)
	{
		lbl.color = new Color(0.84705883f, 0.6784314f, 0f, 0.9f);
	}

	this.focusBtn = obj;
}


void UpdateButtonText(bool onOff, GameObject obj)
{
	SetIdleTime(3.0f);

	// Clearing first keeps at most one button highlighted; when the box was toggled closed, none
	// is.
	ResetButtonText();

	if(onOff == true)
	{
		SetButtonTextFocus(obj);
	}
}



/// <summary>
/// Opens the box for entry 0, or closes it if already shown, and highlights obj only when it ended
/// open.
/// </summary>
void OnA_0(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 0), obj);
}

void OnA_1(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 1), obj);
}

void OnA_2(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 2), obj);
}

void OnA_3(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 3), obj);
}

void OnA_4(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 4), obj);
}

void OnA_5(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 5), obj);
}

void OnA_6(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 6), obj);
}

void OnA_7(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 7), obj);
}

void OnA_8(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 8), obj);
}

void OnA_9(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 9), obj);
}

void OnA_10(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 10), obj);
}

void OnA_11(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 11), obj);
}

void OnA_12(GameObject obj)
{
	UpdateButtonText(EnableBox(true, 12), obj);
}


}
