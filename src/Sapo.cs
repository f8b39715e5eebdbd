/*
 * Controls a frog enemy that jumps and drifts sideways only while ativo is set, hurts and knocks
 * back the player on contact, and is removed together with the AtivaSapo object on a "Morte"
 * trigger. Movimenta starts a jump with a vertical impulse plus sideways drift, and Para stops the
 * drift; both do nothing while ativo is false.
 */
using UnityEngine;

public class Sapo : MonoBehaviour
{
    public Transform inimigo;
    public Rigidbody2D InimgoRB;

    private float forcaHorizontal;
    
    private float forcaVertical = 6f;

    private AudioSource TocaAudio;
    public  AudioClip[] Audios;
    public GameObject jogador;

    public bool ativo;
    public GameObject AtivaSapo;

    public float forcaPulo, velocidade;
    public bool IniciaPulo;

    void Start()
    {
        // Start replaces any references set in the inspector with this object's own components and
        // the scene's "Player" and "AtivaSapo" objects.
        inimigo = gameObject.GetComponent<Transform>(); 
        InimgoRB = gameObject.GetComponent<Rigidbody2D>();

        TocaAudio = gameObject.GetComponent<AudioSource>();
        jogador = GameObject.FindGameObjectWithTag("Player");
        AtivaSapo = GameObject.Find("AtivaSapo");
        
    }

    // Update is called once per frame
    void Update()
    {
        if (IniciaPulo)
        {
            // The drift runs every frame at velocidade units per second until Para clears
            // IniciaPulo.
            transform.Translate(new Vector2(velocidade*Time.deltaTime,0  ));
        }
    }

    // Mvoimentar o sapo atraves de um gatilho
    // ichamada no controle desse sapo, bloquei de programação
    private void Movimenta()
    {
        if (ativo)
        {
            InimgoRB.AddForce(new Vector2(0,forcaPulo), ForceMode2D.Impulse);
            IniciaPulo = true;
        }
    }

    private void Para()
    {
        if (ativo)
        {
            IniciaPulo = false;
        }
    }


    // Condição de danos do sapo
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            forcaHorizontal = 4;
            // Same knockback as Inimigo: 4 away from the frog and 6 upward.
            if (collision.transform.position.x < transform.position.x)
                forcaHorizontal *= -1;

            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(forcaHorizontal, forcaVertical), ForceMode2D.Impulse);
            collision.gameObject.GetComponent<VidaJogador>().PerdeVida();
            TocaAudio.clip = Audios[0];
            TocaAudio.Play();

        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Morte"))
        {
            Destroy(gameObject, 0);
            Destroy(AtivaSapo, 0);
        }
    }

    public void SomMorte()
    {
        TocaAudio.clip = Audios[1];
        TocaAudio.Play();

    }


}
