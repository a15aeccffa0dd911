/*
 * Shows a chat message by writing the given text into the assigned label.
 */
using UnityEngine;

public class IvChatMsg:MonoBehaviour{
	public UILabel mMSG;
	
	void Awake(){
	
	}
	public void SetMsg(string msg){
		mMSG.text 	= msg;
	}
}
