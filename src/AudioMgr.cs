/*
 * Plays background music and short sounds through one music source and a pool of AudioSources,
 * loading clips from asset bundles and caching them by short file name. Sound requests from
 * PlaySound(int) are queued and started one per frame in LateUpdate, where GetAudioInfo picks a
 * pool source by solo group, idleness or priority. When a clip is not cached yet, the chosen
 * AudioInfo is marked as waiting and LoadSoundFileOver starts it once the asset arrives. The music
 * and voice switches are kept in PlayerPrefs, and the static methods rely on Awake having set
 * instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioMgr : MonoBehaviour
{
	public const float MUSIC_PLAY_INTERVAL = 3.0f;
	public const int MUSIC_PVPBATTLE = 100003;
	public const int MUSIC_CITY						= 100004;
	public const int MUSIC_PVPCITY					= 100005;
	
	public const int SOUND_WIN						= 18;
	public const int SOUND_LOSE						= 35;
	public const int SOUND_MONSTER_DEAD1 = 22;
	public const int SOUND_MONSTER_DEAD2 = 23;
	public const int SOUND_MONSTER_DEAD3 = 24;
	public const int SOUND_MONSTER_DEAD4 = 25;

	public const int SOUND_ENDPOINT_HURT = 10000;		//玩家血量小于25%时，受击语音
	public const int SOUND_ENDPOINT_VOICE_NUM = 3;		//玩家血量小于25%时，产出语音条数
	public const int SOUND_ENDPOINT_VOICE1 = 10001;		//玩家血量小于25%时，产出语音1
	public const int SOUND_ENDPOINT_VOICE2 = 10002;		//玩家血量小于25%时，产出语音2
	public const int SOUND_ENDPOINT_VOICE3 = 10003;		//玩家血量小于25%时，产出语音3

	
	public const int SOUND_PVE_START					= 27;
	public const int SOUND_PVP_START					= 34;
	public const int AUDIOID_BUTTON = 200001;
	public const int AUDIOID_TAB = 200002;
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


	//战斗中升级的音效
	public const int LEVELUP_INBATTLE = 36;
	/// <summary>
	/// Pairs one AudioSource with the template and file it was last asked to play; isWaiting marks
	/// a request whose clip is still loading.
	/// </summary>
	public class AudioInfo {
		public bool isWaiting = false;
		public bool loop = false;
		public AudioSource source;
		public string filename;
		public SoundTemplateVO temp;
		/// <summary>
		/// Volume, priority and loop come from temp and loop, so PlayAudioClip sets them before
		/// this runs; stopping first lets a busy source be reused.
		/// </summary>
		public void Play(AudioClip clip) {
			isWaiting = false;
			source.Stop ();
			source.volume = temp.soundVolume;
			source.priority = temp.priority;
			source.clip = clip;
			source.loop = loop;
			source.Play();
		}

		public void Wait(){
            isWaiting = true;
		}

        /// <summary>
        /// Matches only the file currently requested, so a source that was handed another file
        /// while loading no longer matches the older load.
        /// </summary>
        public bool IsWait(string assetName)
        {
            return isWaiting && filename == assetName;
		}
	}
    //音频实例
    public AudioSource BackGroundAudioMusic;
    /// <summary>
    /// Wrapper around BackGroundAudioMusic, built in Init and shared through the static music
    /// methods.
    /// </summary>
    static AudioInfo audioInfoBg;

    public List<AudioSource> voiceList;

    /// <summary>
    /// Music id asked for while music was off, replayed when music is switched back on; 0 means
    /// none.
    /// </summary>
    private int cacheMusicID = 0;
    private static List<AudioInfo> audioInfoList = new List<AudioInfo>();
    private static Dictionary<string, AudioClip> clipDict = new Dictionary<string, AudioClip>();
    private bool musicOn = true;
    private bool voiceOn = true;

    private static AudioMgr instance  = null;
    /// <summary>
    /// instance is set before the preferences and the pool, so static calls made after Awake find
    /// both.
    /// </summary>
    void Awake()
    {
        AudioMgr.instance = this;
        LoadPrefs();
        Init();
    }

    void OnDestory()
    {
        AudioMgr.instance = null;
        SavePrefs();
    }

    void Init()
	{
        // Clearing first keeps the static list from holding sources of an earlier instance; one
        // AudioInfo is made per voiceList entry.
        AudioMgr.audioInfoList.Clear();
        foreach (AudioSource voice in voiceList)
        {
            AudioInfo tempInfo = new AudioInfo();
            tempInfo.source = voice;
            AudioMgr.audioInfoList.Add(tempInfo);
        }

        AudioMgr.audioInfoBg = new AudioInfo();
        AudioMgr.audioInfoBg.source = BackGroundAudioMusic;
	}

    //进出城市清理所有的 音频相关
    public static void ClearAudioMgr()
    {
        // The bundle reference of each cached clip is released before the dictionary is cleared,
        // because the keys are needed for the release; later plays load their clips again.
        AudioMgr.instance.BackGroundAudioMusic.clip = null;
        AudioMgr.instance.cacheMusicID = 0;
        foreach (AudioInfo info in AudioMgr.audioInfoList)
        {
            info.source.clip = null;
            info.temp = null;
            info.filename = null;
        }
        foreach (string key in AudioMgr.clipDict.Keys)
        {
            AssetBundleLoader.RemoveAssetRefCount(key, true);
        }
		AssetBundleLoader.ClearAudioAb ();
        AudioMgr.clipDict.Clear();
    }

    void LoadPrefs()
    {
        // A missing key reads as 1, so both switches start on.
        musicOn = (PlayerPrefs.GetInt("Music", 1) == 1);
        voiceOn = (PlayerPrefs.GetInt("Voice", 1) == 1);
    }

    void SavePrefs()
    {
        PlayerPrefs.SetInt("Music", (musicOn== true ? 1 : 0));
        PlayerPrefs.SetInt("Voice", (voiceOn == true ? 1 : 0));
        PlayerPrefs.Save();
    }

    //设置声音开关
    public static bool GetVoiceOnOff
    {
        get
        {
            return AudioMgr.instance.voiceOn;
        }
    }

    public static void SetVoiceOnOff(bool on)
    {
        AudioMgr.instance.voiceOn = on;
        // Also mutes or unmutes NGUI's own UI sounds.
        NGUITools.soundVolume = (on) ? 1 : 0;
        AudioMgr.instance.SavePrefs();
    }

    //设置音乐开关
    public static bool GetMusicOnOff
    {
        get 
        {
            return AudioMgr.instance.musicOn;
        }
    }

    public static void SetMusicOnOff(bool on)
    {
        AudioMgr.instance.musicOn = on;
        AudioMgr.instance.SavePrefs();
        if (AudioMgr.instance.musicOn)
        {
            // A null clip means no music is loaded, so the remembered id is played; PlayBackGround
            // returns at once for an id of 0. Otherwise the paused track resumes.
            if (AudioMgr.instance.BackGroundAudioMusic.clip == null)
            {
                PlayBackGround(AudioMgr.instance.cacheMusicID, true);
            }
            else
            {
                AudioMgr.instance.BackGroundAudioMusic.Play();
            }
        }
        else
        {
            AudioMgr.instance.BackGroundAudioMusic.Pause();
        }
    }

    //播放背景音乐
    public static bool PlayBackGround(int musicId, bool loop = true)
    {
        if (musicId == 0) return false;
        // While music is off the id is only remembered, so SetMusicOnOff(true) can start it later.
        if (AudioMgr.instance.musicOn == false)
        {
            AudioMgr.instance.cacheMusicID = musicId;
            return false;
        }
        else 
        {
            AudioMgr.instance.cacheMusicID = 0;
        }

        SoundTemplateVO temp = SoundTemplateVODataCenter.GetTemplateVO(musicId, true);
        if (temp == null) return false;
        if (string.IsNullOrEmpty(temp.soundName))
        {
            Debug.LogError("MusicName Is Not Exist：" + temp.soundName);
            return false;
        }

        string filename = AudioMgr.ShortFileName(temp.soundName);

        // The same cached clip already playing is left alone, so asking again for the current
        // track does not restart it; a clip that is still loading falls through and is requested
        // again.
        if (AudioMgr.instance.BackGroundAudioMusic.isPlaying && 
            AudioMgr.audioInfoBg.source != null && 
            AudioMgr.clipDict.ContainsKey(filename) && 
            AudioMgr.audioInfoBg.source.clip == AudioMgr.clipDict[filename])
        {
            return true;
        }
        instance.PlayAudioClip(AudioMgr.audioInfoBg, temp, loop);
        return true;
    }

    //播放语音
    public static bool PlaySound(int soundId)
    {
        if (soundId == 0)
        {
            return false; 
        }
        if (AudioMgr.instance == null || AudioMgr.instance.voiceOn == false) { 
            return false; 
        }



		SoundTemplateVO temp = SoundTemplateVODataCenter.GetTemplateVO(soundId, false);
		if (temp == null)
		{
			return false;
		}

        //先缓存，再在LateUpdate播放，保证跟随说音效可以 显示先于音效
        foreach (SoundTemplateVO item in AudioMgr.toPlayList)
        {
            if (item == temp)
            {
                return true;
            }
        }
        AudioMgr.toPlayList.Add(temp);
        return true;
    }

    void LateUpdate()
    {
        // Starts one queued sound per frame; while voice is off the queue is kept, not emptied.
        if (instance.voiceOn && AudioMgr.toPlayList.Count > 0)
        {
            PlaySound(toPlayList[0]);
            AudioMgr.toPlayList.RemoveAt(0);
        }
    }

    static List<SoundTemplateVO> toPlayList = new List<SoundTemplateVO>();
    /// <summary>
    /// Plays at once, skipping the queue and the voice switch; returns false when no source is
    /// found.
    /// </summary>
    public static bool PlaySound(SoundTemplateVO soundTemp)
    {
        if (string.IsNullOrEmpty(soundTemp.soundName)) { return false; }
		AudioMgr.AudioInfo info = AudioMgr.GetAudioInfo (soundTemp);
        if (info != null)
        {
            instance.PlayAudioClip(info, soundTemp);
            return true;
        }
        return false;
    }

    static AudioMgr.AudioInfo GetAudioInfo(SoundTemplateVO soundTemp)
    {
		// Sounds sharing a nonzero solo group replace each other: the first source whose template
		// has that group is reused even if it is idle.
		if (soundTemp.solo > 0) {
			foreach( AudioMgr.AudioInfo info in AudioMgr.audioInfoList ){
				if( info.temp != null && info.temp.solo == soundTemp.solo ){
					return info;
				}
			}
		}
		foreach( AudioMgr.AudioInfo info in AudioMgr.audioInfoList ){
			if( info.source.isPlaying == false ){
				return info;
			} 
		}
		// In Unity a larger priority value is less important. Example: new sound 128, playing
		// sources 64, 200, 150 gives the source at 200; if none is above 128, null is returned and
		// nothing plays.
		AudioMgr.AudioInfo bestInfo = null;
		int maxPriority = soundTemp.priority;
		foreach( AudioMgr.AudioInfo info in AudioMgr.audioInfoList ){
			if(maxPriority < info.temp.priority ){
				maxPriority = info.temp.priority;
				bestInfo = info;
			}
		}
        return bestInfo;
    }

    public static void LoadSound(int soundId)
    {
        SoundTemplateVO temp = SoundTemplateVODataCenter.GetTemplateVO(soundId, false);
        if (temp == null) return;
        AudioMgr.OnlyLoadSoundFile(temp.soundName);
    }

    /// <summary>
    /// "sfx/ui/click" becomes "click"; a name whose only slash is its first character stays
    /// unchanged because the index must be above 0.
    /// </summary>
    static string ShortFileName(string filename)
    {
        if (filename.IndexOf("/") > 0)
        {
            filename = filename.Substring(filename.LastIndexOf("/")+1);
        }
        return filename;
    }

    /// <summary>
    /// Loads a clip into the cache without playing it; a clip already cached is skipped.
    /// </summary>
    public static void OnlyLoadSoundFile(string filename)
    {
        if (AudioMgr.instance == null) return;

        filename = ShortFileName(filename);
        if (AudioMgr.clipDict.ContainsKey(filename)) return;
        AssetBundleLoader.GetInstance().LoadAudioAsset(filename, instance.LoadSoundFileOver);
    }

    //异步加载文件之后执行                                         
    void LoadSoundFileOver(string assetName)
    {
        if (string.IsNullOrEmpty(assetName)) return;

        // A second arrival of an asset already cached, such as a preload racing a play request, is
        // ignored.
        if (AudioMgr.clipDict.ContainsKey(assetName)) return;

        AudioClip clip = AssetBundleLoader.assets[assetName] as AudioClip;
        if (clip == null)
        {
            Debug.LogError("LoadSoundFileOver: Convert " +  assetName + " to clip failed.");
            return;
        }

        clip.name = assetName;
        AudioMgr.clipDict.Add(assetName, clip);

        // The clip goes to the first pool source waiting for it and the method returns; the music
        // source is checked only when no pool source matched.
        foreach (AudioInfo info in AudioMgr.audioInfoList)
        {
            if (info.IsWait(assetName))
            {
                info.Play(clip);
                return;
            }
        }
        if (AudioMgr.audioInfoBg.IsWait(assetName))
        {
			AudioMgr.audioInfoBg.Play(clip);
        }
    }

    void PlayAudioClip(AudioInfo audioInfo, SoundTemplateVO soundTemp, bool loop = false)
    {
        string mFileName = AudioMgr.ShortFileName(soundTemp.soundName);
        // File, template and loop are stored before the cache check, so IsWait can match the
        // loaded asset and Play can read the template's volume and priority.
        audioInfo.filename = mFileName;
        audioInfo.temp = soundTemp;
        audioInfo.loop = loop;
        if (AudioMgr.clipDict.ContainsKey(mFileName))
        {
            audioInfo.Play(AudioMgr.clipDict[mFileName]);
        }
        else
        {
            audioInfo.Wait();
            AssetBundleLoader.GetInstance().LoadAudioAsset(mFileName, LoadSoundFileOver);
        }
    }


    /// <summary>
    /// A queued sound counts as playing; otherwise the first pool source whose template has the
    /// same sound name decides. An unknown id searches for an empty name.
    /// </summary>
    public static bool CheckSoundIsPlaying(int soundID)
    {
        string soundName = string.Empty;
        SoundTemplateVO temp = SoundTemplateVODataCenter.GetTemplateVO(soundID, false);
        if (temp != null)
        {
            soundName = temp.soundName;
        }

		foreach(SoundTemplateVO t in AudioMgr.toPlayList)
		{
			if (t.soundName == soundName)
			{
				return true;
			}
		}

		foreach(AudioMgr.AudioInfo info in AudioMgr.audioInfoList)
		{
			if (info.temp != null)
			{
				if (info.temp.soundName == soundName)
				{
					return info.source.isPlaying;
				}
			}
		}
		
        return false;
    }
}
