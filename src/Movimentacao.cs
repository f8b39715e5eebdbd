/*
 * Controls the player: walking from h, jumping and attacking from keys or on-screen buttons, a
 * ground check, animation state, and coin pickup that updates the coin and score text. Jumps and
 * attacks store time stamps that block repeats, and Update clears them once their time passes.
 * Start resets points, coins and lives on ControleDoJogo.cj and sets Time.timeScale to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Movimentacao : MonoBehaviour
{
    public float vel = 7f;
    public Transform jogador;
    public float force = 14f;
    /// <summary>
    /// Horizontal input set by Andar; it scales vel, so 1 moves 7 units per second to the right by
    /// default and 0 stops.
    /// </summary>
    private float h;
    /// <summary>
    /// Time after which another jump is allowed.
    /// </summary>
    private float tempoPulo;
    private bool caindo;
    /// <summary>
    /// Time at which the current attack animation ends.
    /// </summary>
    private float atacando;
    private bool verifica_ataque;
    private bool face = true;
    private bool puloLiberado = true;

    public bool chao;
    /// <summary>
    /// Set by a successful jump and cleared only on landing, after caindo has been set in the air.
    /// </summary>
    private bool pulando;
    public Color[] transparente;


    public Rigidbody2D JogadorRB;
    public Transform verifica_chao;
    public Animator anim;

    private bool TravaMovimento;
    public SpriteRenderer cor;
    public Text textoMoeda, Pontuacao;

    public AudioClip[] Audios;
    public AudioSource  TocaAudio;
     

    // Start is called before the first frame update
    void Start()
    {
        TocaAudio = gameObject.GetComponent<AudioSource>();
        ControleDoJogo.cj.IniciaPontos();
        ControleDoJogo.cj.IniciaMoedas();
        ControleDoJogo.cj.IniciaVida();
        AtualizaPontuacao();
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

        // TravaMovimento only blocks walking; jumps and attacks still go through.
        if (!TravaMovimento)
            transform.Translate(new Vector2(h * vel * Time.deltaTime, 0));


        textoMoeda.text = ControleDoJogo.cj.GetMoedas().ToString();
        
        if (Input.GetKeyDown(KeyCode.W) )
        {
        
              Pulo();
        
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
             
              Ataque();

        }

        if (h > 0 && !face)
            Flip();

        else if (h < 0 && face)
            Flip();


        //verifica se o jogador esta no chao
        chao = Physics2D.Linecast(transform.position, verifica_chao.position, 1 << LayerMask.NameToLayer("Plataforma"));


        // Verifica o jogador ir para o chao
        if (caindo && chao)
        {

            // Landing needs both flags: caindo is set only while airborne after a jump, so
            // standing on the ground without jumping never clears pulando here.
            caindo = false;
            pulando = false;
        }

        if (h == 0 && !pulando)
        {
            Animacoes(1);

        }

        else
        {
            // Reached when moving or still flagged as jumping; the check below overrides it with
            // the jump animation while airborne.
            Animacoes(2);

        }

        if (!chao && pulando)
        {
            // Sets caindo so the next grounded frame ends the jump.
            Animacoes(3);
            caindo = true;
        }

        // verifica o tempo do ataque para aptar para a animacao de andar
        if (verifica_ataque && Time.time > atacando)
        {
            // Clears both attack flags, since either kind of attack may be playing.
            anim.SetBool("Ataque_Chao", false);
            anim.SetBool("Pulando_Ataque", false);
            verifica_ataque = false;
        }

        if(!puloLiberado && Time.time > tempoPulo)
        {
            // Example: a jump at 3.0 s blocks jumping until after 3.8 s, even if the player lands
            // sooner.
            puloLiberado = true;
        }
            
    }
    // fazer a animcao do jogador
    private void Animacoes(int Numero_anin)
    {
        // Codes 1 to 3 set one movement animation and clear the other two; 4 and 5 only raise an
        // attack flag, which Update clears later.
        if (Numero_anin == 1)
        {
            anim.SetBool("Parado", true);
            anim.SetBool("Andando", false);
            anim.SetBool("Pulando", false);

        }

        else if (Numero_anin == 2)
        {
            anim.SetBool("Andando", true);
            anim.SetBool("Parado", false);
            anim.SetBool("Pulando", false);
        }

        else if (Numero_anin == 3)
        {
            anim.SetBool("Pulando", true);
            anim.SetBool("Parado", false);
            anim.SetBool("Andando", false);
        }

        else if (Numero_anin == 4)
        {

            anim.SetBool("Ataque_Chao", true);
        }
        else if (Numero_anin == 5)
        {

            anim.SetBool("Pulando_Ataque", true);
        }




    }
    // movimarna o jogador com botoes virtuais
    public void Andar(float Direcao)
    {
        h = Direcao;
    }

    // espelhar personagem
    private void Flip()
    {
        face = !face;
        Vector3 aux = jogador.localScale;
        aux.x *= -1;
        jogador.localScale = aux;

    }

    // fazer o jogador pular
    public void Pulo()
    {
        // Requires ground contact and an expired cooldown, so presses in mid-air or in quick
        // succession do nothing.
        if (chao && puloLiberado)
        {
            JogadorRB.AddForce(new Vector2(0f, force), ForceMode2D.Impulse);
            // Cancels a grounded attack animation so the jump animation can play.
            anim.SetBool("Ataque_Chao", false);
            pulando = true;
            tempoPulo = Time.time + 0.8f;
            puloLiberado = false;

            TocaAudio.clip = Audios[0];
            TocaAudio.volume = 0.4f;
            TocaAudio.Play();
        }

        
    }


    public void Ataque()
    {
        // An attack cannot start while another is playing; grounded attacks last 0.8 s and
        // airborne ones 0.6 s, each with its own clip.
        if (!verifica_ataque && chao)
        {
            Animacoes(4);
            atacando = Time.time + 0.8f;
            verifica_ataque = true;

            TocaAudio.clip = Audios[1];
            TocaAudio.volume = 1f;
            TocaAudio.Play();

        }

        else if (!verifica_ataque && !chao)
        {
            Animacoes(5);
            atacando = Time.time + 0.6f;
            verifica_ataque = true;

            TocaAudio.clip = Audios[2];
            TocaAudio.volume = 1f;
            TocaAudio.Play();
        }
    }

    // saber dano do jogador e colocar cor diferente no sprites
    public void DanoPisca(int pisca)
    {

        // Index 1 is the normal colour and 0 the damage colour, matching how VidaJogador calls it
        // during and after immunity.
        if (pisca == 1)
            cor.color = transparente[1];
        else
            cor.color = transparente[0];

    }

    // audio de dano do jogador 
    public void AudioDano()
    {
        TocaAudio.clip = Audios[3];
        TocaAudio.volume = 1f;
        TocaAudio.Play();

    }

    private void OnTriggerEnter2D(Collider2D objeto)
    {
        
        // saber se jogador pegou uma moeda
        if (objeto.gameObject.CompareTag("Moeda"))
        {
            Destroy(objeto.gameObject);

            // Se pegou a moeda, ganha +1 moeda
            ControleDoJogo.cj.SetMoedas(1);

            TocaAudio.clip = Audios[4];
            TocaAudio.volume = 0.3f;
            TocaAudio.Play();
            // Each coin also adds 4 points; the score text is refreshed at once, while the coin
            // text is refreshed every frame in Update.
            ControleDoJogo.cj.setPontos(4);
            AtualizaPontuacao();

        }
    }
    public void AtualizaPontuacao()
    {
        Pontuacao.text = "Pontos: " + ControleDoJogo.cj.GetPontos().ToString();
    }


    public void TravaMovimentacao()
    {
        TravaMovimento = true;
    }

    public void LiberaMovimentacao()
    {
        TravaMovimento = false;
    }
}
