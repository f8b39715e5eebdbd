/*
 * Drives a boss that throws stones at the player on a cooldown, flashes after each hit and throws
 * faster as it loses life, then dies when its life runs out. Update starts the attack animation
 * when the cooldown expires, and AtiraPedra fires the stone and re-arms the cooldown, so the two
 * alternate through ControleTiro. TiraVida lowers life, picks the next flash length and throw
 * interval, and either starts the flash or plays the death sequence. Nothing attacks until
 * AtivaGorila sets vivo, since it starts false.
 */
using UnityEngine;

public class Gorila : MonoBehaviour
{
    public GameObject EnemyBulletGO;
    public Transform PosicaoInicialBala; 
    public Animator anim;
    public GameObject DisparaPedraAduio;
    public Transform Vitoria;
    public Transform Jogador;

    /// <summary>
    /// True while waiting for the next throw; cleared once an attack starts so Update does not
    /// start it again before AtiraPedra runs.
    /// </summary>
    private bool ControleTiro;
    private float TempoTiro;
    private float tempoDano;
    private int vida = 5;
    public bool sofreuDano;
    private bool vivo;
    public Color[] transparente;
    public SpriteRenderer cor;
    public AudioClip[] Audios;
    public AudioSource  TocaAudio;
    /// <summary>
    /// Seconds the boss stays flashing and ignores further damage after a hit.
    /// </summary>
    private float NivelChefe = 3f;
    /// <summary>
    /// Seconds between throws, added to Time.time in AtiraPedra.
    /// </summary>
    private float VelocidadeTiro = 2.2f;


    // Start is called before the first frame update
    void Start()
    {
        ControleTiro = true;

        TocaAudio = gameObject.GetComponent<AudioSource>();

    }

    void Update()
    {
        if (ControleTiro)
        {
            if (vivo)
            {
                if (Time.time > TempoTiro)
                {
                    anim.SetBool("Atacando", true);
                    anim.SetBool("Parado", false);
                    ControleTiro = false;
                }
            }
        }

        if (sofreuDano)
        {
            // Sets the damage colour on every frame of the flash, then restores the normal colour
            // once when tempoDano passes.
            DanoPisca(0);
            if(Time.time > tempoDano)
            {
                sofreuDano = false;
                DanoPisca(1);

            }
        
        }
    }

    // Animacao na cena
    public void AnimacaoParado()
    {
        anim.SetBool("Atacando", false);
        anim.SetBool("Parado",true);
    }

    // atira na posicao do jogador
    private void AtiraPedra()
    {
        // Example: at 10 s with VelocidadeTiro 1.8, the next attack may start after 11.8 s.
        TempoTiro = Time.time + VelocidadeTiro;
        ControleTiro = true;
        // Aims at the object named "Dano" rather than at the player transform; the stone
        // normalises this offset itself.
        GameObject Seta = GameObject.Find("Dano");

        var EnemyBullet = Instantiate(EnemyBulletGO);
        EnemyBullet.transform.position = PosicaoInicialBala.position;

        Vector2 _direcao = Seta.transform.position - EnemyBullet.transform.position;
        EnemyBullet.GetComponent<Pedra>().SetDirecao(_direcao);
        TocaAudio.clip = Audios[0];

        TocaAudio.Play();

    }

    public void TiraVida(int _vida)
    {
        if (!sofreuDano)
        {
            // Damage is ignored while sofreuDano is set, so repeated hits inside the flash window
            // do not count.
            vida -= _vida;
        

        // gorila aumentar velocidade a cada dano que ele recebe ficando mais dificil passar por ele 

            if(vida == 5)
            {
                NivelChefe = 2f;
                VelocidadeTiro = 2f;
            }

            else if (vida == 4)
            {
                // Example: a 1-point hit from 5 life leaves 4, giving a 2.5 s flash and a throw
                // every 1.8 s; at 1 life throws come every second.
                NivelChefe = 2.5f;
                VelocidadeTiro = 1.8f;
            }

            else if (vida == 3)
            {
                NivelChefe = 2.6f;
                VelocidadeTiro = 1.5f;
            }

            else if(vida == 2)
            {
                NivelChefe = 2.8f;
                VelocidadeTiro = 1.2f;
            }

            else if(vida == 1)
            {
                NivelChefe = 3f;
                VelocidadeTiro = 1f;
            }

            if (vida > 0 )
            {
                sofreuDano = true;
                // Schedules the end of the flash that Update checks.
                tempoDano = Time.time + NivelChefe;
                DisparaPedraAduio.GetComponent<ChefeAudio>().AudioDanoChefe();
            }

            else
            {
                // A hit larger than the remaining life also kills the boss.
                vivo = false;
                DisparaPedraAduio.GetComponent<ChefeAudio>().AudioMorteChefe();

                // Disabling the collider stops further hits and player contact during the death
                // animation.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;

                anim.SetBool("Atacando", false);
                anim.SetBool("Parado", false);
                anim.SetBool("Morrendo", true);

            }

        }
    }

    public void DanoPisca(int pisca)
    {
        if (pisca == 1)
            cor.color = transparente[1];
        else
            cor.color =transparente[0];
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // The knockback always pushes left and up, whichever side the player touches from.
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-5f, 4f), ForceMode2D.Impulse);
            collision.gameObject.GetComponent<VidaJogador>().PerdeVida();

            TocaAudio.clip = Audios[1];

            TocaAudio.Play();



        }
    }

    // Abrir vitoria aberta no final da animacao de morte

    public void AbreVitoria()
    {
        // Moves the victory object onto the player's position.
        Vitoria.position = Jogador.position; 
    }

    public void AtivaGorila()
    {
        vivo = true;
    }
}
