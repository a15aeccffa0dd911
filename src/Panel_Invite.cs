/*
 * Manages a singleton invite panel that lists users as rows made from a prefab under a grid. Awake
 * publishes the instance and caches the panel and grid. Start fills the localized labels, hides
 * the panel and places it at a fixed local position. Rows are tracked in IvUsers so they can be
 * removed by ID or cleared together, and EnablePanel clears them before both showing and hiding.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Invite : MonoBehaviour {

	public static Panel_Invite Instance;

	public GameObject pfIvUser;
	public GameObject objGrid;

	public UILabel ulTitle;
	public UILabel ulID;
	public UILabel ulGOLD;
	public UILabel ulBtnInvite;
	public UILabel ulBtnCancel;

	private List<GameObject> IvUsers;

	private UIPanel mPanel;
	private UIGrid userGrid;


	//---------------
	// Init
	//---------------
	void Awake ()
	{	
		Instance = this;
		IvUsers = new List<GameObject>();
		mPanel = GetComponent<UIPanel>();
		userGrid = objGrid.GetComponent<UIGrid>();
	}

	void Start()
	{
		SetUIText();
		mPanel.gameObject.SetActive(false);
		mPanel.transform.localPosition = new Vector3(-236f, 0f, -90f);
	}

	
	//---------------
	// Set
	//---------------

	// Text
	private void SetUIText()
	{
		ulTitle.text = GTEXT.get(GTEXTIDX.T_INVITE_TITLE);
		ulID.text = GTEXT.get(GTEXTIDX.T_INVITE_ID);
		ulGOLD.text = GTEXT.get(GTEXTIDX.T_INVITE_GOLD);
		ulBtnInvite.text = GTEXT.get(GTEXTIDX.T_INVITE_OK);
		ulBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}

	// 유저보여주기
	public void CreateListUser( string id, long money)
	{
		GameObject userRow = NGUITools.AddChild(objGrid.gameObject,this.pfIvUser);
		IvIserItem userItem = userRow.GetComponent("IvIserItem") as IvIserItem;
		userItem.SetID(id);
		// In a virtual room the row's money mark is set to VGold before the amount is set.
		if(SceneMain.Instance.isVirtualRoom()) userItem.SetGMarkName("VGold");
		userItem.SetMoney(money);

		IvUsers.Add(userRow);	
	}

	// 유저지우기
	public void DeleteListUser(string id)
	{
		// Only the first row with a matching ID is removed. The loop stops right after removal, so
		// the shifted list is not indexed again.
		for(int k=0; k < IvUsers.Count; k++)
		{
			GameObject userRow = IvUsers[k];
			IvIserItem userItem = userRow.GetComponent("IvIserItem") as IvIserItem;
			if(userItem.GetID().Equals(id))
			{
				DestroyImmediate(userRow.gameObject);
				IvUsers.Remove(userRow);
				break;
			}
		}
	}

	//---------------
	// Reset
	//---------------

	// 리스트 초기화
	public void ResetContents()
	{
		for(int k=0; k < IvUsers.Count; k++)
		{
			// The rows are destroyed at once, so they are gone before EnablePanel calls
			// Reposition.
			DestroyImmediate(IvUsers[k].gameObject);
		}
		IvUsers.Clear();
		IvUsers = new List<GameObject>();

		// This also clears the invite focus stored on SceneMain, so no destroyed row stays
		// selected.
		SceneMain.Instance.inviteFocusUser = null;
	}


	//---------------
	// Set
	//---------------

	// Panel 보이기, 닫기(끄기)
	public void EnablePanel(bool onOff)
	{
		ResetContents();

		mPanel.gameObject.SetActive(onOff);
		userGrid.Reposition();
	}


	//---------------
	// Etc.
	//---------------

	// 그리드 다시하기
	public void Reposition()
	{
		userGrid.Reposition();
	}
}
