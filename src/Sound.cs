/*
 * Plays background music and sound effects through the AudioSource on each assigned object, gated
 * by the SoundMusic and SoundSfx flags. Start clones every SoundFXMulty prefab three times so one
 * effect can overlap with itself, and caches the sources of single effects; play calls before
 * Start would meet unset arrays. Background tracks are exclusive: starting one stops the rest.
 */
using UnityEngine;
using System.Collections;

public class Sound : MonoBehaviour
{
    //alow sound play music
    public bool SoundMusic = true;    
    // allow sound play sound fx
    public bool SoundSfx = true;
    // max sound fx loop play same time
    int MAXFXLOOP;
    
    // list sound fx 1
    public GameObject[] SoundFXMulty;
    // list clon sound fx multy
    GameObject[] SoundFXLoop; 
    // list sound source fx  multy
    AudioSource[] SourceFXLoop;
    
    // list sound fx 2
    public GameObject[] SoundFXSingle;
    // list sound fx single
    AudioSource[] SourceSFX;
    
    // list sound bg
    public GameObject[] SoundBG;

    public static Sound Instance { get; private set; }
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        MAXFXLOOP = 3;
        // Pool layout: effect i owns slots i*3 to i*3+2, so two prefabs give six slots and effect
        // 1 uses 3, 4 and 5.
        SourceFXLoop = new AudioSource[SoundFXMulty.Length * MAXFXLOOP];
        SoundFXLoop = new GameObject[SoundFXMulty.Length * MAXFXLOOP];
        // Starts at -1 because it is pre-incremented before the first write.
        int _count = -1;
        for (int i = 0; i < SoundFXMulty.Length; i++)
        {
            for (int j = 0; j < MAXFXLOOP; j++)
            {
                SoundFXLoop[++_count] = Instantiate(SoundFXMulty[i]);
                SourceFXLoop[_count] = SoundFXLoop[_count].GetComponent<AudioSource>();
            }
        }



        SourceSFX = new AudioSource[SoundFXSingle.Length];
        for(int i = 0;i< SoundFXSingle.Length; i++)
        {
            SourceSFX[i] = SoundFXSingle[i].GetComponent<AudioSource>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// /PlaySoundBG
    /// </summary>
    public void PlaySoundBG(int index)
    {
        if (SoundMusic)
        {
            // A track that is already playing is left alone rather than restarted.
            if (!SoundBG[index].GetComponent<AudioSource>().isPlaying)
            {
                SoundBGALLStop();
                SoundBG[index].GetComponent<AudioSource>().Play();
            }
        }

    }

    public void PlaySoundFXLoop(int index)
    {
        if (SoundSfx)
        {
            // Scans only this effect's three slots and plays the first idle one; if all three are
            // busy the request is dropped.
            for (int i = index * MAXFXLOOP; i < (index + 1) * MAXFXLOOP; i++)
            {
                if (!SourceFXLoop[i].isPlaying)
                {
                    SourceFXLoop[i].Play();
                    break;
                }
            }   
        }
    }

    public void PlaySoundFX(int index)
    {
        if (SoundSfx)
        {
            // A single effect already playing is neither restarted nor overlapped.
            if (!SourceSFX[index].isPlaying)
            {
                SourceSFX[index].Play();
            }
        }
    }

    IEnumerator PlaySoundFXdelay(int index, float time)
    {
        // The flag is checked before the wait, so turning effects off during the delay does not
        // cancel the sound.
        if (SoundSfx)
        {
            yield return new WaitForSeconds(time);
            if (!SourceSFX[index].isPlaying)
            {
                SourceSFX[index].Play();
            }
        }
    }

    public void PlaySoundFXDelayTime(int index, float time)
    {
        // The coroutine belongs to this component, so deactivating or destroying its object means
        // the delayed sound never plays.
        StartCoroutine(PlaySoundFXdelay(index, time));
    }
    /// <summary>
    /// /SoundMusicALLStop
    /// </summary>
    public void SoundBGALLStop()
    {
        for (int i = 0; i < SoundBG.Length; i++)
        {
            SoundBG[i].GetComponent<AudioSource>().Stop();
        }
    }

    public void SoundBGStop(int index)
    {
        // Stops regardless of the SoundMusic flag.
        SoundBG[index].GetComponent<AudioSource>().Stop();
    }

}
