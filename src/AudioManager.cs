/*
 * Keeps one audio player alive across scenes. It switches background tracks by enum index, plays
 * sound effects from a set of sources, and applies volume settings while flagging whether volume
 * is fully on or muted.
 */
using UnityEngine.Audio;
using UnityEngine;
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance = null;
    private int SourceMusic = -1;
    public int checkM, checkS;
    [SerializeField]
    private AudioSource Music;
    [SerializeField]
    private AudioClip[] MusicBackground;

    [SerializeField]
    private AudioSource[] Sound;
    void Awake()
    {
        // The first instance becomes the shared one, and any later copy, such as one in a reloaded
        // scene, destroys its own object.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
    }

    void OnDestroy()
    {
    }
    public void PlayMusic(AudioMusic audio)
    {
        // SourceMusic starts at -1, so the first request plays, and asking again for the current
        // track does not restart it.
        if (SourceMusic != (int)audio)
        {
            SourceMusic = (int)audio;
            Music.clip = MusicBackground[(int)audio];
            Music.Play();
        }
    }
    public void PlaySound(AudioSound audio)
    {
        Sound[(int)audio].Play();
    }

    public void ChangeValueMusic(float value)
    {
        Music.volume = value;
        // checkM changes only at exactly 1 or 0, so a value such as 0.5 sets the volume but keeps
        // the previous flag.
        if (value == 1)
        {
            Music.volume = value;
            checkM = 1;
        }
        else if (value == 0)
        {
            checkM = 0;
        }

  
    }
	public void ChangeValueSound(float value)
	{
		for (int i = 0; i < Sound.Length; i++)
		{
			Sound [i].volume = value;
		}
		if (value == 1) 
		{
            for (int i = 0; i < Sound.Length; i++)
            {
                Sound[i].volume = value;
            }
            checkS = 1;
		}
		else if (value == 0) 
		{
			checkS = 0;
		}
	}
}
