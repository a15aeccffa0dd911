/*
 * Shows a reply window for one message: the sender's nickname and avatar, plus an input field.
 * Start localizes the button texts and hides the window. A caller then opens it with
 * EnableWindow(true) and fills it with SetEnviroment. SetEnviroment keeps the message info so that
 * OnSend can address the reply to the sender's ID. EnableWindow(true) also fades in the backdrop
 * sprite, while EnableWindow(false) clears the stored info, so SetEnviroment is needed again after
 * each opening.
 */
using UnityEngine;

public class Panel_Game_MsgReply : MonoBehaviour
{
    public static Panel_Game_MsgReply Instance;

    public UITexture utPhoto;
    public UILabel ulIDNick;
    public UILabel ulInfoMessage;

    public UIInput uiMessage;
    public UILabel ulBtnSend;
    public UILabel ulBtnCancel;
    public UIButton ubSend;

    public UILabel ulWebInfo;
    public UISprite sprWScreen;

    private stINFO_MESSAGE INFO;
    private bool isVisiable = false;

    void Awake()
    {
        // Set in Awake, which runs before any Start, so other scripts can reach the panel from
        // their own Start.
        Instance = this;
    }

    void Start()
    {
        SetUIText();
        EnableWindow(false);
    }

    void SetUIText()
    {
        ulWebInfo.enabled = false;
        ulBtnSend.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_SEND);
        ulBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        ulInfoMessage.text = LTEXTUI.get(LTEXTUIIDX.REPLY_INPUT_INFO);
    }

    void Update()
    {

    }

    //++++++++++++++++++++++++++++++++++++ For Control
    private void SetBlendWallScreen(float blend)
    {
        sprWScreen.color = new Color(1, 1, 1, blend);
    }

    public void EnableWindow(bool onOff)
    {
        if (onOff == true)
        {
            // In the game scene the panel sits at z -80, otherwise at -25; each is 10 further
            // negative than the profile panel's z in the same scene.
            if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
            {
              transform.localPosition = new Vector3(0, 0, -80);            
            }else
            {
              transform.localPosition = new Vector3(0, 0, -25);  
            }
            
            // Alpha is set to 0 first so the blend animation registered next begins from a
            // transparent backdrop.
            SetBlendWallScreen(0);
            AniTickMgr.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgr.Instance.SetAniBlend(sprWScreen.gameObject
                                            , sprWScreen
                                            , 20, 0, 0.7f);
            AniTickMgr.Instance.EnableActiveMode(sprWScreen.gameObject
                                                 , true
                                                 , AniTickMgr.Instance.aniAutoDel);
        }
        else
        {
            transform.localPosition = new Vector3(0, 0, 10);
            INFO = null;
        }

        gameObject.SetActive(onOff);
        isVisiable = onOff;
    }

    public bool isEnable()
    {
        return isVisiable;
    }

    public void SetEnviroment(stINFO_MESSAGE info)
    {
        INFO = info;

        //profile
        ulIDNick.text = INFO.stFROMPROFILE.szNICK;

        //input
        uiMessage.value = string.Empty;
        // The label text is cleared along with the value so no earlier text stays on screen.
        uiMessage.label.text = string.Empty;

        // The photo flag passed second is true only when a photo path is present; the avatar is
        // requested at 64 by 64.
        AvtDownloader.Instance.reqAvatar(
            false, INFO.stFROMPROFILE.szPHOTO.Length > 0 ? true : false, false
            , INFO.stFROMPROFILE.szPHOTO, null, utPhoto, 64, 64, false, false,
            INFO.stFROMPROFILE.nSEX, false);
        
    }


    //+++++++++++++++++++++++++++++++ Event 
    private void OnSend()
    {
        // Outside the game scene nothing is sent. The 0 passed here is the message type; the
        // profile panel's add-friend request passes 1 instead.
        if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
        {
            SceneMain.Instance.Req_SendMessage(INFO.stFROMPROFILE.szID, 0, uiMessage.value);
        }
    }

    private void OnCancel()
    {
        EnableWindow(false);
    }

    public void OnSubmit()
    {
        // Send is enabled only when the input holds at least one character.
        if (uiMessage.value.Length > 0)
        {
            ubSend.isEnabled = true;
        }
        else
        {
            ubSend.isEnabled = false;
        }
    }
}
