/*
 * Plays sound clips through one AudioSource per MAIN_SOUNDIDX value; all of them are added to this
 * object in Awake. play either starts a clip at once on the given channel or, for a delay above
 * 0.01 s, queues a booking that Update counts down and then plays with no delay. Clips are loaded
 * from Resources on first play into a static array shared by all instances. Volume and mute apply
 * to every channel, and the stored values are also used when channels are set up.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One queued play request: channel, sound, remaining delay in seconds and loop flag.
/// </summary>
public class stMAIN_BOOKING
{
    public int m_ch;
    public MAIN_SOUNDIDX m_idx;
    public float m_delay;
    public bool m_loop;
}

public class MAIN_SOUND : MonoBehaviour
{
    const int chMax = (int)MAIN_SOUNDIDX.MAX;
    AudioSource[] chSound;

    bool _bmute = false;
    public static MAIN_SOUND Instance = null;

    List<stMAIN_BOOKING> lbookingList;
    float bookingTick;

    /// <summary>
    /// These are static, so once set they stay true for every instance and each load runs at most
    /// once.
    /// </summary>
    static bool isClipLoaded_Basic = false;
    static bool isClipLoaded_Game = false;
    static AudioClip[] _clip;

    float _fvolume = 1;

    void Awake()
    {
        Instance = this;

        CreateChannle();

        lbookingList = new List<stMAIN_BOOKING>();
    }

    void CreateChannle()
    {
        chSound = new AudioSource[chMax];
        for(int i = 0 ; i < chMax ; i++)
        {
            chSound[i] = gameObject.AddComponent<AudioSource>();
            InitializeChannel(i);
        }
    }

    void InitializeChannel(int ch)
    {
        chSound[ch].loop = false;
        chSound[ch].minDistance = 1;
        chSound[ch].maxDistance = 500;
        chSound[ch].panLevel = 1;
        chSound[ch].pitch = 1;
        chSound[ch].volume = _fvolume;
        chSound[ch].mute = _bmute;
        chSound[ch].playOnAwake = false;
    }

    void Start()
    {
        // The stored option is divided by 1000, so a stored 1000 gives full volume.
        volume(Config.getInt(CONFIGIDX.OPTION_VOLUME) / 1000.0f);
    }

    void Update()
    {
        bookingTick += Time.deltaTime;

        // Bookings are checked about every 0.1 s, and each delay is reduced by the whole time
        // gathered. A 0.25 s delay falls to about 0.15, then 0.05, then below zero, so it plays on
        // the third check, near 0.3 s.
        if (bookingTick < 0.1f)
            return;

        lock (lbookingList)
        {
            if (lbookingList.Count == 0)
            {
                bookingTick = 0;
                return;
            }
            for (int i = 0; i < lbookingList.Count; i++)
            {
                stMAIN_BOOKING ibook = lbookingList[i];

                ibook.m_delay -= bookingTick;
                if (ibook.m_delay < 0)
                {
                    int nch = ibook.m_ch;
                    MAIN_SOUNDIDX nidx = ibook.m_idx;
                    bool bLoop = ibook.m_loop;
                    // Removing the entry and stepping i back keeps the following booking from
                    // being skipped.
                    lbookingList.Remove(ibook);
                    i--;
                    play(nch, nidx, 0, bLoop);
                }
            }
        }
        bookingTick = 0;
    }

    public void mute(bool bmute)
    {
        _bmute = bmute;
        for (int i = 0; i < chMax; i++)
        {
            chSound[i].mute = _bmute;
        }
    }
    public void mute(int ch, bool bmute)
    {
        if (ch < 0 || ch >= chMax)
            return;
        chSound[ch].mute = bmute;
    }
    public void volume(float fvolume)
    {
        _fvolume = fvolume;

        for (int i = 0; i < chMax; i++)
        {
            chSound[i].volume = _fvolume;
        }
    }
    public void volume(int ch, float fvolume)
    {
        if (ch < 0 || ch >= chMax)
            return;
        chSound[ch].volume = fvolume;
    }

    //-----------------------
    public void stop()
    {
        for (int i = 0; i < chMax; i++)
            chSound[i].Stop();
        lock (lbookingList)
        {
            lbookingList.Clear();
        }
    }

    public void stop(int ch)
    {
        if (ch < 0 || ch >= chMax)
            return;
        chSound[ch].Stop();
    }

    public bool play(int ch, MAIN_SOUNDIDX idx, float delay, bool loop)
    {
        if (idx < 0 || idx >= MAIN_SOUNDIDX.MAX)
            return false;

        // Indexes below GROUND count as basic sounds and the rest as game sounds. GameLoad also
        // runs BasicLoad, which builds the shared clip array.
        if (idx < MAIN_SOUNDIDX.GROUND)
        {
            if (!isClipLoaded_Basic)
                BasicLoad();
        }
        else
            if (!isClipLoaded_Game)
                GameLoad();

        int nidx = (int)idx;
        // An index with no clip returns false and plays nothing.
        if (_clip[nidx] == null)
            return false;

        if (delay > 0.01f)
        {
            stMAIN_BOOKING ibook = new stMAIN_BOOKING();
            ibook.m_ch = ch;
            ibook.m_delay = delay;
            ibook.m_idx = idx;
            ibook.m_loop = loop;

            lock (lbookingList)
            {
                lbookingList.Add(ibook);
            }
            return true;
        }

        // A channel that is already playing is stopped first, so the new sound replaces the old
        // one on that channel.
        if (chSound[ch].isPlaying)
            chSound[ch].Stop();
       
        // A looping sound becomes the channel's clip; a one-shot goes through PlayOneShot.
        if (loop) {
            chSound[ch].clip = _clip[nidx];
            chSound[ch].Play();
        }
        else
            chSound[ch].PlayOneShot(_clip[nidx]);

        return true;
    }
    //기본 사용
    public bool play(MAIN_SOUNDIDX idx, float delay, bool loop)
    {
        // Looping sounds use channel 2 and one-shots use channel 0, while playGround uses channel
        // 1.
        if (loop)
            return play(2, idx, delay, loop);
        else
            return play(0, idx, delay, loop);
    }

    public bool playGround(MAIN_SOUNDIDX idx, bool loop)
    {
        return play(1, idx, 0, loop);
    }


    void BasicLoad()
    {
        if (isClipLoaded_Basic)
            return;
        isClipLoaded_Basic = true;

        // The array has one slot per sound index, but only three slots get a clip, so play returns
        // false for every other index.
        _clip = new AudioClip[chMax];
        _clip[(int)MAIN_SOUNDIDX.BAT_OR_DIE] = (AudioClip)Resources.Load("Sound/rankingchange");
        _clip[(int)MAIN_SOUNDIDX.CHARGE_GAMEMONEY] = (AudioClip)Resources.Load("Sound/receive_gold");
        _clip[(int)MAIN_SOUNDIDX.PUT_CHIP] = (AudioClip)Resources.Load("Sound/gage");
    }
    void GameLoad()
    {
        if (isClipLoaded_Game)
            return;
        isClipLoaded_Game = true;
        // the clip array is made by BasicLoad
        BasicLoad();
    }

} // End of - MAIN_SOUND -
