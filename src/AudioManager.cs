/*
 * Plays music and sound effects from one shared instance: ResetMusic plays musicSource's assigned
 * clip, and each effect method plays its own clip once on soundSource.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance = null;
    [SerializeField]
    private AudioSource musicSource;
    [SerializeField]
    private AudioSource soundSource;
    [SerializeField]
    private AudioClip touchStar;
    [SerializeField]
    private AudioClip fallFood;
    [SerializeField]
    private AudioClip selectHead;
    [SerializeField]
    private AudioClip dianhan;

    /// <summary>
    /// The most recently awoken instance becomes the static one. Its object is kept across scene
    /// loads, so later scenes can still reach it.
    /// </summary>
    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    public void ResetMusic()
    {
        musicSource.Play();
    }
    public void PlayTouchStar()
    {
        soundSource.PlayOneShot(touchStar);
    }
    public void PlayFallFood()
    {
        soundSource.PlayOneShot(fallFood);
    }
    public void PlaySelectHead()
    {
        soundSource.PlayOneShot(selectHead);
    }
    public void PlayDianhan()
    {
        soundSource.PlayOneShot(dianhan);
    }
}
