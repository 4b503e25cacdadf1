/*
 * Plays sound effects and background music from sound templates, loading clips on demand through
 * AssetBundleLoader and caching them by short file name. Sound requests by id are queued without
 * duplicates, and LateUpdate plays at most one per frame on a channel chosen from the pool built
 * from voiceList. Music always uses the single channel built around BackGroundAudioMusic. When a
 * clip is not cached yet, the channel is marked waiting and the load callback plays the clip when
 * it arrives. The music and sound toggles are stored in PlayerPrefs and checked at play time.
 * Static members reach state through the instance set in Awake, so Awake must run before they are
 * called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音或音乐播放对象
/// </summary>
public class AudioMgr : MonoBehaviour
{
    /// <summary>
    /// One playback channel: an AudioSource plus the template and short file name it was last asked
    /// to play. isWaiting means its clip is still loading.
    /// </summary>
    public class AudioInfo
    {
        public bool isWaiting;
        public AudioSource source;
        public string filename;
        public SoundTemplateVO temp;
        public EAudioType audioType;

        /// <summary>
        /// Stops whatever the source was playing and applies the template's volume and priority
        /// before assigning the clip. The clip is assigned even when the matching toggle is off, so
        /// music can later be started by the plain Play call in SetMusicOnOff. A channel whose type
        /// is NONE never plays.
        /// </summary>
        public void Play(AudioClip clip)
        {
            isWaiting = false;
            source.Stop();
            source.volume = temp.soundVolume;
            source.priority = temp.priority;
            source.clip = clip;

            switch (audioType)
            {
                case EAudioType.Music:
                    {
                        if (GetMusicOnOff)
                        {
                            source.Play();
                        }
                    }
                    break;
                case EAudioType.Sound:
                    {
                        if (GetVoiceOnOff)
                        {
                            source.Play();
                        }
                    }
                    break;
            }
        }

        public void Wait()
        {
            isWaiting = true;
        }

        /// <summary>
        /// Matches only the asset most recently requested on this channel, because PlayAudioClip
        /// overwrites filename. An older load that finishes later finds no match and is only
        /// cached.
        /// </summary>
        public bool IsWait(string assetName)
        {
            return (isWaiting && filename == assetName);
        }
    }

    public enum EAudioType
    {
        NONE,
        Sound,
        Music
    }

    public const int MUSIC_PVPBATTLE = 100003;
    public const int MUSIC_CITY = 100004;
    public const int MUSIC_PVPCITY = 100005;

    public const int SOUND_WIN = 18;
    public const int SOUND_LOSE = 35;

    public const int SOUND_MONSTER_DEAD1 = 22;
    public const int SOUND_MONSTER_DEAD2 = 23;
    public const int SOUND_MONSTER_DEAD3 = 24;
    public const int SOUND_MONSTER_DEAD4 = 25;

    public const int SOUND_ENDPOINT_HURT = 10000;

    /// <summary>
    /// Counts the three endpoint voice ids that follow.
    /// </summary>
    public const int SOUND_ENDPOINT_VOICE_NUM = 3;
    public const int SOUND_ENDPOINT_VOICE1 = 10001;
    public const int SOUND_ENDPOINT_VOICE2 = 10002;
    public const int SOUND_ENDPOINT_VOICE3 = 10003;

    public const int SOUND_PVE_START = 27;
    public const int SOUND_PVP_START = 34;

    public const int AUDIOID_BUTTON = 200001;
    public const int AUDIOID_HERO_LEVELUP = 200003;
    public const int AUDIOID_EQUIP_STRENGTH = 200004;
    public const int AUDIOID_EQUIP_REFINE = 200005;

    public const int AUDIOID_ORNAMENT_STRENGTH = 200006;
    public const int AUDIOID_ORNAMENT_REFINE = 200007;
    public const int AUDIOID_ORNAMENT_COMPOSS = 200008;

    public const int AUDIOID_RECRUIT_ANIMATION = 200009;
    public const int AUDIOID_RECRUIT_ROLL = 200010;
    public const int AUDIOID_RECRUIT_GETGREETONE = 200011;

    public const int AUDIOID_TURNCARD = 200012;

    public const int AUDIOID_ARENA_RUNKUP = 200013;
    public const int AUDIOID_ARENA_RUNK_BREAK = 200014;

    public const int AUDIOID_DRAW_ROLLER = 200017;

    public const int SOUND_CLICKFEED = 28;

    /// <summary>
    /// Sound channels rebuilt by Init from voiceList; they are static and shared through the single
    /// instance.
    /// </summary>
    private static List<AudioInfo> audioInfoList = new List<AudioInfo>();
    private static AudioInfo audioInfoBg;

    /// <summary>
    /// Sound templates waiting to be played, drained one per frame by LateUpdate. PlaySound(int)
    /// adds each template at most once.
    /// </summary>
    static List<SoundTemplateVO> toPlayList = new List<SoundTemplateVO>();

    public AudioSource BackGroundAudioMusic;

    private bool musicOn = true;
    private bool voiceOn = true;

    /// <summary>
    /// Loaded clips keyed by short file name. Each key holds a reference in AssetBundleLoader that
    /// ClearAudioMgr releases.
    /// </summary>
    private static Dictionary<string, AudioClip> clipDict = new Dictionary<string, AudioClip>();

    public List<AudioSource> voiceList;
    static AudioMgr instance = null;

    /// <summary>
    /// Most static members dereference instance without a null check, so it is set first. Prefs are
    /// loaded before Init so the toggles are ready for the first Play.
    /// </summary>
    private void Awake()
    {
        instance = this;

        LoadPrefs();
        Init();
    }

    void OnDestory()
    {
        instance = null;
        SavePrefs();
    }

    void Init()
    {
        // Clearing first keeps the static list from gaining channels left over from an earlier
        // AudioMgr.
        audioInfoList.Clear();
        foreach (var t in voiceList)
        {
            var info = new AudioInfo();
            info.source = t;
            info.audioType = EAudioType.Sound;
            audioInfoList.Add(info);
        }

        audioInfoBg = new AudioInfo();
        audioInfoBg.audioType = EAudioType.Music;
        audioInfoBg.source = BackGroundAudioMusic;
    }

    /// <summary>
    /// Requires an instance. Detaches clips and templates from the channels, releases each cached
    /// clip's asset reference and empties the cache.
    /// </summary>
    public static void ClearAudioMgr()
    {
        
        instance.BackGroundAudioMusic.clip = null;
        foreach (var t in audioInfoList)
        {
            t.source.clip = null;
            t.temp = null;
            t.filename = null;
        }
        foreach (var t in clipDict.Keys)
        {
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(t, true);
        }
        clipDict.Clear();
    }

    void LoadPrefs()
    {
        // A missing key reads as 1, so music and sound both start on.
        musicOn = (PlayerPrefs.GetInt("Music", 1) == 1 ? true : false);
        voiceOn = (PlayerPrefs.GetInt("Voice", 1) == 1 ? true : false);
    }

    void SavePrefs()
    {
        PlayerPrefs.SetInt("Music", musicOn ? 1 : 0);
        PlayerPrefs.SetInt("Voice", voiceOn ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool GetVoiceOnOff
    {
        get { return instance.voiceOn; }
    }

    public static void SetVoiceOnOff(bool on)
    {
        instance.voiceOn = on;
        // Also mutes or unmutes NGUI's own UI sounds to match.
        NGUITools.soundVolume = on ? 1 : 0;
        instance.SavePrefs();
    }

    public static bool GetMusicOnOff
    {
        get
        {
            return instance.musicOn;
        }
    }

    public static void SetMusicOnOff(bool on)
    {
        instance.musicOn = on;
        instance.SavePrefs();
        // Music played while the toggle was off has a clip but is not playing, so switching music
        // on starts it here. Switching off pauses rather than stops.
        if (instance.musicOn)
        {
            instance.BackGroundAudioMusic.Play();
        }
        else
        {
            instance.BackGroundAudioMusic.Pause();
        }
    }


    /// <summary>
    /// 播放背景音乐
    /// </summary>

    public static bool PlayBackGround(int musicId)
    {
        // Does not check the music toggle itself; AudioInfo.Play does, so with music off the clip
        // is still loaded and assigned. Returns false for id 0, an unknown id or a template with
        // no sound name.
        if (musicId == 0)
        {
            return false;
        }

        var temp = SoundTemplateVODataCenter.GetTemplateVO(musicId, true);
        if (temp == null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(temp.soundName))
        {
            Debug.LogError("MusicName Is Not Exist：" + temp.soundName);
            return false;
        }

        instance.PlayAudioClip(audioInfoBg, temp);
        return true;
    }

    public static bool PlaySound(int soundId)
    {
        if (soundId == 0)
        {
            return false;
        }
        // With sound off, requests are dropped rather than queued.
        if (!instance.voiceOn)
        {
            return false;
        }
        var temp = SoundTemplateVODataCenter.GetTemplateVO(soundId, false);
        if (temp == null)
        {
            return false;
        }

        // The same template requested twice before LateUpdate plays it collapses into one entry,
        // compared by reference, and the call still returns true.
        foreach (var t in toPlayList)
        {
            if (t == temp)
            {
                return true;
            }
        }
        toPlayList.Add(temp);
        return true;
    }

    /// <summary>
    /// Plays at most one queued sound per frame, oldest first. For example, three ids requested in
    /// one frame start on three consecutive frames. Entries queued before sound was switched off
    /// stay in the queue until it is switched back on.
    /// </summary>
    void LateUpdate()
    {
        if (instance.voiceOn && toPlayList.Count != 0)
        {
            PlaySound(toPlayList[0]);
            toPlayList.RemoveAt(0);
        }
    }

    /// <summary>
    /// 播放声音
    /// </summary>

    public static bool PlaySound(SoundTemplateVO soundTemp)
    {
        // Returns false when the template has no sound name or no channel can be given up.
        if (!string.IsNullOrEmpty(soundTemp.soundName))
        {
            var audioInfo = GetAudioInfo(soundTemp);
            if (audioInfo != null)
            {
                instance.PlayAudioClip(audioInfo, soundTemp);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Chooses a channel in three steps. First, a channel whose current template has the same
    /// positive solo group as this sound, even if it is still playing, so that group never overlaps
    /// itself. Otherwise, the first idle source. Otherwise, the busy channel with the largest
    /// priority number that is above this sound's; in Unity a larger number means less important.
    /// For example, a new sound at 128 against channels at 64, 200 and 150 takes the 200 channel;
    /// against 64 and 100 it gets null and is dropped.
    /// </summary>
    static AudioInfo GetAudioInfo(SoundTemplateVO soundTemp)
    {
        if (soundTemp.solo > 0)
        {
            foreach (var t in audioInfoList)
            {
                if (t.temp != null && t.temp.solo == soundTemp.solo)
                {
                    return t;
                }
            }
        }
        foreach (var t in audioInfoList)
        {
            if (t.source.isPlaying == false)
            {
                return t;
            }
        }
        AudioInfo maybe = null;
        int lowPri = soundTemp.priority;
        foreach (var t in audioInfoList)
        {
            if (lowPri < t.temp.priority)
            {
                lowPri = t.temp.priority;
                maybe = t;
            }
        }
        return maybe;
    }

    public static void LoadSound(int soundId)
    {
        var temp = SoundTemplateVODataCenter.GetTemplateVO(soundId, false);
        if (temp == null)
        {
            return;
        }

        OnlyLoadSoundFile(temp.soundName);
    }

    /// <summary>
    /// Keeps the text after the last '/', but only when a '/' appears after the first character.
    /// "sound/ui/click" becomes "click", while "/click" stays as it is.
    /// </summary>
    static string ShortFileName(string filename)
    {
        if (filename.IndexOf("/") > 0)
        {
            filename = filename.Substring(filename.LastIndexOf("/") + 1);
        }
        return filename;
    }

    /// <summary>
    /// Loads a clip into the cache without playing it. Skipped when no instance exists or the short
    /// name is already cached. A load that is still in progress is not cached yet, so it can be
    /// requested again.
    /// </summary>
    public static void OnlyLoadSoundFile(string filename)
    {
        if (instance == null)
        {
            return;
        }
        filename = AudioMgr.ShortFileName(filename);
        if (AudioMgr.clipDict.ContainsKey(filename))
        {
            return;
        }
        AssetBundleLoader.GetInstance().LoadAsset(filename, instance.LoadSoundFileOver);
    }

    /// <summary>
    /// Load callback for both preloads and plays. The guard ignores a second completion for a name
    /// that is already cached.
    /// </summary>
    void LoadSoundFileOver(string assetName)
    {
        if (clipDict.ContainsKey(assetName))
        {
            return;
        }
        AudioClip clip = AssetBundleLoader.assets[assetName] as AudioClip;
        if (clip == null)
        {
            Debug.LogError("LoadSoundFileOver: Convert " + assetName + " to clip failed.");
            return;
        }
       
        // Names the clip after its cache key.
        clip.name = assetName;
        clipDict.Add(assetName, clip);
        // Hands the clip to a sound channel still waiting for this exact asset; channels whose
        // request has changed meanwhile are skipped.
        foreach (var t in audioInfoList)
        {
            if (t.IsWait(assetName))
            {
                t.Play(clip);
                return;
            }
        }
        if (audioInfoBg.IsWait(assetName))
        {
            audioInfoBg.Play(clip);
        }
    }

    /// <summary>
    /// Records the request on the channel before anything else so the load callback can match it.
    /// Then it plays at once from the cache, or marks the channel waiting and starts a load.
    /// </summary>
    void PlayAudioClip(AudioInfo audioInfo, SoundTemplateVO soundTemp)
    {
        var filename = ShortFileName(soundTemp.soundName);
        audioInfo.filename = filename;
        audioInfo.temp = soundTemp;
        if (clipDict.ContainsKey(filename))
        {
            audioInfo.Play(clipDict[filename]);
        }
        else
        {
            audioInfo.Wait();
            AssetBundleLoader.GetInstance().LoadAsset(filename, LoadSoundFileOver);
        }
    }

}
