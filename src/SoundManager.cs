using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource[] s1;

    /// <summary>
    /// 1 for sound on, 0 for off; while it is 0 every source in s1 is muted.
    /// </summary>
    public int soundState = 1;

    private static SoundManager instance;

    public static SoundManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        foreach (AudioSource source in s1)
        {
            source.mute = soundState == 0;
        }
    }
}
