/*
 * Holds the boss's sound clips and plays them on the object's AudioSource: Audios[0] for damage,
 * Audios[1] for death.
 */
using UnityEngine;

public class ChefeAudio : MonoBehaviour
{
    public AudioClip[] Audios;

    public AudioSource TocaAudio;

    // Start is called before the first frame update
    void Start()
    {
        TocaAudio = gameObject.GetComponent<AudioSource>();
    }

    public void AudioDanoChefe()
    {
        TocaAudio.clip = Audios[0];
        TocaAudio.Play();
    }

    public void AudioMorteChefe()
    {
        TocaAudio.clip = Audios[1];
        TocaAudio.Play();
    }

}
