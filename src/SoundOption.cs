/*
 * Shows a sound and vibration switch panel that fades in, fades out after four idle seconds, and
 * applies each switch at once. Every switch updates its sprite, its Config value and either the
 * sound system or SceneMain. Start applies the stored values and hides the panel;
 * EnableWindow(true) starts the fade-in and idle countdown, and Update advances the fade in
 * 0.02-second steps. stBOOKING only holds a channel, sound index, delay and loop flag.
 */
using UnityEngine;


public class stBOOKING
{
	public int		m_ch = 0;
	public SOUNDIDX	m_idx;
	public float	m_delay = 0.0f;
	public bool		m_loop = false;
}




public class Panel_SoundOption : MonoBehaviour
{
	public static Panel_SoundOption Instance;

	/// <summary>
	/// Seconds without a switch press before the panel fades out.
	/// </summary>
	private const float idleMax = 4.0f;

public UILabel	ulSound;
public UILabel	ulVibration;

public UISprite ussSound;
public UISprite	ussVibration;
public UISprite	ussGround;
public UIButton	ubVibration;

// êßå‰ÉtÉâÉO.
private int		activeMode = 0;
/// <summary>
/// Alpha passed to SetBlend, stepped by 0.05; activeMode is 0 when idle, 1 while fading in and 2
/// while fading out.
/// </summary>
private float	blendValue;
private float	frameTick;

private bool	bSound;
private bool	bVibration;

private bool	bIdleCheck = false;
private float	idleTick = 0;




void Awake()
{
	Instance = this;

	this.activeMode = 0;
}


// Use this for initialization
void Start ()
{
	SetUIText();

	SetSwitchVibration((Config.getInt(CONFIGIDX.OPTION_VIB) == 1)? true : false);
	SetSwitchSound((Config.getInt(CONFIGIDX.SOUND) == 1)? true : false);

	EnableWindow(false);	
}


void SetUIText()
{
	this.ulSound.text = GTEXT.get(GTEXTIDX.T_SOUND);
	this.ulVibration.text = GTEXT.get(GTEXTIDX.T_VIBRATION);

	// WebÇÃÇ∆Ç´ÇÕå≈íËÇ≈ÇÕprefsÇnilÇ™ï‘Ç¡ÇƒÇµÇ‹Ç§ÅB
	if(gPTBuffer.isPlatformWeb())
	{
		this.ubVibration.isEnabled = false;
	}
}
	
	
	
// Update is called once per frame
void Update ()
{
	// Runs even during a fade; Update stops while the GameObject is inactive, so this only counts
	// down while the panel is shown.
	if(this.bIdleCheck == true)
	{
		this.idleTick -= Time.deltaTime;
		if(this.idleTick < 0.0f)
		{
			this.bIdleCheck = false;

			StartFadeOutAndOff();
		}
	}


	if(this.activeMode == 0)
	{
		return;
	}


	this.frameTick += Time.deltaTime;

	// frameTick is reset rather than reduced, so the 20 steps of a fade take at least 0.4 seconds.
	if(this.frameTick < 0.02f)
	{
		return;
	}

	this.frameTick = 0.0f;

	// fade in
	if(this.activeMode == 1)
	{
		this.blendValue += 0.05f;
		if(this.blendValue >= 1.0f)
		{
			this.blendValue = 1.0f;
			this.activeMode = 0;
		}

		SetBlend(this.blendValue);
	}
	// fade out off
	else if(this.activeMode == 2)
	{
		this.blendValue -= 0.05f;
		// At 0 the alpha is not applied; the panel is hidden instead.
		if(this.blendValue <= 0.0f)
		{
			this.activeMode = 0;
			EnableWindow(false);
			return;
		}

		SetBlend(this.blendValue);
	}
}


void OnSound()
{
	// Presses are ignored during fade-out; otherwise they restart the idle countdown.
	if(this.activeMode == 2)
	{
		return;
	}

	this.idleTick = Panel_SoundOption.idleMax;
	SetSwitchSound(!this.bSound);
}



void OnVibration()
{
	if(this.activeMode == 2)
	{
		return;
	}

	this.idleTick = Panel_SoundOption.idleMax;
	SetSwitchVibration(!this.bVibration);
}


void OnNull()
{
	StartFadeOutAndOff();
}



void StartFadeIn()
{
	this.activeMode = 1;
	this.frameTick = 0.0f;
	this.blendValue = 0.0f;

	SetBlend(this.blendValue);
}


void StartFadeOutAndOff()
{
	this.activeMode = 2;
	this.frameTick = 0.0f;
	this.blendValue = 1.0f;

	SetBlend(this.blendValue);
}


void SetBlend(float per)
{
	this.ulSound.color = new Color(1.0f, 1.0f, 1.0f, per);
	this.ulVibration.color = new Color(1.0f, 1.0f, 1.0f, per);

	this.ussSound.color = new Color(1.0f, 1.0f, 1.0f, per);
	this.ussVibration.color = new Color(1.0f, 1.0f, 1.0f, per);
	this.ussGround.color = new Color(1.0f, 1.0f, 1.0f, per);
}



void SetSwitchVibration(bool onOff)
{
	if(onOff)
	{
		this.ussVibration.spriteName = "B_SWITCHON";
	}
	else
	{
		this.ussVibration.spriteName = "B_SWITCHOFF";
	}

	this.bVibration = onOff;
	// Stored as 1 or 0 to match the == 1 checks in Start.
	Config.setInt(CONFIGIDX.OPTION_VIB, this.bVibration == true? 1: 0);
	
	SceneMain.Instance.SetVibration(this.bVibration);
}



void SetSwitchSound(bool onOff)
{
	if(onOff)
	{
		this.ussSound.spriteName = "B_SWITCHON";
	}
	else
	{
		this.ussSound.spriteName = "B_SWITCHOFF";
	}

	SOUND.Instance.mute(!onOff);

	this.bSound = onOff;
	Config.setInt(CONFIGIDX.SOUND, this.bSound == true? 1: 0);

	// ÉXÉCÉbÉ`Ç™ONÇ…Ç»Ç¡ÇΩçsÇÕÅAî‰âπÉÖÅ[Éàílê›íË.
	if(this.bSound == true)
	{
		// OPTION_VOLUME is kept in thousandths, so 500 gives volume 0.5.
		SOUND.Instance.volume(Config.getInt(CONFIGIDX.OPTION_VOLUME) / 1000.0f);
	}
}



public void EnableWindow(bool onOff)
{
	if(onOff)
	{
		// Shown at z -100 and parked at z 10 when hidden.
		this.transform.localPosition = new Vector3(0.0f, 0.0f, -100.0f);
		StartFadeIn();

		this.idleTick = Panel_SoundOption.idleMax;
	}
	else
	{
		this.transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
	}

	this.gameObject.SetActive(onOff);

	// Hiding also stops the idle check, so no new fade-out starts while hidden.
	this.bIdleCheck = onOff;
}

}
