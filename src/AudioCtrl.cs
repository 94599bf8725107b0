/*
 * Plays UI sounds and music through AudioSource components. One shared source plays
 * fire-and-forget clips, and each tracked URL gets a source of its own. AudioCtrl is a lazily
 * created singleton. Play creates or reuses an entry in audioList keyed by URL, and Stop removes
 * it. The soundFlag, musicFlag and volumeScale setters walk that list to stop, restart or rescale
 * what is already registered. Clips are loaded from FairyGUI packages by URL, and new sources are
 * added to the GameObject chosen by SetAttachTo, which defaults to the stage's GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

public enum AudioType
{
    Sound,
    Music
}

public class AudioInfo
{
    public AudioType type = AudioType.Sound;
    public string url = string.Empty;
    public AudioSource audio = null;
    /// <summary>
    /// Checked when a flag is turned back on: only entries with loop set restart.
    /// </summary>
    public bool loop = false;
    /// <summary>
    /// The caller's per-clip scale, kept so UpdateSoundVolume can reapply it when the global
    /// volumeScale changes.
    /// </summary>
    public float volume = 1.0f;

    public AudioInfo(AudioType _type, string _url, AudioSource _audioRes, bool _loop, float _vol)
    {
        type = _type;
        url = _url;
        audio = _audioRes;
        loop = _loop;
        volume = _vol;
    }
}

public class AudioCtrl
{
    /// <summary>
    /// New per-URL sources are added here; existing entries keep their components on whichever
    /// object was current when they were created.
    /// </summary>
    private GameObject attachTo;
    /// <summary>
    /// The shared source for PlayOneShotSound. The constructor only looks it up and may leave it
    /// null if the stage object has none; SetAttachTo adds one when it is missing.
    /// </summary>
    private AudioSource audio;
    /// <summary>
    /// Holds at most one entry per URL, because Play reuses a matching entry before adding a new
    /// one.
    /// </summary>
    private List<AudioInfo> audioList = new List<AudioInfo>();
    private float _volumeScale = 1.0f;
    private bool _soundFlag = true;
    private bool _musicFlag = true;

    private AudioCtrl()
    {
        attachTo = Stage.inst.gameObject;
        audio = Stage.inst.gameObject.GetComponent<AudioSource>();
    }

    private static AudioCtrl _inst = null;
    public void SetAttachTo(GameObject obj = null)
    {
        if (obj == null)
        {
            obj = Stage.inst.gameObject;
        }
        attachTo = obj;
        audio = obj.GetComponent<AudioSource>();
        if (audio == null)
        {
            audio = obj.AddComponent<AudioSource>();
        }
    }

    /// <summary>
    /// Created on first access, and the constructor reads Stage.inst, so the FairyGUI stage must
    /// exist before first use.
    /// </summary>
    public static AudioCtrl Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new AudioCtrl();
            }

            return _inst;
        }
    }


    /// <summary>
    /// 声音音量缩放
    /// </summary>
    public float volumeScale
    {
        get { return _volumeScale; }
        set
        {
            _volumeScale = value;
            // Rescales every registered source at once from its stored per-clip volume.
            UpdateSoundVolume();
        }
    }

    /// <summary>
    /// 音效开关
    /// </summary>
    public bool soundFlag
    {
        get { return _soundFlag; }
        set
        {
            _soundFlag = value;
            for (int i = 0; i < audioList.Count; ++i)
            {
                if (audioList[i].type == AudioType.Sound)
                {
                    // Only looping sources start again; a one-time sound that has played stays done.
                    if (_soundFlag)
                    {
                        if (audioList[i].loop)
                        {
                            audioList[i].audio.Play();
                        }
                    }
                    else
                    {
                        // Stopping keeps the entry and its AudioSource in audioList, which is what
                        // lets turning the flag back on restart the looping ones.
                        audioList[i].audio.Stop();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 音乐开关
    /// </summary>
    public bool musicFlag
    {
        get { return _musicFlag; }
        set
        {
            _musicFlag = value;
            for (int i = 0; i < audioList.Count; ++i)
            {
                if (audioList[i].type == AudioType.Music)
                {
                    // Only looping sources start again; a one-time track that has played stays done.
                    if (_musicFlag)
                    {
                        if (audioList[i].loop)
                        {
                            audioList[i].audio.Play();
                        }
                    }
                    else
                    {
                        audioList[i].audio.Stop();
                    }
                }
            }
        }
    }

    public void PlayOneShotSound(string url)
    {
        PlayOneShotSound(url, 1.0f);
    }

    public void PlayOneShotSound(string url, float volScale)
    {
        // One-shot clips are not tracked in audioList, so turning soundFlag off later does not cut
        // off one that is already playing.
        if (soundFlag)
        {
            AudioClip audioClip = UIPackage.GetItemAssetByURL(url) as AudioClip;
            // Volume is the product of the two scales, so volumeScale 0.8 with volScale 0.5 plays
            // at 0.4; the per-call scale is not stored anywhere.
            audio.PlayOneShot(audioClip, volumeScale * volScale);
        }
    }

    /// <summary>
    /// 播放音频
    /// </summary>
    /// <param name="audioUrl">音频路径</param>
    public void Play(AudioType type, string audioUrl)
    {
        Play(type, audioUrl, false, 1.0f);
    }

    /// <summary>
    /// 播放音频
    /// </summary>
    /// <param name="audioUrl">音频路径</param>
    public void Play(AudioType type, string audioUrl, bool isLoop)
    {
        Play(type, audioUrl, isLoop, 1.0f);
    }

    public void Play(AudioType type, string audioUrl, bool isLoop, float volScale)
    {
        AudioSource audioSource = null;
        // A URL that is already registered reuses its source and takes the new loop and volume
        // values, but its stored type stays the one from the first call.
        for (int i = 0; i < audioList.Count; ++i)
        {
            if (audioList[i].url == audioUrl)
            {
                audioSource = audioList[i].audio;
                audioList[i].loop = isLoop;
                audioList[i].volume = volScale;
                break;
            }
        }

        if (audioSource == null)
        {
            // The source is registered even when its flag is off, so turning the flag on later
            // starts it if it loops.
            audioSource = attachTo.AddComponent<AudioSource>();
            audioSource.playOnAwake = false;
            audioSource.clip = UIPackage.GetItemAssetByURL(audioUrl) as AudioClip;
            audioList.Add(new AudioInfo(type, audioUrl, audioSource, isLoop, volScale));
        }

        // Same formula as UpdateSoundVolume: volScale 0.5 with volumeScale 0.8 gives 0.4.
        audioSource.volume = volScale * volumeScale;
        audioSource.loop = isLoop;
        bool flag = false;
        switch (type)
        {
            case AudioType.Sound:
                flag = soundFlag;
                break;
            case AudioType.Music:
                flag = musicFlag;
                break;
        }

        // A source that is already playing is not restarted, so repeated Play calls for looping
        // music leave it running from its current position.
        if (flag && !audioSource.isPlaying)
        {
            audioSource.Play();
        }
    }

    public void Stop(string audioUrl)
    {
        for (int i = 0; i < audioList.Count; ++i)
        {
            if (audioList[i].url == audioUrl)
            {
                audioList[i].audio.Stop();
                // Destroys only the AudioSource component, not its GameObject; the URL can be
                // played again and then gets a new source.
                UnityEngine.Object.DestroyObject(audioList[i].audio);
                audioList.RemoveAt(i);
                break;
            }
        }
    }

    public void UpdateSoundVolume()
    {
        for (int i = 0; i < audioList.Count; ++i)
        {
            // Applies to both sound and music entries, using each entry's stored volume rather
            // than its current AudioSource volume.
            audioList[i].audio.volume = audioList[i].volume * volumeScale;
        }
    }
}
