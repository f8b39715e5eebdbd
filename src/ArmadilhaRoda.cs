/*
 * Spinning wheel trap that turns about its z axis every physics step. On contact with the player
 * it launches them upward by impulso, takes a life and plays Audios[0].
 */
using UnityEngine;

public class ArmadilhaRoda : MonoBehaviour
{
    Transform roda;
    public int velocidade;
    public int impulso;
    private AudioSource TocaAudio;
    public AudioClip[] Audios;
    // Start is called before the first frame update
    void Start()
    {
        roda = transform;
        TocaAudio = gameObject.GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {
        // velocidade is degrees per fixed step, so the spin rate follows the physics timestep; a
        // negative value spins the other way.
        roda.Rotate(new Vector3(0f,0f,velocidade));
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, impulso), ForceMode2D.Impulse);
            collision.gameObject.GetComponent<VidaJogador>().PerdeVida();
            TocaAudio.clip = Audios[0];
            TocaAudio.Play();

        }
    }
}
