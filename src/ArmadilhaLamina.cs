/*
 * Blade trap: when the player collides with it, the player is pushed straight up by impulso, loses
 * a life, and the trap plays Audios[0].
 */
using UnityEngine;

public class ArmadilhaLamina : MonoBehaviour
{
    public int impulso;
    private AudioSource TocaAudio;
    public AudioClip[] Audios;
    // Start is called before the first frame update
    void Start()
    {
        TocaAudio = gameObject.GetComponent<AudioSource>();
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // impulso is set in the inspector; a negative value pushes downward instead.
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f,impulso), ForceMode2D.Impulse);
            collision.gameObject.GetComponent<VidaJogador>().PerdeVida();
            TocaAudio.clip = Audios[0];
            TocaAudio.Play();
                       
        }
    }
}
