/*
 * Moves a bee enemy: each physics step it drifts toward the player's "Dano" transform while
 * perseguir is set, or back to PosicaoCasa otherwise, and mirrors itself to face the player.
 * Touching the player knocks them away and upward, costs a life and plays the sting clip. The
 * attack script calls SomMorte when the bee dies.
 */
using UnityEngine;


public class Abelha : MonoBehaviour
{
    public bool perseguir;
    public Transform PosicaoAbelha;
    public Transform PosicaoCasa;
    public Transform PosicaoJogador;
    public GameObject jogador;
    public bool face;
    /// <summary>
    /// Fraction of the remaining distance covered per physics step. At 0.02 a bee 10 units away
    /// moves 0.2 units, so it slows as it closes in.
    /// </summary>
    public float velocidade = 0.02f;
    private float forcaHorizontal;
    private AudioSource TocaAudio;
    public AudioClip[] Audios;



    private float forcaVertical = 6f;

    // Use this for initialization
    void Start()
    {
        TocaAudio = gameObject.GetComponent<AudioSource>();
        jogador = GameObject.Find("Jogador");
        PosicaoJogador = GameObject.Find("Dano").GetComponent<Transform>();
    }

    private void FixedUpdate()
    {
        if (perseguir)
        {
            SeguirPersonagem();
        }
        else
        {
            VoltarCasa();
        }
        // Facing is judged against the player even while the bee flies home.
        if (PosicaoAbelha.position.x > PosicaoJogador.position.x)
        {
            PosicaoAbelha.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            PosicaoAbelha.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    void SeguirPersonagem()
    {
        PosicaoAbelha.position = Vector3.Lerp(PosicaoAbelha.position, PosicaoJogador.position, velocidade);
    }

    void VoltarCasa()
    {
        PosicaoAbelha.position = Vector3.Lerp(PosicaoAbelha.position,PosicaoCasa.position,0.03f);
    }

    void Flip()
    {
        face = !face;
        Vector3 charScale = PosicaoAbelha.localScale;
        charScale.x *= -1;
        PosicaoAbelha.localScale = charScale;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Reset to 4 on each hit, then negated when the player is left of the bee, so the push
            // always points away from it.
            forcaHorizontal = 4f;
            if (collision.transform.position.x < transform.position.x)
            {
                forcaHorizontal *= -1f;
            }
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(forcaHorizontal, forcaVertical), ForceMode2D.Impulse);
            collision.gameObject.GetComponent<VidaJogador>().PerdeVida();
            TocaAudio.clip = Audios[0];
            TocaAudio.Play();
        }
    }

    public void SomMorte()
    {
        TocaAudio.clip = Audios[1];
        TocaAudio.Play();
    }

}
