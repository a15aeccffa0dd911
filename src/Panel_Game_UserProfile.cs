/*
 * Shows another user's profile in a popup and lets the viewer like them, befriend them or message
 * them. Start records the panel's and the message button's original positions, picks the level
 * display mode and hides the window. UpdateUserInfo stores the received stINFO_USERINFO and fills
 * the labels, laying out level, gold and silver by centering their combined width on x 93. The
 * stored info is reused by LikeCountInc and the event handlers. The like and add-friend handlers
 * send requests through SceneMain only when the game scene is loaded. The message handler hands a
 * prepared message to Panel_Game_MsgReply.
 */
using UnityEngine;

public class Panel_Game_UserProfile : MonoBehaviour
{
    public static Panel_Game_UserProfile Instance;

    public UILabel ulTitle;
    public UILabel ulID;
    public UILabel ulLevel;

    public UISprite usLevel;

    public UILabel ulWin;
    public UILabel ulLose;
    public UILabel ulGold;
    public UILabel ulSilver;
    public UILabel ulLikeCount;
    public UILabel ulOnline;

    public UILabel ulClose;

    public UISprite usGoldMark;
    public UISprite usSilverMark;

    public UIButton ubLike;
    public UIButton ubAddFriend;
    public UIButton ubMessage;

    public UITexture utPhoto;

    public UISprite usInType;

    public UISprite sprWScreen;

    stINFO_USERINFO stUSERINFO;
    /// <summary>
    /// Original x and y captured in Start; EnableWindow reuses them and changes only z, so Start
    /// must have run before EnableWindow is called.
    /// </summary>
    float[] orgPos;
    /// <summary>
    /// Original x of the message button, restored on every UpdateUserInfo before the friend case
    /// may move it.
    /// </summary>
    float[] orgMessagePos;

    /// <summary>
    /// Built by OnMessage and handed to the reply panel.
    /// </summary>
    stINFO_MESSAGE forSendMessageInfo;

    bool bVisiable;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        orgPos = LogicHelper.ConvertToFloatArray(transform.localPosition);
        orgMessagePos = LogicHelper.ConvertToFloatArray(ubMessage.transform.localPosition);
        SetUIText();
        EnableWindow(false);
    }

    void SetUIText()
    {
        // For Covua the level is drawn as an image next to a plain prefix label; for other games
        // it is text only.
        if (gPTBuffer.isGameCovua())
        {
            usLevel.enabled = true;
            ulLevel.enabled = false;
        }
        else
        {
            usLevel.enabled = false;
            ulLevel.enabled = true;
        }

        ulClose.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE);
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
            if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
            {
                // Shown at z -70 in the game scene and -15 elsewhere; hidden at z 10.
                transform.localPosition = new Vector3(orgPos[0], orgPos[1], -70);
            }else
            {
                transform.localPosition = new Vector3(orgPos[0], orgPos[1], -15);
            }

            SetBlendWallScreen(0);
            AniTickMgr.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgr.Instance.SetAniBlend(sprWScreen.gameObject
                                            , sprWScreen
                                            , 20,0 ,0.7f);
            AniTickMgr.Instance.EnableActiveMode( sprWScreen.gameObject
                                                 , true 
                                                 ,AniTickMgr.Instance.aniAutoDel);

            // Re-enabled on each opening because OnLike disables it after one press.
            ubLike.isEnabled = true;
        }
        else
        {
            transform.localPosition = new Vector3(orgPos[0], orgPos[1], 10);
        }

        gameObject.SetActive(onOff);
        bVisiable = onOff;
    }

    /// <summary>
    /// Returns the last info given to UpdateUserInfo, or null before the first successful call.
    /// </summary>
    public stINFO_USERINFO GetUserInfo()
    {
        return stUSERINFO;
    }

    public void UpdateUserInfo(stINFO_USERINFO info)
    {
        const float centerPos = 93;

        // On null input the method returns early, so the previously shown user stays on screen and
        // in stUSERINFO.
        if (info == null)
        {
            Debug.Log("Panel_Game_UserProfile:UpdateUserInfo, #ERROR stUSERINFO == null");
            return;
        }

        stUSERINFO = info;

        //status message
        ulTitle.text = CSlangFilter.Instance.filterSlang(stUSERINFO.stPROFILE.szSTATUSMSG);
        // The status text has already passed through the slang filter; if the result is empty, the
        // no-status message is shown instead.
        if (ulTitle.text.Length == 0)
        {
            ulTitle.text = LTEXTMSG.get(LTEXTMSGIDX.T_NO_STATUS_MSG);
        }

        //title
        ulID.text = stUSERINFO.stPROFILE.szNICK;

        //level
        if (gPTBuffer.isGameCovua())
        {
            float totalWidth = 0;

            float posXLevel = 0;
            float posXLevelMark = 0;
            
            ulLevel.text = "Lv. ";
            usLevel.spriteName = "LV" + stUSERINFO.stPROFILE.nGRADE.ToString();

            // The "Lv. " label and the grade sprite are placed side by side, with their total
            // width centered on centerPos. A 40-wide label at scale 1 and a 30-wide sprite give a
            // totalWidth of 70. The label then starts at 93 - 35 = 58 and the sprite at 58 + 40 =
            // 98.
            totalWidth = usLevel.width + (ulLevel.width * ulLevel.transform.localScale.x);
            posXLevel = centerPos - totalWidth / 2;
            posXLevelMark = posXLevel + (ulLevel.width * ulLevel.transform.localScale.x);

            ulLevel.transform.localPosition = new Vector3(posXLevel, ulLevel.transform.localPosition.y, ulLevel.transform.localPosition.z);
            usLevel.transform.localPosition = new Vector3(posXLevelMark, usLevel.transform.localPosition.y, usLevel.transform.localPosition.z);

        }else
        {
            // Other games show the card level as a single label centered alone; a 60-wide label at
            // scale 1 starts at 93 - 30 = 63.
            ulLevel.text = "Lv. " + stUSERINFO.stPROFILE.nCARDLV.ToString();
            float posX = centerPos - (ulLevel.width * ulLevel.transform.localScale.x) / 2;
            ulLevel.transform.localPosition = new Vector3(posX, ulLevel.transform.localPosition.y, ulLevel.transform.localPosition.z);
        }

        //win/lose
        string lastText = string.Empty;
        // The bracketed hex codes are NGUI color tags: the W and L letters use FFD000, and FFFFFF
        // switches back before the lose count.
        lastText = gPTBuffer.GetMoneyString(stUSERINFO.stRECORD.nWIN) + "[FFD000]W";
        lastText += " [FFFFFF]" + gPTBuffer.GetMoneyString(stUSERINFO.stRECORD.nLOSE) + "[FFD000]L";
        ulWin.text = lastText;

        //online
        if (stUSERINFO.stCONNECTINFO.nISCONNECTED == 1)
        {
            // A connected user with no current game code shows ONLINE; otherwise the game name is
            // shown, followed by the channel and room number when they are present, as in name,
            // channel, 3.
            if (stUSERINFO.stCONNECTINFO.szCURGAMECODE.Length == 0)
            {
                ulOnline.text = "ONLINE";
                ulOnline.width = 24;
                ulOnline.height = 24;
            }
            else
            {
                // The game code string must parse as an int, or int.Parse throws before the label
                // is set.
                ulOnline.text = gPTBuffer.GetUIGameName(int.Parse(stUSERINFO.stCONNECTINFO.szCURGAMECODE));
                if (stUSERINFO.stCONNECTINFO.szCURCHANNEL.Length > 0)
                    ulOnline.text += ", " + stUSERINFO.stCONNECTINFO.szCURCHANNEL;
                if (stUSERINFO.stCONNECTINFO.nCURROOMNO > 0)
                    ulOnline.text += ", " + stUSERINFO.stCONNECTINFO.nCURROOMNO.ToString();
            }
        }
        else
        {
            ulOnline.text = "OFFLINE";
            ulOnline.width = 24;
            ulOnline.height = 24;
        }

        //gold silver
        long totalMoney = gPTBuffer.__INT64(stUSERINFO.stPROFILE.nHGOLD,
                                            stUSERINFO.stPROFILE.nLGOLD);

        // The total is split 100 silver to a gold: 1234567 gives 12345 gold and 67 silver, and 505
        // gives 5 and 5.
        long money_l = totalMoney / 100;	//gold
        long money_s = totalMoney % 100;	//silver

        if (money_l > 0)
        {
            // Below 10000 gold, both amounts are shown. At 12345 gold the else branch shows gold
            // alone and hides the silver widgets.
            if (money_l < 10000)
            {
                //Gold + Silver
                float totalWidth = 0;

                ulGold.text = gPTBuffer.GetMoneyString(money_l);
                ulGold.color = new Color(1, 0.8F, 0, 1);
                totalWidth += ulGold.width * ulGold.transform.localScale.x;
                totalWidth += usGoldMark.width;

                ulSilver.text = money_s.ToString();
                totalWidth += ulSilver.width * ulSilver.transform.localScale.x;
                totalWidth += usSilverMark.width;

                // The four widgets are chained left to right from startX: gold label, gold mark,
                // silver label, silver mark, so the group is centered as a whole.
                float startX = centerPos - totalWidth / 2;

                ulGold.transform.localPosition = new Vector3(startX, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
                usGoldMark.transform.localPosition = new Vector3(startX + (ulGold.width * ulGold.transform.localScale.x), ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);

                ulSilver.transform.localPosition = new Vector3(usGoldMark.transform.localPosition.x + usGoldMark.width, ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);
                ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1);
                usSilverMark.transform.localPosition = new Vector3(ulSilver.transform.localPosition.x + (ulSilver.width * ulSilver.transform.localScale.x), ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);

                ulGold.enabled = true;
                usGoldMark.enabled = true;

                ulSilver.enabled = true;
                usSilverMark.enabled = true;
            }
            else
            {
                //Gold only
                float totalWidth = 0;

                ulGold.text = gPTBuffer.GetMoneyString(money_l);
                ulGold.color = new Color(1, 0.8F, 0, 1);
                totalWidth += ulGold.width * ulGold.transform.localScale.x;
                totalWidth += usGoldMark.width;
                float startX = centerPos - totalWidth / 2;

                ulGold.transform.localPosition = new Vector3(startX, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
                usGoldMark.transform.localPosition = new Vector3(startX + (ulGold.width * ulGold.transform.localScale.x), ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);

                ulGold.enabled = true;
                usGoldMark.enabled = true;

                ulSilver.enabled = false;
                usSilverMark.enabled = false;
            }
        }
        else
        {
            //Silver
            float totalWidth = 0;

            // Reached when money_l is 0 or less, so only silver is laid out and centered; a total
            // of 42 shows 42 silver.
            ulSilver.text = money_s.ToString();
            totalWidth += ulSilver.width * ulSilver.transform.localScale.x;

            totalWidth += usSilverMark.width;

            float startX = centerPos - totalWidth / 2;

            ulSilver.transform.localPosition = new Vector3(startX, ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);
            ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1);
            usSilverMark.transform.localPosition = new Vector3(ulSilver.transform.localPosition.x + (ulSilver.width * ulSilver.transform.localScale.x), ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);

            ulGold.enabled = false;
            usGoldMark.enabled = false;

            ulSilver.enabled = true;
            usSilverMark.enabled = true;
        }

        // in
        string inSprName = string.Empty;
        // Channel number 1 or 5 picks the phone icon and 3 the Facebook icon; any other number
        // leaves inSprName empty and hides the icon.
        if (stUSERINFO.stCONNECTINFO.nCURCHNO == 1 || stUSERINFO.stCONNECTINFO.nCURCHNO == 5)
        {
            inSprName = "i_phone";
        }
        else if (stUSERINFO.stCONNECTINFO.nCURCHNO == 3)
        {
            inSprName = "i_facebook";
        }

        if (inSprName.Length > 0)
        {
            usInType.spriteName = inSprName;
            usInType.enabled = true;
            // MakePixelPerfect resizes the sprite to the source size of the newly chosen sprite.
            usInType.MakePixelPerfect();
        }
        else
            usInType.enabled = false;

        //likecount
        ulLikeCount.text = stUSERINFO.stPROFILE.nLIKECNT.ToString();

        //photo
        AvtDownloader.Instance.reqAvatar(
            false, stUSERINFO.stPROFILE.szPHOTO.Length > 0 ? true : false, false
            , stUSERINFO.stPROFILE.szPHOTO, null, utPhoto, 170, 170, false, false,
            stUSERINFO.stPROFILE.nSEX, false);

        //message
        LogicHelper.SetXtoLocalPosition(ubMessage.transform, orgMessagePos[0]);
        // Your own profile is detected by comparing your id with the profile's id; it hides
        // both add-friend and message.
        if(gPTBuffer.stMyInfo.szId.Equals(stUSERINFO.stPROFILE.szID))
        {
            EnableButton_AddFriend(false);
            EnableButton_Message(false);
        }else
        {
            EnableButton_AddFriend(true);
            EnableButton_Message(true);

            // The message button's x was reset to its original value above, so an earlier friend
            // layout does not carry over. For a friend, add-friend is hidden and the message
            // button moves to x 0.
            if(stUSERINFO.nISFRIEND == 1)
            {
                EnableButton_AddFriend(false);
                EnableButton_Message(true);
                LogicHelper.SetXtoLocalPosition(ubMessage.transform, 0);
            }
        }
    }

    public void EnableButton_AddFriend(bool onOff)
    {
        ubAddFriend.gameObject.SetActive(onOff);
    }

    public void EnableButton_Like(bool onOff)
    {
        ubLike.gameObject.SetActive(onOff);
    }

    public void EnableButton_Message(bool onOff)
    {
        ubMessage.gameObject.SetActive(onOff);
    }

    public void LikeCountInc()
    {
        // Only acts while the window is shown and user info exists; the count is raised locally
        // without fetching the profile again.
        if (bVisiable == false)
        {
            return;
        }

        if (stUSERINFO == null)
        {
            Debug.Log("Panel_Game_UserProfile:LikeCountInc, #ERROR stUSERINFO == null");
            return;
        }

        // Changes the stored info object itself, so GetUserInfo callers see the raised count too.
        stUSERINFO.stPROFILE.nLIKECNT++;
        ulLikeCount.text = stUSERINFO.stPROFILE.nLIKECNT.ToString();
    }

    //+++++++++++++++++++++++++++++++ Event 
    private void OnAddFriend()
    {
        if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
        {
            // Add-friend goes through Req_SendMessage with type 1 and empty text; outside the game
            // scene nothing is sent.
            SceneMain.Instance.Req_SendMessage(stUSERINFO.stPROFILE.szID, 1, string.Empty);
        }
    }

    private void OnLike()
    {
        if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
        {
            SceneMain.Instance.Req_SendLike(stUSERINFO.stPROFILE.szID);
        }

        // Disabled even when nothing was sent, which allows one like per opening until
        // EnableWindow(true) re-enables it.
        ubLike.isEnabled = false;
    }

    private void OnClose()
    {
        EnableWindow(false);
    }

    private void OnMessage()
    {
        // The viewed user goes into stFROMPROFILE because the reply panel displays that field's
        // nick and photo and sends to its ID.
        forSendMessageInfo = new stINFO_MESSAGE();
        forSendMessageInfo.stFROMPROFILE.szID = stUSERINFO.stPROFILE.szID;
        forSendMessageInfo.stFROMPROFILE.szNICK = stUSERINFO.stPROFILE.szNICK;
        forSendMessageInfo.stFROMPROFILE.szPHOTO = stUSERINFO.stPROFILE.szPHOTO;
        forSendMessageInfo.stFROMPROFILE.nSEX = stUSERINFO.stPROFILE.nSEX;
        forSendMessageInfo.szMSG = string.Empty;
        forSendMessageInfo.nHMSGIDX = 0;
        forSendMessageInfo.nLMSGIDX = 0;
        forSendMessageInfo.nMSGTYPE = 0;

        // The reply panel is opened and then filled, so its OnSend targets this profile's user.
        Panel_Game_MsgReply.Instance.EnableWindow(true);
        Panel_Game_MsgReply.Instance.SetEnviroment(forSendMessageInfo);
    }
}
