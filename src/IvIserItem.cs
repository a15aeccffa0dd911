/*
 * Drives one row of a selectable list. It shows an ID and a money amount split into gold and
 * silver, and sends its button clicks to the scene's main object. When focused it lights its line
 * bar and turns off the row that SceneMain held as focused before, so only one row stays lit.
 */
using UnityEngine;

public class IvIserItem : MonoBehaviour
{
	public  UISprite		ussLineBar;
	public  UILabel			ulID, ulGold, ulSilver;
    public  UISprite        usGMark, usSMark;

	void Awake ()
	{

	}
	void Start ()
	{
		transform.GetComponent<UIButtonMessage> ().target = SceneMain.Instance.gameObject;
		// Alpha 0.01 keeps the bar all but invisible until the row is focused.
		ussLineBar.color = new Color (1,0.5f,0,0.01f);
	}

    public void SetID(string id)
	{
		ulID.text = id;
	}
    public  string GetID()
	{
		return ulID.text;
	}
	public void SetGMarkName (string name)
	{
		usGMark.spriteName = name;
	}
	/// <summary>
	/// Splits the amount by 100. For example, 250 shows 2 gold and 50 silver. From 10000 gold up,
	/// such as 1234567, only the 12345 gold shows.
	/// </summary>
	public void SetMoney (long money)
	{
        long sGold = money / 100;
        long sSilver = money % 100;
        if (sGold >= 10000)
        {
		    ulGold.text = gPTBuffer.GetMoneyString (sGold);
            ulGold.enabled = true;
            usGMark.enabled = true;
            ulSilver.enabled = false;
            usSMark.enabled = false;
        }
        else
        {
            if (sGold > 0)
            {
		        ulGold.text = gPTBuffer.GetMoneyString (sGold);
                ulGold.enabled = true;
                usGMark.enabled = true;
            }
            else
            {
                ulGold.enabled = false;
                usGMark.enabled = false;
            }
		    ulSilver.text = gPTBuffer.GetMoneyString (sSilver);
            ulSilver.enabled = true;
            usSMark.enabled = true;
        }
	}
	public void SetFocusBlend (bool onOff)
	{
		if (onOff)
		{
			ussLineBar.color = new Color (1,0.5f,0,0.5f);

			if (SceneMain.Instance.inviteFocusUser != null && SceneMain.Instance.inviteFocusUser != this)
				SceneMain.Instance.inviteFocusUser.SetFocusBlend(false);
			SceneMain.Instance.inviteFocusUser = this;
		}
		else
			ussLineBar.color = new Color (1, 0.5f, 0, 0.01f);
	}
}
