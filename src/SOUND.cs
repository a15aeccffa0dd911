/*
 * Plays game sounds through four AudioSource channels added to one GameObject, reached through the
 * static Instance set in Awake. Clips live in a static table indexed by SOUNDIDX and are loaded
 * from Resources in two groups on first use. play loads the basic group for indices up to W_V_M1
 * and the game group for later ones. For voice indices from MW_R_W1 on, play shifts the index by
 * the voice set chosen with SetMWInx and may add a random variant offset. Requests with a delay go
 * into a locked booking list that Update drains about every tenth of a second, and two plain
 * classes at the end hold room and game state fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SOUND : MonoBehaviour
{
    /// <summary>
    /// Number of channels. The per-channel mute, volume and stop methods ignore ch outside 0 to
    /// chMax - 1, while play and delayplay index chSound directly, so their callers must pass a
    /// channel in that range.
    /// </summary>
    private const int chMax = 4;
    private AudioSource[] chSound; //channel

    /// <summary>
    /// Global mute and volume (_fvolume below) that InitializeChannel copies into each new channel;
    /// the per-channel setters leave these fields unchanged.
    /// </summary>
    private bool _bmute = false;

    /// <summary>
    /// Pending delayed plays, added by play, drained by Update and emptied by the all-channel stop;
    /// every access locks the list itself.
    /// </summary>
    private List<stBOOKING> lbookingList;
    /// <summary>
    /// Seconds gathered since Update last processed the list; Update only works on the list once
    /// this reaches 0.1.
    /// </summary>
    private float bookingTick = 0.0f;

    /// <summary>
    /// Set in Awake, so it is null until the first SOUND awakes, and a later instance replaces an
    /// earlier one.
    /// </summary>
    public static SOUND Instance = null;
    /// <summary>
    /// Creates the booking list and the channels; Start applies the saved volume afterwards, once
    /// the channels exist.
    /// </summary>
    void Awake()
    {
        SOUND.Instance = this;

        lbookingList = new List<stBOOKING>();

        CreateChannle();
    }

    /// <summary>
    /// Adds chMax AudioSource components to this GameObject, one per channel; a channel number is
    /// an index into chSound.
    /// </summary>
    void CreateChannle()
    {
        chSound = new AudioSource[chMax];
        for (int i = 0; i < chMax; i++)
        {
            chSound[i] = gameObject.AddComponent<AudioSource>();
            InitializeChannel(i);
        }
    }
    void InitializeChannel(int ch)
    {
        chSound[ch].loop = false;
        chSound[ch].minDistance = 1.0f;
        chSound[ch].maxDistance = 500.0f;
        // panLevel 1 makes the channel fully 3D, so the distance range set above governs how it
        // fades.
        chSound[ch].panLevel = 1.0f;
        chSound[ch].pitch = 1.0f;
        // New channels take the current global volume and mute.
        chSound[ch].volume = _fvolume;

        chSound[ch].mute = _bmute;
        chSound[ch].playOnAwake = false;
    }

    void Start()
    {
        volume(Config.getInt(CONFIGIDX.OPTION_VOLUME) / 1000f);
    }


    /// <summary>
    /// Each check reduces every booking's delay by the whole elapsed bookingTick, plays those at or
    /// below zero through delayplay and removes them. Example: a 0.25 s booking checked after 0.11,
    /// 0.10 and 0.12 s falls to 0.14, then 0.04, then -0.08, and plays on the third check.
    /// </summary>
    void Update()
    {
        bookingTick += Time.deltaTime;
        if (bookingTick < 0.1f)
            return;

        // Holding the lock through both passes keeps play and stop from changing the list while it
        // is scanned.
        lock (lbookingList)
        {
            if (lbookingList.Count == 0)
            {
                bookingTick = 0f;
                return;
            }

            for (int i = 0; i < lbookingList.Count; i++)
            {
                stBOOKING SB = lbookingList[i];
                SB.m_delay -= bookingTick;
                if (SB.m_delay <= 0f)
                {
                    // delayplay stops the channel first, so when two due entries share a channel,
                    // the later one in list order is the one left playing.
                    delayplay(SB.m_ch, SB.m_idx, 0, SB.m_loop);
                }
            }

            // Drops entries that are null or due; after each removal i is set to -1 so the scan
            // restarts from index 0, since Remove shifts the later entries down.
            for (int i = 0; i < lbookingList.Count; i++)
            {
                stBOOKING SB = lbookingList[i];
                if (SB == null || (SB != null && SB.m_delay <= 0))
                {
                    lbookingList.Remove(SB);
                    i = -1;
                }
            }
        }

        // Reset after every check, also when nothing is booked, so a delay counts from about the
        // time it was booked.
        bookingTick = 0f;
    }

    /// <summary>
    /// Applies the global mute to every channel, replacing any per-channel mute set through the
    /// other overload.
    /// </summary>
    public void mute(bool bmute)
    {
        _bmute = bmute;
        for (int i = 0; i < chMax; i++)
        {
            chSound[i].mute = _bmute;
        }
    }
    /// <summary>
    /// Mutes one channel only; _bmute is untouched, so the next global mute call replaces this
    /// setting.
    /// </summary>
    public void mute(int ch, bool bmute)
    {
        if (ch < 0 || ch >= chMax) return;

        chSound[ch].mute = bmute;
    }

    /// <summary>
    /// The field initializer gives 1.0 before Awake runs, so channels created there start at full
    /// volume until Start applies the saved option.
    /// </summary>
    float _fvolume = 1.0f;
    public void volume(float fvolume)
    {
        // Start calls this once with the saved option, where the stored value is divided by 1000
        // to give the 0 to 1 range.
        _fvolume = fvolume;

        for (int i = 0; i < chMax; i++)
        {
            chSound[i].volume = _fvolume;
        }
    }
    /// <summary>
    /// Per-channel volume isn't stored, so a later global volume call resets this channel as well.
    /// </summary>
    public void volume(int ch, float fvolume)
    {
        if (ch < 0 || ch >= chMax) return;

        chSound[ch].volume = fvolume;
    }

    /// <summary>
    /// Stops every channel and drops all pending bookings, so nothing booked earlier starts
    /// afterwards.
    /// </summary>
    public void stop()
    {
        for (int i = 0; i < chMax; i++)
        {
            chSound[i].Stop();
        }

        lock (lbookingList)
        {
            lbookingList.Clear();
        }
    }
    /// <summary>
    /// Stops one channel but keeps the booking list, so a sound booked for this channel can still
    /// start when its delay runs out.
    /// </summary>
    public void stop(int ch)
    {
        if (ch < 0 || ch >= chMax) return;

        chSound[ch].Stop();
    }

    /// <summary>
    /// Returns how many variants play may choose from for this idx, or 1 when it has none; play
    /// adds a random offset below this count. Example: VS_M1_START1 gives 4, so the played slot is
    /// the shifted index or one of the three after it.
    /// </summary>
    private int GetRandomKinds(SOUNDIDX idx)
    {
        if (idx == SOUNDIDX.VS_M1_START1) return 4;
        if (idx == SOUNDIDX.VS_M1_SPECIAL_FINISH1) return 3;
        if (idx == SOUNDIDX.VS_M1_11TOP1) return 2;
        if (idx == SOUNDIDX.VS_M1_12TOP1) return 2;
        if (idx == SOUNDIDX.VS_M1_13TOP1) return 2;
        if (idx == SOUNDIDX.VS_M1_14TOP1) return 2;
        if (idx == SOUNDIDX.VS_M1_SP_ST_FL1) return 2;
        if (idx == SOUNDIDX.VS_M1_11TOP_WIN1) return 2;
        if (idx == SOUNDIDX.VS_M1_12TOP_WIN1) return 2;
        if (idx == SOUNDIDX.VS_M1_13TOP_WIN1) return 2;
        if (idx == SOUNDIDX.VS_M1_14TOP_WIN1) return 2;
        if (idx == SOUNDIDX.VS_M1_WIN1) return 2;
        if (idx == SOUNDIDX.VS_M1_LOSE1) return 2;
        return 1;
    }

    /// <summary>
    /// Chooses the voice set that play uses for indices from MW_R_W1 on. The value stays until set
    /// again and isn't range-checked here; play returns false when it pushes the index past
    /// SOUNDIDX.MAX.
    /// </summary>
    public void SetMWInx(int inx)
    {
        MWInx = inx;
    }
    private int MWInx = 0;

    /// <summary>
    /// Starts a clip at once on channel ch, and its delay argument isn't read. Update calls it for
    /// due bookings, whose m_idx already holds the shifted index and whose clip play already
    /// loaded, so no shift or load happens here.
    /// </summary>
    public bool delayplay(int ch, SOUNDIDX idx, float delay, bool loop)
    {
        // Stop also ends one-shots started on this channel, so a new sound cuts off whatever the
        // channel was playing.
        if (chSound[ch].isPlaying) chSound[ch].Stop();

        // A looped request assigns the clip and calls Play, which plays the channel's own clip;
        // others use PlayOneShot, which leaves the clip field as it was.
        if (loop)
        {
            chSound[ch].clip = _clip[(int)idx];
            chSound[ch].Play();
        }
        else
        {
            chSound[ch].PlayOneShot(_clip[(int)idx]);
        }
        return true;

    }

    /// <summary>
    /// Checks idx against the enum range, loads the group idx belongs to, maps voice indices to the
    /// chosen set and variant, then books the sound for Update or plays it now. Returns false for
    /// an out-of-range or empty slot, and true once the sound is played or booked.
    /// </summary>
    public bool play(int ch, SOUNDIDX idx, float delay, bool loop)
    {
        if (idx < 0 || idx >= SOUNDIDX.MAX) return false;

        // Indices up to W_V_M1 need only the basic group; later ones need the game group, whose
        // loader also loads the basic group.
        if (idx <= SOUNDIDX.W_V_M1)
        {
            if (false == isClipLoaded_Basic)
                BasicLoad();
        }
        else
        {
            if (false == isClipLoaded_Game)
                GameLoad();
        }

        int setSpan = 0;
        int inx = (int)idx;
        if (idx >= SOUNDIDX.MW_R_W1)
        {
            // Each voice set spans 67 consecutive indices from MW_R_W1, so set n starts at MW_R_W1
            // + n * 67. With MWInx = 1 and idx = MW_R_W1 the slot is MW_R_W1 + 67; the enum
            // layout of each set must keep that stride.
            setSpan = 66 + 1;
            inx += MWInx * setSpan;

            // The variant count is looked up with the unshifted idx, so every voice set gets the
            // same count. With MWInx 1 and a count of 2, the slot is idx + 67 or idx + 68.
            int cnt = GetRandomKinds(idx);
            if (cnt > 1)
            {
                // The integer overload of Random.Range excludes its upper bound, so the offset n
                // is any of 0 to cnt - 1.
                int n = UnityEngine.Random.Range(0, cnt);
                inx += n;
            }
        }

        // The shifted index can pass the end of the clip table when MWInx or the variant offset
        // is too large; such requests return false instead of indexing out of range.
        if (inx >= (int)SOUNDIDX.MAX)
            return false;

        // A slot the loaders never filled, or whose resource wasn't found, stays null; play then
        // returns false and books nothing.
        if (_clip[inx] == null)
            return false;

        // Delays of 0.001 s or less count as none and play at once. Longer ones are booked with
        // the final shifted index, so a later SetMWInx call doesn't change a booked sound. Because
        // Update checks only about every 0.1 s, the heard delay can run a little longer than
        // requested.
        if (delay > 0.001f)
        {
            stBOOKING SB = new stBOOKING();
            SB.m_ch = ch;
            SB.m_delay = delay;
            SB.m_idx = (SOUNDIDX)inx;
            SB.m_loop = loop;
            lock (lbookingList)
            {
                lbookingList.Add(SB);
            }
            return true;
        }

        // From here the steps match delayplay, using the shifted inx.
        if (chSound[ch].isPlaying) chSound[ch].Stop();

        if (loop)
        {
            chSound[ch].clip = _clip[inx];
            chSound[ch].Play();
        }
        else
        {
            chSound[ch].PlayOneShot(_clip[inx]);
        }
        return true;
    }

    /// <summary>
    /// Looped requests go to channel 2 and one-shots to channel 0, so a one-shot sent through these
    /// overloads never cuts off a loop started through them.
    /// </summary>
    public bool play(SOUNDIDX idx, float delay, bool loop)
    {
        if (loop)
            return play(2, idx, delay, loop);

        return play(0, idx, delay, loop);
    }
    public bool play(SOUNDIDX idx, bool loop)
    {
        if (loop)
            return play(2, idx, 0, loop);

        return play(0, idx, 0, loop);
    }
    /// <summary>
    /// Passes zero delay, so the sound plays at once on channel ch.
    /// </summary>
    public bool play(int ch, SOUNDIDX idx, bool loop)
    {
        if (loop)
            return play(ch, idx, 0, loop);

        return play(ch, idx, 0, loop);
    }

    /// <summary>
    /// Uses channel 1, which the default-channel overloads never touch, so their calls don't stop a
    /// sound started here.
    /// </summary>
    public bool playGround(SOUNDIDX idx, bool loop)
    {
        return play(1, idx, 0, loop);
    }

    /// <summary>
    /// Static, so the clip table and load flags are shared by every SOUND and stay filled after the
    /// component that loaded them is destroyed.
    /// </summary>
    static bool isClipLoaded_Basic = false;
    static bool isClipLoaded_Game = false;
    static AudioClip[] _clip = null;
    void BasicLoad()
    {
        // The flag is set before loading, so repeated calls, including the one from GameLoad,
        // return at once and never replace the filled array.
        if (isClipLoaded_Basic) return;
        isClipLoaded_Basic = true;

        // The game load only fills slots in this array, so GameLoad runs BasicLoad first.
        _clip = new AudioClip[(int)SOUNDIDX.MAX];


        // A path Resources.Load can't find leaves the slot null, and play reports that by
        // returning false.
        _clip[(int)SOUNDIDX.CLICK01] = (AudioClip)Resources.Load("Sound/e_card");
        _clip[(int)SOUNDIDX.CLICK02] = (AudioClip)Resources.Load("Sound/e_card_low");
        _clip[(int)SOUNDIDX.CLICK03] = (AudioClip)Resources.Load("Sound/e_sort");

        _clip[(int)SOUNDIDX.GAMEIN] = (AudioClip)Resources.Load("Sound/e_In");
        _clip[(int)SOUNDIDX.LOBBY] = (AudioClip)Resources.Load("Sound/e_Lobby");
        _clip[(int)SOUNDIDX.START] = (AudioClip)Resources.Load("Sound/e_Start");
        _clip[(int)SOUNDIDX.CARDSHUFFLE] = (AudioClip)Resources.Load("Sound/e_CardShuffle");
        _clip[(int)SOUNDIDX.TIMER] = (AudioClip)Resources.Load("Sound/e_timer");
        _clip[(int)SOUNDIDX.POPUP] = (AudioClip)Resources.Load("Sound/e_Popup2");
        _clip[(int)SOUNDIDX.COLUMBUS_JACKPOT] = (AudioClip)Resources.Load("Sound/e_Jackpot");
        _clip[(int)SOUNDIDX.COLUMBUS_JOKBO] = (AudioClip)Resources.Load("Sound/e_Jockbo");
        _clip[(int)SOUNDIDX.GOLD_OUT] = (AudioClip)Resources.Load("Sound/e_OutVol");
        _clip[(int)SOUNDIDX.GOLD_IN] = (AudioClip)Resources.Load("Sound/e_OutCan");
        _clip[(int)SOUNDIDX.ScreenShot] = (AudioClip)Resources.Load("Sound/e_ScreenShot");
        _clip[(int)SOUNDIDX.ARROW] = (AudioClip)Resources.Load("Sound/e_click");
        _clip[(int)SOUNDIDX.SET] = (AudioClip)Resources.Load("Sound/e_set");
        _clip[(int)SOUNDIDX.WIN] = (AudioClip)Resources.Load("Sound/e_win");
        _clip[(int)SOUNDIDX.LOSE] = (AudioClip)Resources.Load("Sound/e_lose");
        _clip[(int)SOUNDIDX.RESULT] = (AudioClip)Resources.Load("Sound/e_result");
        _clip[(int)SOUNDIDX.WINNER_SELECT] = (AudioClip)Resources.Load("Sound/e_Result_Turn");
        _clip[(int)SOUNDIDX.BONUS_ALL_KILL] = (AudioClip)Resources.Load("Sound/BX_allkill");
        _clip[(int)SOUNDIDX.BONUS_MALBIN] = (AudioClip)Resources.Load("Sound/BX_maubin");
        _clip[(int)SOUNDIDX.ENTERCHAT] = (AudioClip)Resources.Load("Sound/e_chat");
        _clip[(int)SOUNDIDX.GAMEMISS] = (AudioClip)Resources.Load("Sound/e_dis");
        _clip[(int)SOUNDIDX.RANKING] = (AudioClip)Resources.Load("Sound/rankingchange");
        _clip[(int)SOUNDIDX.GOLD_RECEIVE] = (AudioClip)Resources.Load("Sound/receive_gold");



        // Last entries of the basic group; play treats every index up to W_V_M1 as basic.
        _clip[(int)SOUNDIDX.M_V_M1] = (AudioClip)Resources.Load("Sound/M_Ready");
        _clip[(int)SOUNDIDX.W_V_M1] = (AudioClip)Resources.Load("Sound/W_Ready");
    }

    /// <summary>
    /// Fills only the slots named below. A slot reached through another MWInx value or a variant
    /// offset that isn't listed stays null.
    /// </summary>
    void GameLoad()
    {
        if (isClipLoaded_Game) return;
        isClipLoaded_Game = true;
        BasicLoad();

        _clip[(int)SOUNDIDX.MW_R_W1] = (AudioClip)Resources.Load("Sound/M_1_1");
        _clip[(int)SOUNDIDX.MW_R_W3B] = (AudioClip)Resources.Load("Sound/M_1_3b");
        // Some pairs of indices load one path, so either index of such a pair plays the same
        // sound.
        _clip[(int)SOUNDIDX.MW_R_L3B] = (AudioClip)Resources.Load("Sound/M_1_3b");
        _clip[(int)SOUNDIDX.MW_R_W3D] = (AudioClip)Resources.Load("Sound/M_1_3d");
        _clip[(int)SOUNDIDX.MW_R_L3D] = (AudioClip)Resources.Load("Sound/M_1_3d");
        _clip[(int)SOUNDIDX.MW_R_W10A] = (AudioClip)Resources.Load("Sound/M_1_10a");
        _clip[(int)SOUNDIDX.MW_R_W10B] = (AudioClip)Resources.Load("Sound/M_1_10b");
        _clip[(int)SOUNDIDX.MW_R_W10C] = (AudioClip)Resources.Load("Sound/M_1_10c");
        _clip[(int)SOUNDIDX.MW_R_W12] = (AudioClip)Resources.Load("Sound/M_1_12");
        _clip[(int)SOUNDIDX.MW_R_W14] = (AudioClip)Resources.Load("Sound/M_1_14");
        _clip[(int)SOUNDIDX.MW_R_W16] = (AudioClip)Resources.Load("Sound/M_1_16");
        _clip[(int)SOUNDIDX.MW_R_W18] = (AudioClip)Resources.Load("Sound/M_1_18");
        _clip[(int)SOUNDIDX.MW_R_W20A] = (AudioClip)Resources.Load("Sound/M_1_20a");
        _clip[(int)SOUNDIDX.MW_R_W20B] = (AudioClip)Resources.Load("Sound/M_1_20b");
        _clip[(int)SOUNDIDX.MW_R_W22A] = (AudioClip)Resources.Load("Sound/M_1_22a");
        _clip[(int)SOUNDIDX.MW_R_W22B] = (AudioClip)Resources.Load("Sound/M_1_22b");
        _clip[(int)SOUNDIDX.MW_R_W24A] = (AudioClip)Resources.Load("Sound/M_1_24a");
        _clip[(int)SOUNDIDX.MW_R_W24B] = (AudioClip)Resources.Load("Sound/M_1_24b");
        _clip[(int)SOUNDIDX.MW_R_W26A] = (AudioClip)Resources.Load("Sound/M_1_26a");
        _clip[(int)SOUNDIDX.MW_R_W26B] = (AudioClip)Resources.Load("Sound/M_1_26b");
        _clip[(int)SOUNDIDX.MW_R_W28] = (AudioClip)Resources.Load("Sound/M_1_28");
        _clip[(int)SOUNDIDX.MW_R_W30] = (AudioClip)Resources.Load("Sound/M_1_30");
        _clip[(int)SOUNDIDX.MW_R_W32] = (AudioClip)Resources.Load("Sound/M_1_32");
        _clip[(int)SOUNDIDX.MW_R_W36] = (AudioClip)Resources.Load("Sound/M_1_36");
        _clip[(int)SOUNDIDX.MW_R_W38] = (AudioClip)Resources.Load("Sound/M_1_38");
        _clip[(int)SOUNDIDX.MW_R_W40] = (AudioClip)Resources.Load("Sound/M_1_40");
        _clip[(int)SOUNDIDX.MW_R_W44] = (AudioClip)Resources.Load("Sound/M_1_44");
        _clip[(int)SOUNDIDX.MW_R_WFLUSH] = (AudioClip)Resources.Load("Sound/S_FLUSH_M");
        _clip[(int)SOUNDIDX.MW_R_W50] = (AudioClip)Resources.Load("Sound/M_1_50");
        _clip[(int)SOUNDIDX.MW_R_W59] = (AudioClip)Resources.Load("Sound/M_1_59");
        _clip[(int)SOUNDIDX.MW_R_W34] = (AudioClip)Resources.Load("Sound/M_1_34");
        _clip[(int)SOUNDIDX.MW_R_W42] = (AudioClip)Resources.Load("Sound/M_1_42");
        _clip[(int)SOUNDIDX.MW_R_W46] = (AudioClip)Resources.Load("Sound/M_1_46");
        _clip[(int)SOUNDIDX.MW_R_W48] = (AudioClip)Resources.Load("Sound/M_1_48");
        _clip[(int)SOUNDIDX.MW_R_W52] = (AudioClip)Resources.Load("Sound/M_1_52");
        _clip[(int)SOUNDIDX.MW_R_W58] = (AudioClip)Resources.Load("Sound/M_1_58");
        _clip[(int)SOUNDIDX.MW_R_W57] = (AudioClip)Resources.Load("Sound/M_1_57");
        _clip[(int)SOUNDIDX.MW_R_W56] = (AudioClip)Resources.Load("Sound/M_1_56");
        _clip[(int)SOUNDIDX.MW_R_W55A] = (AudioClip)Resources.Load("Sound/M_1_55a");
        _clip[(int)SOUNDIDX.MW_R_W55B] = (AudioClip)Resources.Load("Sound/M_1_55b");

        // File numbers here differ from the numbers in the index names (MW_R_L1 loads M_1_13), so
        // these lines are the only record of which file each index plays.
        _clip[(int)SOUNDIDX.MW_R_L1] = (AudioClip)Resources.Load("Sound/M_1_13");
        _clip[(int)SOUNDIDX.MW_R_L3] = (AudioClip)Resources.Load("Sound/M_1_15");
        _clip[(int)SOUNDIDX.MW_R_L9] = (AudioClip)Resources.Load("Sound/M_1_17");
        _clip[(int)SOUNDIDX.MW_R_L11] = (AudioClip)Resources.Load("Sound/M_1_19");
        _clip[(int)SOUNDIDX.MW_R_L13A] = (AudioClip)Resources.Load("Sound/M_1_21a");
        _clip[(int)SOUNDIDX.MW_R_L13B] = (AudioClip)Resources.Load("Sound/M_1_21b");
        _clip[(int)SOUNDIDX.MW_R_L15A] = (AudioClip)Resources.Load("Sound/M_1_23a");
        _clip[(int)SOUNDIDX.MW_R_L15B] = (AudioClip)Resources.Load("Sound/M_1_23b");
        _clip[(int)SOUNDIDX.MW_R_L17A] = (AudioClip)Resources.Load("Sound/M_1_25a");
        _clip[(int)SOUNDIDX.MW_R_L17B] = (AudioClip)Resources.Load("Sound/M_1_25b");
        _clip[(int)SOUNDIDX.MW_R_L19A] = (AudioClip)Resources.Load("Sound/M_1_27a");
        _clip[(int)SOUNDIDX.MW_R_L19B] = (AudioClip)Resources.Load("Sound/M_1_27b");
        _clip[(int)SOUNDIDX.MW_R_L21] = (AudioClip)Resources.Load("Sound/M_1_29");
        _clip[(int)SOUNDIDX.MW_R_L23] = (AudioClip)Resources.Load("Sound/M_1_31");
        _clip[(int)SOUNDIDX.MW_R_L25] = (AudioClip)Resources.Load("Sound/M_1_33");
        _clip[(int)SOUNDIDX.MW_R_L29] = (AudioClip)Resources.Load("Sound/M_1_37");
        _clip[(int)SOUNDIDX.MW_R_L31] = (AudioClip)Resources.Load("Sound/M_1_39");
        _clip[(int)SOUNDIDX.MW_R_L33] = (AudioClip)Resources.Load("Sound/M_1_41");
        _clip[(int)SOUNDIDX.MW_R_L37] = (AudioClip)Resources.Load("Sound/M_1_45");
        _clip[(int)SOUNDIDX.MW_R_L43] = (AudioClip)Resources.Load("Sound/M_1_51");
        _clip[(int)SOUNDIDX.MW_R_L49] = (AudioClip)Resources.Load("Sound/M_1_60");
        _clip[(int)SOUNDIDX.MW_R_LFLUSH] = (AudioClip)Resources.Load("Sound/M_Draw");
        _clip[(int)SOUNDIDX.MW_R_L45a] = (AudioClip)Resources.Load("Sound/M_1_9e");
        _clip[(int)SOUNDIDX.MW_R_L45b] = (AudioClip)Resources.Load("Sound/M_1_9e");
        _clip[(int)SOUNDIDX.MW_R_L55a] = (AudioClip)Resources.Load("Sound/M_1_11a");
        _clip[(int)SOUNDIDX.MW_R_L55b] = (AudioClip)Resources.Load("Sound/M_1_11a");



        // Follows the same file numbering as the list above, with W_ files in place of M_ files.
        _clip[(int)SOUNDIDX.MW_L_W1] = (AudioClip)Resources.Load("Sound/W_1_1");
        _clip[(int)SOUNDIDX.MW_L_W3B] = (AudioClip)Resources.Load("Sound/W_1_3b");
        _clip[(int)SOUNDIDX.MW_L_L3B] = (AudioClip)Resources.Load("Sound/W_1_3b");
        _clip[(int)SOUNDIDX.MW_L_W3D] = (AudioClip)Resources.Load("Sound/W_1_3d");
        _clip[(int)SOUNDIDX.MW_L_L3D] = (AudioClip)Resources.Load("Sound/W_1_3d");
        _clip[(int)SOUNDIDX.MW_L_W10A] = (AudioClip)Resources.Load("Sound/W_1_10a");
        _clip[(int)SOUNDIDX.MW_L_W10B] = (AudioClip)Resources.Load("Sound/W_1_10b");
        _clip[(int)SOUNDIDX.MW_L_W10C] = (AudioClip)Resources.Load("Sound/W_1_10c");
        _clip[(int)SOUNDIDX.MW_L_W12] = (AudioClip)Resources.Load("Sound/W_1_12");
        _clip[(int)SOUNDIDX.MW_L_W14] = (AudioClip)Resources.Load("Sound/W_1_14");
        _clip[(int)SOUNDIDX.MW_L_W16] = (AudioClip)Resources.Load("Sound/W_1_16");
        _clip[(int)SOUNDIDX.MW_L_W18] = (AudioClip)Resources.Load("Sound/W_1_18");
        _clip[(int)SOUNDIDX.MW_L_W20A] = (AudioClip)Resources.Load("Sound/W_1_20a");
        _clip[(int)SOUNDIDX.MW_L_W20B] = (AudioClip)Resources.Load("Sound/W_1_20b");
        _clip[(int)SOUNDIDX.MW_L_W22A] = (AudioClip)Resources.Load("Sound/W_1_22a");
        _clip[(int)SOUNDIDX.MW_L_W22B] = (AudioClip)Resources.Load("Sound/W_1_22b");
        _clip[(int)SOUNDIDX.MW_L_W24A] = (AudioClip)Resources.Load("Sound/W_1_24a");
        _clip[(int)SOUNDIDX.MW_L_W24B] = (AudioClip)Resources.Load("Sound/W_1_24b");
        _clip[(int)SOUNDIDX.MW_L_W26A] = (AudioClip)Resources.Load("Sound/W_1_26a");
        _clip[(int)SOUNDIDX.MW_L_W26B] = (AudioClip)Resources.Load("Sound/W_1_26b");
        _clip[(int)SOUNDIDX.MW_L_W28] = (AudioClip)Resources.Load("Sound/W_1_28");
        _clip[(int)SOUNDIDX.MW_L_W30] = (AudioClip)Resources.Load("Sound/W_1_30");
        _clip[(int)SOUNDIDX.MW_L_W32] = (AudioClip)Resources.Load("Sound/W_1_32");
        _clip[(int)SOUNDIDX.MW_L_W36] = (AudioClip)Resources.Load("Sound/W_1_36");
        _clip[(int)SOUNDIDX.MW_L_W38] = (AudioClip)Resources.Load("Sound/W_1_38");
        _clip[(int)SOUNDIDX.MW_L_W40] = (AudioClip)Resources.Load("Sound/W_1_40");
        _clip[(int)SOUNDIDX.MW_L_W44] = (AudioClip)Resources.Load("Sound/W_1_44");
        _clip[(int)SOUNDIDX.MW_L_WFLUSH] = (AudioClip)Resources.Load("Sound/S_FLUSH_W");
        _clip[(int)SOUNDIDX.MW_L_W50] = (AudioClip)Resources.Load("Sound/W_1_50");
        _clip[(int)SOUNDIDX.MW_L_W59] = (AudioClip)Resources.Load("Sound/W_1_59");
        _clip[(int)SOUNDIDX.MW_L_W34] = (AudioClip)Resources.Load("Sound/W_1_34");
        _clip[(int)SOUNDIDX.MW_L_W42] = (AudioClip)Resources.Load("Sound/W_1_42");
        _clip[(int)SOUNDIDX.MW_L_W46] = (AudioClip)Resources.Load("Sound/W_1_46");
        _clip[(int)SOUNDIDX.MW_L_W48] = (AudioClip)Resources.Load("Sound/W_1_48");
        _clip[(int)SOUNDIDX.MW_L_W52] = (AudioClip)Resources.Load("Sound/W_1_52");
        _clip[(int)SOUNDIDX.MW_L_W58] = (AudioClip)Resources.Load("Sound/W_1_58");
        _clip[(int)SOUNDIDX.MW_L_W57] = (AudioClip)Resources.Load("Sound/W_1_57");
        _clip[(int)SOUNDIDX.MW_L_W56] = (AudioClip)Resources.Load("Sound/W_1_56");
        _clip[(int)SOUNDIDX.MW_L_W55A] = (AudioClip)Resources.Load("Sound/W_1_55a");
        _clip[(int)SOUNDIDX.MW_L_W55B] = (AudioClip)Resources.Load("Sound/W_1_55b");

        _clip[(int)SOUNDIDX.MW_L_L1] = (AudioClip)Resources.Load("Sound/W_1_13");
        _clip[(int)SOUNDIDX.MW_L_L3] = (AudioClip)Resources.Load("Sound/W_1_15");
        _clip[(int)SOUNDIDX.MW_L_L9B] = (AudioClip)Resources.Load("Sound/W_1_17");
        _clip[(int)SOUNDIDX.MW_L_L11A] = (AudioClip)Resources.Load("Sound/W_1_19");
        _clip[(int)SOUNDIDX.MW_L_L13A] = (AudioClip)Resources.Load("Sound/W_1_21a");
        _clip[(int)SOUNDIDX.MW_L_L13B] = (AudioClip)Resources.Load("Sound/W_1_21b");
        _clip[(int)SOUNDIDX.MW_L_L15A] = (AudioClip)Resources.Load("Sound/W_1_23a");
        _clip[(int)SOUNDIDX.MW_L_L15B] = (AudioClip)Resources.Load("Sound/W_1_23b");
        _clip[(int)SOUNDIDX.MW_L_L17A] = (AudioClip)Resources.Load("Sound/W_1_25a");
        _clip[(int)SOUNDIDX.MW_L_L17B] = (AudioClip)Resources.Load("Sound/W_1_25b");
        _clip[(int)SOUNDIDX.MW_L_L19A] = (AudioClip)Resources.Load("Sound/W_1_27a");
        _clip[(int)SOUNDIDX.MW_L_L19B] = (AudioClip)Resources.Load("Sound/W_1_27b");
        _clip[(int)SOUNDIDX.MW_L_L21] = (AudioClip)Resources.Load("Sound/W_1_29");
        _clip[(int)SOUNDIDX.MW_L_L23] = (AudioClip)Resources.Load("Sound/W_1_31");
        _clip[(int)SOUNDIDX.MW_L_L25] = (AudioClip)Resources.Load("Sound/W_1_33");
        _clip[(int)SOUNDIDX.MW_L_L29] = (AudioClip)Resources.Load("Sound/W_1_37");
        _clip[(int)SOUNDIDX.MW_L_L31] = (AudioClip)Resources.Load("Sound/W_1_39");
        _clip[(int)SOUNDIDX.MW_L_L33] = (AudioClip)Resources.Load("Sound/W_1_41");
        _clip[(int)SOUNDIDX.MW_L_L37] = (AudioClip)Resources.Load("Sound/W_1_45");
        _clip[(int)SOUNDIDX.MW_L_L43] = (AudioClip)Resources.Load("Sound/W_1_51");
        _clip[(int)SOUNDIDX.MW_L_L49] = (AudioClip)Resources.Load("Sound/W_1_60");
        _clip[(int)SOUNDIDX.MW_L_LFLUSH] = (AudioClip)Resources.Load("Sound/W_Draw");
        _clip[(int)SOUNDIDX.MW_L_L45a] = (AudioClip)Resources.Load("Sound/W_1_9e");
        _clip[(int)SOUNDIDX.MW_L_L45b] = (AudioClip)Resources.Load("Sound/W_1_9e");
        _clip[(int)SOUNDIDX.MW_L_L55a] = (AudioClip)Resources.Load("Sound/W_1_11a");
        _clip[(int)SOUNDIDX.MW_L_L55b] = (AudioClip)Resources.Load("Sound/W_1_11a");

    }
}

/// <summary>
/// Plain holder of room fields. The constructor and clear both set zero, empty string or false.
/// </summary>
public class stGAMEINFO
{
    public int nNo;
    public string szTitle;
    public string szPwd;
    public int nCurUserCnt;
    public int nMaxUser;
    public int nRule1;
    public int nRule2;
    public int nRule3;
    public int nRule4;
    public int nRule5;
    public int nCurObsCnt;
    public int nMaxObsCnt;
    public bool bPrivate;
    public long nLimit_MIN;
    public long nPanMoney;

    public stGAMEINFO()
    {
        nNo = 0;
        szTitle = string.Empty;
        szPwd = string.Empty;
        nCurUserCnt = 0;
        nMaxUser = 0;
        nRule1 = 0;
        nRule2 = 0;
        nRule3 = 0;
        nRule4 = 0;
        nRule5 = 0;
        nCurObsCnt = 0;
        nMaxObsCnt = 0;
        bPrivate = false;
        nLimit_MIN = 0;
        nPanMoney = 0;
    }

    /// <summary>
    /// Sets the same values as the constructor, field by field, so one instance can be reused
    /// without being rebuilt.
    /// </summary>
    public void clear()
    {
        nNo = 0;
        szTitle = string.Empty;
        szPwd = string.Empty;
        nCurUserCnt = 0;
        nMaxUser = 0;
        nRule1 = 0;
        nRule2 = 0;
        nRule3 = 0;
        nRule4 = 0;
        nRule5 = 0;
        nCurObsCnt = 0;
        nMaxObsCnt = 0;
        bPrivate = false;
        nLimit_MIN = 0;
        nPanMoney = 0;
    }
}

/// <summary>
/// Game state holder whose nStep starts at GSTEP.IS_STOP and nMyJokbo at -1 rather than 0, so a
/// reset nMyJokbo can be told apart from 0.
/// </summary>
public class stGAMESTATE
{
    public GSTEP nStep;
    public int nCurrentTurn;
    public int nGameCnt;
    public int nPlayerCnt;
    public int nSunSerial;
    public int nOpenFirst;
    public bool bReq_Start;

    public float fAutoStart;

    public int nMyJokbo;
    public bool bLight;

    public stGAMESTATE()
    {
        nStep = GSTEP.IS_STOP;
        fAutoStart = 0.0f;
        nGameCnt = 0;
        bReq_Start = false;
        nSunSerial = 0;
        nCurrentTurn = 0;
        nPlayerCnt = 0;
        nOpenFirst = 0;

        nMyJokbo = -1;
        bLight = false;
    }

    /// <summary>
    /// Sets the same values as the constructor, so an instance cleared here matches a new one.
    /// </summary>
    public void clear()
    {
        nStep = GSTEP.IS_STOP;
        fAutoStart = 0.0f;
        nGameCnt = 0;
        bReq_Start = false;

        nSunSerial = 0;
        nCurrentTurn = 0;
        nPlayerCnt = 0;
        nOpenFirst = 0;

        nMyJokbo = -1;
        bLight = false;
    }
}
