/*
 * Shows and hides a three-page guide window at Z -30 when open and Z 10 when closed, and every
 * opening starts on page 1. Other code reaches it through the Instance set in Awake, which stays
 * set after Start hides it.
 */
using UnityEngine;

public class DLGGuide : MonoBehaviour 
{
	public static DLGGuide Instance;

	public UIPanel[] uPage;
	public UILabel[] uPageNum;

	float orgX, orgY, orgZ;
	int focusPage = 1;

	void Awake() 
	{
		Instance = this;

		orgX = transform.localPosition.x;
		orgY = transform.localPosition.y;
		orgZ = transform.localPosition.z;
	}

	void Start() 
	{
		EnableWindow(false);
	}
	

	void SetPage(int page) 
	{
		// Only pages 1 to 3 are accepted. The chosen panel is shown with its number label at full
		// alpha, and the others are hidden with their labels at 0.3.
		if( page < 1 || page > 3 ) return;

		focusPage = page;
		page--;

		for( int i = 0; i < 3; i++ ) 
		{
			if( i == page ) 
			{
				uPage[i].gameObject.SetActive(true);
				uPageNum[i].color = new Color(1, 1, 1, 1);
			}
			else 
			{
				uPage[i].gameObject.SetActive(false);
				uPageNum[i].color = new Color(1, 1, 1, 0.3f);
			}
		}
	}

	public void EnableWindow(bool onOff) 
	{
		if( onOff ) transform.localPosition = new Vector3(orgX, orgY, -30.0f);
		else transform.localPosition = new Vector3(orgX, orgY, 10.0f);

		gameObject.SetActive(onOff);

		if( onOff ) {
			SetPage(1);
		}
	}

	void OnClose() 
	{
		EnableWindow(false);
	}


	void OnNext() 
	{
		if( focusPage < 3 ) {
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
}
