/*
 * Sets up one emoticon button: Awake finds its background and icon sprites, Start sends its button
 * messages to the chat panel, and SetID picks the icon by number.
 */
using UnityEngine;


public class LBtEmo : MonoBehaviour
{
	private			int				nID;
    public          UISprite        gndBtn;
    public          UISprite        emoSprite;
    public     		float           forAniBlend;
	
	void Awake()								// Initializations
    {
		nID							= 0;
		
        gndBtn                      = transform.FindChild("Background").GetComponent<UISprite>();
        emoSprite                   = transform.FindChild("emo").GetComponent<UISprite>();
    	}
	void Start(){
		transform.GetComponent<UIButtonMessage>().target = Panel_Chat.Instance.gameObject;
	}
    public void SetID(int id)														// Types setting
    {
		// Ids outside 0 to 20 are ignored, so the previous id and sprite stay as they were.
		if(id<0 || id>20)return;
		nID 			= id;
        emoSprite.spriteName    = "emoticon"+id.ToString();
		emoSprite.width			= 50;
        emoSprite.height        = 50;
    }
	public int GetID(){return nID;}
	
	
	
	
}
