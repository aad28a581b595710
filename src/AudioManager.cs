/*
 * Persistent audio player with one looping background-music source and a growable pool of
 * sound-effect sources. Awake keeps the first instance alive across scene loads and destroys later
 * copies, and Instance finds or creates one on demand. Start loads the clips and builds the
 * sources, so the play methods need Start to have run first. Music changes go through coroutines
 * that fade the volume linearly by Time.deltaTime per frame. Effects are played by index into the
 * clip array, on the first idle pooled source. Music calls check OptionManager.B_Music and effect
 * calls check OptionManager.B_Sfx before doing anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AudioManager : MonoBehaviour
{
    #region Variable
    // Singleton
    private static AudioManager cs_Manager;

    // Public
    public AudioSource as_BGM;

    // Private
    private GameObject go_SourceContainer;

    /// <summary>
    /// Cached title clip, so Lib.Aud.s_arcadeFunk plays without a Resources load each time.
    /// </summary>
    private AudioClip ac_titleBGMClip;
    /// <summary>
    /// Pool of effect sources; it grows when every source is busy and never shrinks.
    /// </summary>
    private List<AudioSource> as_SourceList;
    /// <summary>
    /// Holds every clip under Lib.Dir.s_audio. The int clip indices and the E_Index values are
    /// positions in this array.
    /// </summary>
    private AudioClip[] ac_ClipArray;
    #endregion

    #region Singletone
    /// <summary>
    /// The first instance survives scene loads. A later instance on a different object destroys its
    /// whole GameObject.
    /// </summary>
    void Awake()
    {
        if (cs_Manager == null)
        {
            DontDestroyOnLoad(gameObject);
            cs_Manager = this;
        }
        else if (cs_Manager != this)
            Destroy(gameObject);

    }

    public static AudioManager Instance
    {
        get
        {
            if (cs_Manager == null)
            {
                cs_Manager = FindObjectOfType(typeof(AudioManager)) as AudioManager;

                if (cs_Manager == null)
                {
                    GameObject go = new GameObject();
                    go.name = "audioManager";
                    cs_Manager = go.AddComponent<AudioManager>();
                }
            }

            return cs_Manager;
        }
    }
    #endregion

    void Start ()
    {
        ac_titleBGMClip = Resources.Load<AudioClip>("AudioClips/BGM/80_arcadeFunk");

        GameObject go_BGMSource = new GameObject("bgmAudioSource");

        go_BGMSource.transform.parent = transform;

        as_BGM = go_BGMSource.AddComponent<AudioSource>();
        as_BGM.loop = true;

        ac_ClipArray = Resources.LoadAll<AudioClip>(Lib.Dir.s_audio);

        as_SourceList = new List<AudioSource>();

        go_SourceContainer = new GameObject();
        go_SourceContainer.name = "sourceContainer";
        go_SourceContainer.transform.parent = transform;

        // Five sources are created up front, named soundSource0 to soundSource4.
        for (int i = 0; i < 5; ++i)
            AS_SourcePool();
	}

    // BGM Player Methods --------------------------
    public void V_PlayGameBGM(string s_bgmName)
    {
        if (OptionManager.B_Music)
            StartCoroutine(IE_PlayGameBGM(s_bgmName));
    }

    private IEnumerator IE_PlayGameBGM(string s_bgmName)
    {
        // A different track is faded out before the switch. If the requested track is already
        // playing, neither branch runs and playback continues. The check compares the clip's asset
        // name, so s_bgmName must match it exactly.
        if (as_BGM.isPlaying && as_BGM.clip.name != s_bgmName)
        {
            while (as_BGM.volume > 0)
            {
                // Volume drops by one unit per second, so fading from 1.0 at 60 frames per second
                // takes about 60 frames.
                as_BGM.volume -= Time.deltaTime;

                yield return 0;
            }

            as_BGM.Stop();

            // The title track uses the clip cached in Start; any other name is loaded from
            // AudioClips/BGM.
            if (s_bgmName == Lib.Aud.s_arcadeFunk)
                as_BGM.clip = ac_titleBGMClip;
            else
                as_BGM.clip = Resources.Load<AudioClip>("AudioClips/BGM/" + s_bgmName);

            // Volume is reset here because the fade left it at or below zero.
            as_BGM.volume = Lib.Aud.f_bgm;
            as_BGM.Play();
        }
        else if (!as_BGM.isPlaying)
        {
            if (s_bgmName == Lib.Aud.s_arcadeFunk)
                as_BGM.clip = ac_titleBGMClip;
            else
                as_BGM.clip = Resources.Load<AudioClip>("AudioClips/BGM/" + s_bgmName);

            as_BGM.volume = Lib.Aud.f_bgm;
            as_BGM.Play();
        }
    }

    public void V_StopBGM()
    {
        if (OptionManager.B_Music)
            StartCoroutine(IE_StopBGM());
    }

    private IEnumerator IE_StopBGM()
    {
        if (as_BGM.isPlaying)
        {
            while (as_BGM.volume > 0)
            {
                as_BGM.volume -= Time.deltaTime;

                yield return 0;
            }
        }

        // Runs even when nothing was playing, so the source always ends stopped.
        as_BGM.Stop();
    }

    public void V_ChangeBGMVolume(float f_volume)
    {
        if (OptionManager.B_Music)
            StartCoroutine(IE_ChangeBGMVolume(f_volume));
    }

    /// <summary>
    /// Changes the volume only while music is playing. The ramp moves one unit per second and then
    /// snaps to the target to remove any overshoot. For example, going from 0.2 to 0.5 takes about
    /// 18 frames at 60 frames per second.
    /// </summary>
    private IEnumerator IE_ChangeBGMVolume(float f_volume)
    {
        if (as_BGM.isPlaying)
        {
            if (as_BGM.volume > f_volume)
            {
                while (as_BGM.volume > f_volume)
                {
                    as_BGM.volume -= Time.deltaTime;

                    yield return 0;
                }

                as_BGM.volume = f_volume;
            }
            else
            {
                while (as_BGM.volume < f_volume)
                {
                    as_BGM.volume += Time.deltaTime;

                    yield return 0;
                }

                as_BGM.volume = f_volume;
            }
        }
    }
    
    // SFX Player Methods --------------------------
    public enum E_Index { button = Lib.Aud.i_button, cardPackOpen = Lib.Aud.i_cardWrapOff, cardEffect = Lib.Aud.i_cardGet, cardMultiple = Lib.Aud.i_cardsGet, cardMergeEffect = Lib.Aud.i_mergeCardFlick, cardMergeOpen = Lib.Aud.i_mergeCardSlide }

    public void V_PlayClip(int i_clipIndex)
    {
        V_PlayClip(i_clipIndex, Lib.Aud.f_button);
    }

    public void V_PlayClip(E_Index e_clip, float f_volume)
    {
        V_PlayClip((int)e_clip, f_volume);
    }

    /// <summary>
    /// Reuses the first idle pooled source. When all sources are busy a new one is added, so
    /// overlapping sounds are never dropped. Volume is clamped to the range 0 to 1.
    /// </summary>
    public void V_PlayClip(int i_clipIndex, float f_volume)
    {
        if (OptionManager.B_Sfx)
        {
            for (int i = 0; i < as_SourceList.Count; ++i)
            {
                if (!as_SourceList[i].isPlaying)
                {
                    as_SourceList[i].clip = ac_ClipArray[i_clipIndex];
                    as_SourceList[i].volume = Mathf.Clamp01(f_volume);
                    as_SourceList[i].Play();

                    return;
                }
            }

            AudioSource cs_AudioSource = AS_SourcePool();

            cs_AudioSource.clip = ac_ClipArray[i_clipIndex];
            cs_AudioSource.volume = Mathf.Clamp01(f_volume);
            cs_AudioSource.Play();
        }
    }

    /// <summary>
    /// Like the two-argument version, but it skips playing when a busy source already has this clip
    /// and has played it for less than f_delay seconds, which keeps rapid repeats from stacking.
    /// Only busy sources ahead of the first idle one in the list are checked.
    /// </summary>
    public void V_PlayClip(int i_clipIndex, float f_volume, float f_delay)
    {
        if (OptionManager.B_Sfx)
        {
            for (int i = 0; i < as_SourceList.Count; ++i)
            {
                if (!as_SourceList[i].isPlaying)
                {
                    as_SourceList[i].clip = ac_ClipArray[i_clipIndex];
                    as_SourceList[i].volume = Mathf.Clamp01(f_volume);
                    as_SourceList[i].Play();

                    return;
                }
                else
                    if (as_SourceList[i].clip.name == ac_ClipArray[i_clipIndex].name && as_SourceList[i].time < f_delay)
                    return;
            }

            AudioSource cs_AudioSource = AS_SourcePool();

            cs_AudioSource.clip = ac_ClipArray[i_clipIndex];
            cs_AudioSource.volume = Mathf.Clamp01(f_volume);
            cs_AudioSource.Play();
        }
    }

    /// <summary>
    /// Creates one child source under the container, named after the pool size before it is added,
    /// and returns it for immediate use.
    /// </summary>
    private AudioSource AS_SourcePool()
    {
        GameObject go = new GameObject("soundSource" + as_SourceList.Count);
        go.transform.parent = go_SourceContainer.transform;

        AudioSource audioSource = go.AddComponent<AudioSource>();
        // Keeps a new source silent until Play is called.
        audioSource.playOnAwake = false;

        as_SourceList.Add(audioSource);

        return audioSource;
    }
}
