/*
 * Moves an enemy left or right at vel units per second, turning around on "LimiteInimigo" triggers
 * and mirroring its sprite to match. Touching the player knocks them away and costs a life;
 * entering a "Morte" trigger destroys the enemy.
 */
using UnityEngine;

public class Inimigo : MonoBehaviour
{
    public Transform inimigo;
    public Rigidbody2D inimigoRb;
    public GameObject jogador;
    private float forcaHorizontal;
    private AudioSource TocaAudio;

    private bool face = true;
    private float forcaVertical =6f;
    public float vel = 2.2f;
    public  AudioClip[] Audios; 


    public void Start()   
    {
        TocaAudio = gameObject.GetComponent<AudioSource>();
        jogador = GameObject.FindGameObjectWithTag("Player");

    }


    private void FixedUpdate()
    { 
        // vel positiva-anda para direita;vel negativa-anda para esquerda
        
            transform.Translate(new Vector2(vel * Time.deltaTime, 0));

        // Flip runs only when the sign of vel disagrees with face, so a zero speed leaves the
        // facing unchanged.
        if (vel > 0 && !face)
            Flip();

        else if(vel <0 && face)
            Flip();
            
    }

    // Girar a sprite do inimigo, faz outro objetos.
    private void Flip()
    {
        face = !face;
        Vector3 aux = inimigo.localScale;
        aux.x *= -1;
        inimigo.localScale = aux;

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            forcaHorizontal = 4;
            // Pushes the player away from the enemy: a player on the left gets -4 horizontally,
            // one on the right +4, both with 6 upward.
            if ( collision.transform.position.x < transform.position.x )
                forcaHorizontal *= -1;


            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(forcaHorizontal,forcaVertical),ForceMode2D.Impulse);
            collision.gameObject.GetComponent<VidaJogador>().PerdeVida();
            TocaAudio.clip = Audios[0];
            TocaAudio.Play();

        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("LimiteInimigo"))
        {
            vel *= -1;
        }


        if (collision.gameObject.CompareTag("Morte"))
        {
            Destroy(gameObject
             , 0);
        }
    }

    public void SomMorte()
    {
        TocaAudio.clip = Audios[1];
        TocaAudio.Play();

    }
}
