/*
 * Drives one player's seat panel in a card-game table UI: avatar, name, level, money, turn and
 * result markers, hand-rank banners and a row of animated score digits. Awake caches anchor
 * transforms and builds 30 digit cells, Start lays them out and calls ResetContents, and the
 * public Enable/Set methods are then called from game logic to show or hide parts. Looping
 * animations are driven from Update by bit flags in activeMode, which each Enable method sets or
 * clears. Several animations share tick and frame counters, so only one of a group should run at a
 * time.
 */
using System;
using UnityEngine;

public class PlayerInfo1 : MonoBehaviour
{
    private uint activeMode;
    /// <summary>
    /// Digit cell objects: indices 0..14 use font type 0 and are the ones EnableScore fills,
    /// indices 15..29 use font type 1.
    /// </summary>
    private GameObject[] Score = new GameObject[30];

    /// <summary>
    /// Set in Awake, so if several instances exist, the one that woke last is the one this points
    /// to.
    /// </summary>
    [HideInInspector] public static PlayerInfo1 Instance;

    public UIPanel panelScore;
    public GameObject pfNum;

    public UISprite mAvata = null;
    public UITexture mAvataTex = null;
    public UILabel mID = null;
    public UILabel mLevel = null;
    public UILabel mMoney = null;
    public UISprite mMyTurn = null;
    public UISprite mSetOK = null;
    public UISprite mTEJokboAni = null;
    public UISprite mTELightAni = null;
    public UISprite mAllKillAni = null;
    public UISprite mTie = null;
    public UISprite mWin = null;
    public UISprite mLose = null;
    public UISprite mJokbo = null;
    public UISprite mStepBox = null;
    public UIButton mInvite = null;
    public UISprite mWaiting = null;
    public UISprite mExitMark = null;
    public UISprite mAuto = null;
    public UISprite mRuleOut = null;
    public UISprite goldMark = null;
    public UISprite usHOST = null;
    public UILabel ulSilverMoney = null;
    public UISprite ussilverMark = null;
    public UISprite usIN_ICON = null;
    public UILabel ulBtnInvite = null;

    private float curAvata = 1.0f;
    private float blendWaitVal = 1.0f;

    /// <summary>
    /// Left edge and height of the score row, shared by the layout in Start and by EnableScore.
    /// </summary>
    private float scoreX = -445.0f;
    private float scoreY = 125.0f;

    private GameCellNum[] cScore = new GameCellNum[30];

    /// <summary>
    /// Low bits flag result animations and bits 16 and 17 flag the avatar and waiting fades; Update
    /// tests each one independently.
    /// </summary>
    private const uint aniTEJokbo = (0x1 << 0);
    private const uint aniAllKill = (0x1 << 1);
    private const uint aniTie = (0x1 << 2);
    private const uint aniWin = (0x1 << 3);
    private const uint aniLose = (0x1 << 4);
    private const uint actionAvata = (0x1 << 16);
    private const uint actionWaiting = (0x1 << 17);

    /// <summary>
    /// Must run before Start and before any public call: the money anchor, the digit cells and the
    /// exit-mark transform captured here are used later.
    /// </summary>
    void Awake()
    {
        Instance = this;

        // Original money label position, kept because SetUserInfoMoney moves the label and needs
        // the origin to lay it out again.
        posGold = LogicHelper.ConvertToFloatArray(mMoney.transform.localPosition);

        CreatePrefab(0, 30);

        // Starting transform of the exit mark, passed back to the animation each time the mark is
        // shown so it restarts from the same pose.
        exitmarkinitpos = mExitMark.transform.localPosition;
        exitmarkinitscale = mExitMark.transform.localScale;
        exitmarkinitrotation = mExitMark.transform.localRotation;
    }

    /// <summary>
    /// Instantiates pfNum under the score panel for indices startInx..startInx+entry-1; the string
    /// GetComponent plus 'as' leaves a null entry if the prefab has no GameCellNum.
    /// </summary>
    void CreatePrefab(int startInx, int entry)
    {
        for (int i = 0; i < entry; i++)
        {
            Score[startInx + i] = NGUITools.AddChild(panelScore.gameObject, pfNum);
            cScore[startInx + i] = Score[startInx + i].GetComponent("GameCellNum") as GameCellNum;
        }
    }

    /// <summary>
    /// Places entry cells in a row from x, stepping by stepX, at a fixed 40x52 scale.
    /// </summary>
    void InitPos(float x, float y, float stepX, int startInx, int startDepth, int entry)
    {
        for (int i = 0; i < entry; i++)
        {
            cScore[startInx + i].SetPosition(x, y, 0);
            cScore[startInx + i].SetScale(40, 52, 1);
            startDepth++;

            x += stepX;
        }
    }

    // Use this for initialization
    void Start()
    {
        ulBtnInvite.text = GTEXT.get(GTEXTIDX.T_INVITE_OK);
        if (mAvata != null) mAvata.spriteName = "CT4";
        if (mID != null) mID.text = String.Empty;
        if (mLevel != null) mLevel.text = String.Empty;
        if (mMoney != null) mMoney.text = String.Empty;
        goldMark.enabled = false;
        if (mInvite != null) mInvite.gameObject.SetActive(false);

        // Both halves get the same row positions with a 26-unit step; EnableScore later
        // repositions the cells it shows with its own spacing.
        InitPos(scoreX, scoreY, 26.0f, 0, 20, 15);
        InitPos(scoreX, scoreY, 26.0f, 15, 40, 15);

        ResetContents();
    }

    /// <summary>
    /// Stops every animation by clearing activeMode, hides all markers and picks language-specific
    /// sprite names; MakePixelPerfect resizes each sprite to its new image before it is hidden.
    /// </summary>
    public void ResetContents()
    {
        activeMode = 0;
        ResetScore();
        // Needs the exit-mark transform captured in Awake.
        SetAvataExitReserveMark(false);
        if (mMyTurn != null) mMyTurn.enabled = false;
        if (mSetOK != null)
        {
            if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
            {
                mSetOK.spriteName = "Tsetok";
            } else
            {
                mSetOK.spriteName = "Tsetok_en";
            }
            mSetOK.MakePixelPerfect();
            mSetOK.enabled = false;
        }
        if (mTEJokboAni != null) mTEJokboAni.enabled = false;
        if (mTELightAni != null) mTELightAni.enabled = false;
        if (mAllKillAni != null) mAllKillAni.enabled = false;
        if (mTie != null)
        {
            if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
            {
                mTie.spriteName = "TIE";
            } else
            {
                mTie.spriteName = "TIE";
            }
            mTie.MakePixelPerfect();
            mTie.enabled = false;
        }
        if (mWin != null)
        {
            if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
            {
                mWin.spriteName = "WIN";
            } else
            {
                mWin.spriteName = "WIN_en";
            }
            mWin.MakePixelPerfect();
            mWin.enabled = false;
        }
        if (mLose != null)
        {
            if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
            {
                mLose.spriteName = "LOSE";
            } else
            {
                mLose.spriteName = "LOSE_en";
            }
            mLose.MakePixelPerfect();
            mLose.enabled = false;
        }
        if (mJokbo != null) mJokbo.enabled = false;
        if (mStepBox != null) mStepBox.enabled = false;
        if (mWaiting != null) mWaiting.enabled = false;
        if (mExitMark != null) mExitMark.enabled = false;
        if (mAuto != null) mAuto.enabled = false;
        usHOST.enabled = false;
        if (mRuleOut != null)
        {
            if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
            {
                mRuleOut.spriteName = "T_ruleout";
            } else
            {
                mRuleOut.spriteName = "T_ruleout_en";
            }
            mRuleOut.MakePixelPerfect();
            mRuleOut.enabled = false;
        }
    }

    /// <summary>
    /// Hides all 30 digit cells and restores their font type by half.
    /// </summary>
    void ResetScore()
    {
        for (int i = 0; i < 30; i++)
        {
            if (i < 15)
            {
                cScore[i].SetFontType(0);
            } else
            {
                cScore[i].SetFontType(1);
            }
            cScore[i].EnableObject(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each flag below is checked on its own, so several animations can advance in the same
        // frame.
        if (activeMode == 0) return;

        if ((activeMode & actionAvata) != 0) UpdateAvata();
        if ((activeMode & actionWaiting) != 0) UpdateWaiting();

        if ((activeMode & aniTEJokbo) != 0) UpdateAniEJokbo();
        if ((activeMode & aniAllKill) != 0) UpdateAniAllKill();
        if ((activeMode & aniTie) != 0) UpdateAniTie();
        if ((activeMode & aniWin) != 0) UpdateAniWin();
        if ((activeMode & aniLose) != 0) UpdateAniLose();
    }

    float frameAvataTick = 0.0f;
    bool vectorAvata = false;
    /// <summary>
    /// Fades the avatar alpha between 0 and 1 in 0.04 steps at least 0.02 s apart, so each
    /// direction takes about 25 steps, roughly half a second; the tick resets to zero, so the pace
    /// depends on frame time.
    /// </summary>
    void UpdateAvata()
    {
        frameAvataTick += Time.deltaTime;
        if (frameAvataTick < 0.02f) return;

        frameAvataTick = 0.0f;
        if (vectorAvata)
        {
            curAvata += 0.04f;
            if (curAvata >= 1.0f)
            {
                curAvata = 1.0f;
                vectorAvata = false;
            }
        }
        else
        {
            curAvata -= 0.04f;
            if (curAvata <= 0.0f)
            {
                curAvata = 0.0f;
                vectorAvata = true;
            }
        }
        mAvata.color = new Color(1.0f, 1.0f, 1.0f, curAvata);
    }

    float frameWaitTick = 0.0f;
    bool vectorWait = false;
    /// <summary>
    /// Same fade as the avatar, but after reaching full opacity the tick is set to -2, holding the
    /// sprite fully visible for about two seconds before fading again; the fade turns back once
    /// alpha drops below 0.05.
    /// </summary>
    void UpdateWaiting()
    {
        frameWaitTick += Time.deltaTime;
        if (frameWaitTick < 0) return;
        if (frameWaitTick < 0.02f) return;

        frameWaitTick = 0.0f;
        if (vectorWait)
        {
            blendWaitVal += 0.04f;
            if (blendWaitVal >= 1.0f)
            {
                blendWaitVal = 1.0f;
                vectorWait = false;
                frameWaitTick = -2.0f;
            }
        }
        else
        {
            blendWaitVal -= 0.04f;
            if (blendWaitVal < 0.05f)
            {
                vectorWait = true;
            }
        }
        mWaiting.color = new Color(1.0f, 1.0f, 1.0f, blendWaitVal);
    }

    float frameTick = 0.0f;
    int aniTEJokboFrame = 0;
    /// <summary>
    /// Counter shared with UpdateAniAllKill and reset by both Enable methods; here it bounces
    /// between 0 and 15.
    /// </summary>
    int eLightFrameCount = 0;
    bool eLightVector = false;
    /// <summary>
    /// Advances every 0.1 s; the sprite suffix changes every second step and cycles 0..3, e.g.
    /// frame 5 gives (5&gt;&gt;1)%4 = 2.
    /// </summary>
    void UpdateAniEJokbo()
    {
        frameTick += Time.deltaTime;
        if (frameTick < 0.1f) return;

        frameTick = 0.0f;

        aniTEJokboFrame++;

        if (eLightVector)
        {
            if (eLightFrameCount > 0)
            {
                eLightFrameCount--;
            } else
            {
                eLightVector = false;
            }
        }
        else
        {
            if (eLightFrameCount < 15)
            {
                eLightFrameCount++;
            } else
            {
                eLightVector = true;
            }
        }

        int aniframe = ((aniTEJokboFrame >> 1) % 4);
        // Drops the last character of the current name and appends the frame digit, so the sprite
        // name set in EnableAniEJokbo must end in a single digit, e.g. "TEJokbo_0_0" becomes
        // "TEJokbo_0_2".
        string baseName = mTEJokboAni.spriteName.Substring(0, mTEJokboAni.spriteName.Length - 1);
        mTEJokboAni.spriteName = baseName + aniframe.ToString();
    }

    float frameAllKillTick = 0.0f;
    int aniAllKillFrame = 0;
    /// <summary>
    /// Blinks the banner: with a step of at least 0.02 s, bit 4 of the frame counter keeps it
    /// visible for frames 0..15 and hidden for 16..31, then repeats.
    /// </summary>
    void UpdateAniAllKill()
    {
        frameAllKillTick += Time.deltaTime;
        if (frameAllKillTick < 0.02f) return;

        frameAllKillTick = 0.0f;
        aniAllKillFrame++;

        if (eLightFrameCount < 39)
        {
            eLightFrameCount++;
        } else
        {
            eLightFrameCount = 0;
        }

        if (((aniAllKillFrame >> 4) & 1) == 0)
        {
            mAllKillAni.enabled = true;
        } else
        {
            mAllKillAni.enabled = false;
        }
    }

    /// <summary>
    /// Tick and frame counters shared by the tie, win and lose animations; EnableTieWinLose turns
    /// all three off before enabling one, so only one uses them at a time.
    /// </summary>
    float frameRTick = 0.0f;
    int aniRFrame = 0;
    /// <summary>
    /// Toggles the tie sprite every 0.4 s: even frames shown, odd frames hidden.
    /// </summary>
    void UpdateAniTie()
    {
        frameRTick += Time.deltaTime;
        if (frameRTick < 0.4f) return;

        frameRTick = 0.0f;
        aniRFrame++;

        if ((aniRFrame & 1) == 0)
        {
            mTie.enabled = true;
        } else
        {
            mTie.enabled = false;
        }
    }
    /// <summary>
    /// Cycles aniRFrame through 0..3 every 0.2 s; the win sprite's visibility is left as
    /// EnableAniWin set it.
    /// </summary>
    void UpdateAniWin()
    {
        frameRTick += Time.deltaTime;
        if (frameRTick < 0.2f) return;

        frameRTick = 0.0f;
        if (aniRFrame < 3)
        {
            aniRFrame++;
        } else
        {
            aniRFrame = 0;
        }
    }
    /// <summary>
    /// Same 0.4 s blink as the tie animation, applied to the lose sprite.
    /// </summary>
    void UpdateAniLose()
    {
        frameRTick += Time.deltaTime;
        if (frameRTick < 0.4f) return;

        frameRTick = 0.0f;
        aniRFrame++;

        if ((aniRFrame & 1) == 0)
        {
            mLose.enabled = true;
        } else
        {
            mLose.enabled = false;
        }
    }

    float[] posGold;
    /// <summary>
    /// money is in hundredths: gold = money/100 and silver = money%100, e.g. 12345 gives 123 gold
    /// and 45 silver. Below 1,000,000 both parts are shown when non-zero; from 1,000,000 up only
    /// gold is shown. An empty sMoney hides the coin marks and leaves the label empty.
    /// </summary>
    public void SetUserInfoMoney(string sMoney, long money)
    {
        mMoney.text = sMoney;
        // sMoney itself is shown only until the branches below overwrite the label with the
        // formatted gold amount.
        if (sMoney.Length > 0)
        {
            float center = 0;

            if (money < 1000000)
            {
                long gold = money / 100;
                long silver = money % 100;
                ulSilverMoney.enabled = true;
                ussilverMark.enabled = true;
                if (gold > 0)
                {
                    mMoney.enabled = true;
                    goldMark.enabled = true;
                    // With silver present the gold label is shifted 30 units left of its anchor,
                    // and the marks are placed from the rendered label widths scaled by 0.6.
                    mMoney.transform.localPosition = new Vector3(posGold[0] - 30, posGold[1], posGold[2]);
                    mMoney.text = gPTBuffer.GetMoneyString(gold);
                    center = mMoney.width * 0.6f / 2;
                    center += goldMark.width / 2;
                    goldMark.transform.localPosition = new Vector3(center - 30, 0f, 0f);
                    center += 14;
                    if (silver > 0)
                    {
                        ulSilverMoney.text = gPTBuffer.GetMoneyString(silver);
                        center += ulSilverMoney.width * 0.6f + goldMark.width;
                        ulSilverMoney.transform.localPosition = new Vector3(mMoney.transform.localPosition.x + center - 30, ulSilverMoney.transform.localPosition.y, ulSilverMoney.transform.localPosition.z);
                        center = goldMark.transform.localPosition.x + ulSilverMoney.width * 0.6f;
                        center += ussilverMark.width + 5.0f;
                        ussilverMark.transform.localPosition = new Vector3(center - 3, 0.0f, 0);
                    } else
                    {
                        ulSilverMoney.enabled = false;
                        ussilverMark.enabled = false;
                    }
                } else
                {
                    // Silver only: the silver label takes the gold label's anchor position and the
                    // gold label and mark are hidden.
                    mMoney.enabled = false;
                    goldMark.enabled = false;
                    ulSilverMoney.transform.localPosition = new Vector3(posGold[0], posGold[1], posGold[2]);
                    ulSilverMoney.text = gPTBuffer.GetMoneyString(silver);
                    center += ulSilverMoney.width * 0.6f / 2;
                    center += ussilverMark.width / 2;
                    ussilverMark.transform.localPosition = new Vector3(center - 3, 0.0f, 0);
                }
            } else
            {
                // Large amounts: the label returns to its anchor and any silver remainder is not
                // shown.
                long gold = money / 100;
                ulSilverMoney.enabled = false;
                ussilverMark.enabled = false;
                mMoney.transform.localPosition = new Vector3(posGold[0], posGold[1], posGold[2]);
                mMoney.enabled = true;
                goldMark.enabled = true;
                mMoney.text = gPTBuffer.GetMoneyString(gold);
                center = mMoney.width * 0.6f / 2;
                center += goldMark.width / 2;
                goldMark.transform.localPosition = new Vector3(center, 0.0f, 0);
            }
        } else
        {
            goldMark.enabled = false;
            ulSilverMoney.enabled = false;
            ussilverMark.enabled = false;
        }
    }

    /// <summary>
    /// Accepts 0..23; only 20..23 show a built-in sprite, "CT1".."CT4", and hide the photo texture.
    /// Lower indices just hide the sprite. The built-in branch also clears checkUpdateAvatar so the
    /// next photo request is accepted.
    /// </summary>
    public void SetAvata(int index)
    {
        if (index < 0 || index > 23) return;

        if (index < 10)
        {
            int mindex = index + 1;
            mAvata.enabled = false;
        } else if (index < 20)
        {
            int mindex = index - 9;
            mAvata.enabled = false;
        } else
        {
            int mindex = index - 19;
            mAvata.spriteName = "CT" + mindex.ToString();
            mAvata.enabled = true;
            mAvataTex.enabled = false;
            checkUpdateAvatar = false;
        }
    }

    /// <summary>
    /// Latch: once a photo download has been requested, later requests are ignored until SetAvata
    /// picks a built-in avatar.
    /// </summary>
    private bool checkUpdateAvatar = false;
    // 아바타 사진 & 프로필
    public void SetPhotoAvatar(string fname, bool isPhoto, int man_woman)
    {
        if (checkUpdateAvatar == true) return;

        checkUpdateAvatar = true;
        AvtDownloader.Instance.setPhotoAvt(fname, mAvataTex, isPhoto, man_woman);
    }
    //직접 아바타 다운로드
    public void SetDirectAvatar(string fname, bool isPhoto, int man_woman)
    {
        if (checkUpdateAvatar == true) return;

        checkUpdateAvatar = true;
        AvtDownloader.Instance.setPhotoAvt(fname, mAvataTex, isPhoto, man_woman);
    }
    public void SetHostMark(bool onOff)
    {
        usHOST.enabled = onOff;
    }

    public bool isAvataExitReserveMark()
    {
        return mExitMark.enabled;
    }

    private Vector3 exitmarkinitpos;
    private Vector3 exitmarkinitscale;
    private Quaternion exitmarkinitrotation;

    /// <summary>
    /// Showing the mark restarts its animation from the transform saved in Awake; hiding it only
    /// disables the sprite.
    /// </summary>
    public void SetAvataExitReserveMark(bool onOff)
    {
        mExitMark.enabled = onOff;
        if (onOff)
        {
            DrarezaGameMain.Instance.AniObjectTypeB(mExitMark.gameObject, exitmarkinitscale, exitmarkinitpos, exitmarkinitrotation);
        }
    }

    public void SetRuleOut(bool onOff)
    {
        mRuleOut.enabled = onOff;
    }

    public void EnableMyTurn(bool onOff)
    {
        mMyTurn.enabled = onOff;
    }

    /// <summary>
    /// spJokbo 0 hides the special hand banner, any other value forwards onOff to EnableSPJokbo.
    /// English uses one sprite; otherwise spJokbo 1, 3, 5 and 13 pick a sprite, and other values
    /// keep the previous name, which still has to end in a digit for UpdateAniEJokbo.
    /// </summary>
    public void EnableAniEJokbo(bool onOff, int spJokbo)
    {
        if (onOff)
        {
            eLightVector = false;
            eLightFrameCount = 0;
        }
        mTEJokboAni.enabled = onOff;

        if (spJokbo == 0) EnableSPJokbo(false, spJokbo);
        else EnableSPJokbo(onOff, spJokbo);

        // Frame is reset on both on and off so the next run starts at suffix 0.
        aniTEJokboFrame = 0;
        if (onOff)
        {
            activeMode |= aniTEJokbo;
        } else
        {
            activeMode &= ~aniTEJokbo;
        }

        if (gPTBuffer.curLanguage == LANGUAGE.ENGLISH)
        {
            mTEJokboAni.spriteName = "TEJokbo0";
            return;
        }

        switch (spJokbo)
        {
            case 1:
                mTEJokboAni.spriteName = "TEJokbo_0_0";
                break;
            case 3:
                mTEJokboAni.spriteName = "TEJokbo_2_0";
                break;
            case 5:
                mTEJokboAni.spriteName = "TEJokbo_4_0";
                break;
            case 13:
                mTEJokboAni.spriteName = "TEJokbo_13_0";
                break;            
        }
    }
    /// <summary>
    /// Resets the shared eLightFrameCount and the blink counter so the banner starts visible.
    /// </summary>
    public void EnableAniAllKill(bool onOff)
    {
        if (onOff)
        {
            eLightFrameCount = 0;
        }
        if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
        {
            mAllKillAni.spriteName = "All_kill2";
        }
        else
        {
            mAllKillAni.spriteName = "All_kill2_en";
        }
        mAllKillAni.MakePixelPerfect();
        mAllKillAni.enabled = onOff;
        aniAllKillFrame = 0;
        if (onOff)
        {
            activeMode |= aniAllKill;
        }
        else
        {
            activeMode &= ~aniAllKill;
        }
    }

    void EnableAniTie(bool onOff)
    {
        mTie.enabled = onOff;
        aniRFrame = 0;
        if (onOff)
        {
            activeMode |= aniTie;
        } else
        {
            activeMode &= ~aniTie;
        }
    }

    void EnableAniWin(bool onOff)
    {
        mWin.enabled = onOff;
        aniRFrame = 0;

        if (onOff)
        {
            activeMode |= aniWin;
            // Animates the hand banner only if it is already shown, so EnableJokbo must be called
            // before a win is displayed.
            EnableAniJokbo();
        } else
        {
            activeMode &= ~aniWin;
        }
    }

    void EnableAniLose(bool onOff)
    {
        mLose.enabled = onOff;
        aniRFrame = 0;
        if (onOff)
        {
            activeMode |= aniLose;
        } else
        {
            activeMode &= ~aniLose;
        }
    }

    /// <summary>
    /// Turns all three results off first because they share frameRTick and aniRFrame. index 0 is
    /// tie, 1 win, 2 lose; other values leave all three off.
    /// </summary>
    public void EnableTieWinLose(bool onOff, int index)
    {
        EnableAniTie(false);
        EnableAniWin(false);
        EnableAniLose(false);

        if (!onOff) return;
        switch (index)
        {
            case 0:
                EnableAniTie(onOff);
                break;
            case 1:
                EnableAniWin(onOff);
                break;
            case 2:
                EnableAniLose(onOff);
                break;
        }
    }

    /// <summary>
    /// While the rule-out marker is shown the banner is forced off. level 0..9 selects
    /// "JB0".."JB9"; an out-of-range level still shows the banner with its previous sprite.
    /// </summary>
    public void EnableJokbo(bool onOff, int level)
    {
        if (mRuleOut.enabled)
        {
            onOff = false;
        }

        if (onOff)
        {
            if (level >= 0 && level <= 9)
            {
                mJokbo.spriteName = "JB" + level.ToString();
            }
            mJokbo.width = 180;
            mJokbo.height = 28;
        }

        mJokbo.enabled = onOff;
    }

    public void EnableAniJokbo()
    {
        if (mJokbo.enabled)
        {
            DrarezaGameMain.Instance.AniObjectTypeA(mJokbo.gameObject, 12, 2.0f, 0.0f, 20.0f, 1.0f, 2.0f);
        }
    }

    /// <summary>
    /// Special hand banner on the same sprite as EnableJokbo, also suppressed by rule-out. level
    /// 1..13 maps to "F_JSP0".."F_JSP12", English always uses "F_Jackpot", and the pop animation
    /// starts at once.
    /// </summary>
    public void EnableSPJokbo(bool onOff, int level)
    {
        if (mRuleOut.enabled)
        {
            onOff = false;
        }

        if (onOff)
        {
            if (level > 0 && level <= 13)
            {
                mJokbo.spriteName = "F_JSP" + (level - 1).ToString();
            }
            if (gPTBuffer.curLanguage == LANGUAGE.ENGLISH)
            {
                mJokbo.spriteName = "F_Jackpot";
            }
            mJokbo.width = 180;
            mJokbo.height = 28;
            DrarezaGameMain.Instance.AniObjectTypeA(mJokbo.gameObject, 12, 2.0f, 0.0f, 20.0f, 1.0f, 2.0f);
        }

        mJokbo.enabled = onOff;
    }

    /// <summary>
    /// Builds a signed text such as "+45S" (score 45) or "-" + gold string + "G" + "45S" (score
    /// -12345, 123 gold and 45 silver), then maps each character to a digit cell. From 10000 gold
    /// up the silver part is dropped. Only the first 15 characters are drawn.
    /// </summary>
    public void EnableScore(bool onOff, long score)
    {
        ResetScore();

        if (!onOff) return;

        long gscore = score;
        float x = scoreX;
        float y = scoreY;
        int scoreIndex = 0;
        // Sign is taken from gscore, the value before this line; the amount is formatted from the
        // absolute value.
        if (score < 0) score = -score;

        string scoreText;
        long gold = score / 100;
        long silver = score % 100;
        bool isGold = false;

        if (gold >= 10000)
        {
            silver = 0;
        }

        if (gold > 0)
        {
            isGold = true;
            scoreText = gPTBuffer.GetMoneyString(gold) + 'G';
            if (silver > 0) scoreText = scoreText + silver.ToString() + 'S';
        } else
        {
            scoreText = silver.ToString() + 'S';
        }

        if (gscore < 0)
        {
            scoreText = '-' + scoreText;
        } else
        {
            scoreText = '+' + scoreText;
        }

        int len = scoreText.Length;
        if (len > 15) len = 15;

        for (int i = 0; i < len; i++)
        {
            // Digits use the "NG" frame set while isGold is true; the 'G' glyph flips it, so
            // silver digits after it use "NB".
            string frame = "NB";
            if (isGold) frame = "NG";

            if (scoreText[i] == '0')
            {
                cScore[scoreIndex].SetFrame(frame, 0);
            } else if (scoreText[i] == '1')
            {
                cScore[scoreIndex].SetFrame(frame, 1);
            } else if (scoreText[i] == '2')
            {
                cScore[scoreIndex].SetFrame(frame, 2);
            } else if (scoreText[i] == '3')
            {
                cScore[scoreIndex].SetFrame(frame, 3);
            } else if (scoreText[i] == '4')
            {
                cScore[scoreIndex].SetFrame(frame, 4);
            } else if (scoreText[i] == '5')
            {
                cScore[scoreIndex].SetFrame(frame, 5);
            } else if (scoreText[i] == '6')
            {
                cScore[scoreIndex].SetFrame(frame, 6);
            } else if (scoreText[i] == '7')
            {
                cScore[scoreIndex].SetFrame(frame, 7);
            } else if (scoreText[i] == '8')
            {
                cScore[scoreIndex].SetFrame(frame, 8);
            } else if (scoreText[i] == '9')
            {
                cScore[scoreIndex].SetFrame(frame, 9);
            } else if (scoreText[i] == ',')
            {
                cScore[scoreIndex].SetFrame(frame, 10);
            } else if (scoreText[i] == '-')
            {
                cScore[scoreIndex].SetFrame("NB", 12);
            } else if (scoreText[i] == '+')
            {
                cScore[scoreIndex].SetFrame("NG", 11);
            } else if (scoreText[i] == 'G')
            {
                cScore[scoreIndex].SetFrame(13);
                isGold = !isGold;
            } else if (scoreText[i] == 'S')
            {
                cScore[scoreIndex].SetFrame(14);
            }

            // A comma steps back 6 and then advances 19, taking 13 units against 30 for every
            // other glyph.
            if (scoreText[i] == ',')
            {
                x -= 6;
                cScore[scoreIndex].SetPosition(x, y, 0f);
                x += 19;
            }
            else
            {
                cScore[scoreIndex].SetPosition(x, y, 0f);
                x += 30.0f;
            }
            cScore[scoreIndex].SetAniScale(15, 4.0f);
            cScore[scoreIndex].SetAniBlend(15, 0.4f, 1.0f);
            cScore[scoreIndex].EnableObject(true);

            // len is capped at 15, so scoreIndex stays below 15 and every drawn cell gets the move
            // animation; each is auto-deleted after 1.2 s plus 0.1 s per position, so they leave
            // one after another.
            if (scoreIndex < 15)
            {
                AniTickMgr.Instance.AddAniObject(cScore[scoreIndex].gameObject, false);
                AniTickMgr.Instance.SetAniMoveSeek(cScore[scoreIndex].gameObject, 10, 0, 20, AniTickMgr.Instance.aniEx_OneTurn);
                AniTickMgr.Instance.EnableActiveTimerMode(cScore[scoreIndex].gameObject, true, AniTickMgr.Instance.aniAutoDel, 1.2f + i * 0.1f);
            }

            scoreIndex++;
        }
    }

    /// <summary>
    /// step 0..2 puts the box at y = 274 - (2-step)*44: 186, 230 or 274; step 2 also moves it to x
    /// -268 and uses the narrower CA3 sprite. Out-of-range steps return without changing the box,
    /// even when turning it off.
    /// </summary>
    public void EnableStepBox(bool onOff, int step)
    {
        if (step < 0 || step > 2) return;

        if (onOff)
        {
            float x = -245f;
            float y = 274;
            if (step == 2)
            {
                x = -268f;
            }
            y -= (2 - step) * 44;
            mStepBox.transform.localPosition = new Vector3(x, y, -1);

            if (step == 2)
            {
                mStepBox.spriteName = "CA3";
                mStepBox.width = 130;
                mStepBox.height = 56;
            } else
            {
                mStepBox.spriteName = "CA2";
                mStepBox.width = 175;
                mStepBox.height = 56;
            }
        }

        mStepBox.enabled = onOff;
    }

    public void EnableInviteButton(bool onOff)
    {
        mInvite.gameObject.SetActive(onOff);
    }

    /// <summary>
    /// Shares mWaiting and the actionWaiting bit with EnableDisconnect, so turning either off stops
    /// the fade for both.
    /// </summary>
    public void EnableWaiting(bool onOff)
    {
        if (onOff)
        {
            activeMode |= actionWaiting;
            // Restarts the fade fully visible and fading out.
            frameWaitTick = 0.0f;
            blendWaitVal = 1.0f;
            vectorWait = false;

            if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
            {
                mWaiting.spriteName = "waiting";
            } else
            {
                mWaiting.spriteName = "waiting_en";
            }
            mWaiting.MakePixelPerfect();
            mWaiting.transform.localPosition = new Vector3(-246f, 206.0f, 0.0f);

        } else
        {
            activeMode &= ~actionWaiting;
        }

        mWaiting.enabled = onOff;
    }

    /// <summary>
    /// Reuses the waiting sprite and fade with the disconnect image at a different position, and on
    /// show also resets the avatar to CT4 and clears the name, level and money.
    /// </summary>
    public void EnableDisconnect(bool onOff)
    {
        if (onOff)
        {
            activeMode |= actionWaiting;
            frameWaitTick = 0.0f;
            blendWaitVal = 1.0f;
            vectorWait = false;

            mWaiting.spriteName = "K_DISCONNECT";
            mWaiting.MakePixelPerfect();
            mWaiting.transform.localPosition = new Vector3(-396f, 206.0f, 0.0f);
            SetAvata(23);
            mID.text = String.Empty;
            mLevel.text = String.Empty;
            mMoney.text = String.Empty;
            goldMark.enabled = false;
        } else
        {
            activeMode &= ~actionWaiting;
        }

        mWaiting.enabled = onOff;
        // The auto indicator follows the disconnect state.
        EnableAuto(onOff);
    }

    /// <summary>
    /// Starts or stops the animation component on the auto sprite together with its visibility.
    /// </summary>
    public void EnableAuto(bool bOnOff)
    {
        if (bOnOff)
        {
            mAuto.animation.Play();
        } else
        {
            mAuto.animation.Stop();
        }
        mAuto.enabled = bOnOff;
    }
}
