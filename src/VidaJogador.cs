/*
 * Tracks player health and a level timer and shows the death screen. PerdeVida removes one life
 * through ControleDoJogo.cj with a 2-second immunity, resizes the health bar and calls Morreu at
 * zero; Update counts down 200 seconds and blinks the player during immunity. GetTempo freezes the
 * timer and returns the time left.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VidaJogador : MonoBehaviour
{

    public GameObject TelaMorte,Botoes,admob;
    public Image BarraVida;   

    private float vidaMaxima;
    private float vidaAtual;
    public Text ExibeTempo;
    public bool vivo = true;
    private float contagem = 200;
    private bool paraContagem;
    /// <summary>
    /// Overwritten with Time.time plus 2 on each accepted hit.
    /// </summary>
    private float tempoDano = 2f;
    public bool sofreuDano;
    public GameObject jogador;

    public AudioClip[] Audios;
    public AudioSource AudioPrincipal;

    void Start()
    {
        vidaMaxima = ControleDoJogo.cj.VidaMaxima();
        vidaAtual = ControleDoJogo.cj.GetVidas();

        jogador = GameObject.Find("Jogador");
        paraContagem = false;
    }

    void Update()
    {
        if (vivo && !paraContagem)
        {
            if (contagem > 0)
            {
                contagem -= Time.deltaTime;
                // Shows whole seconds, rounded: 199.6 is shown as 200.
                ExibeTempo.text = contagem.ToString("F0");
            }

            else
            {
                // Morreu sets vivo to false, so the timer stops and this branch runs once.
                Morreu();
            }
        }


        if (sofreuDano)
        {
            
            jogador.GetComponent<Movimentacao>().DanoPisca(0);
            if (Time.time > tempoDano)
            {
                sofreuDano = false;
                jogador.GetComponent<Movimentacao>().DanoPisca(1);
            }
        }
    }

    public void PerdeVida()
    {
        if (!sofreuDano)
        {
            sofreuDano = true;
            tempoDano = Time.time + 2f;

            ControleDoJogo.cj.SetVidas(-1);
        vidaAtual = ControleDoJogo.cj.GetVidas();
        AtualizaVida();

        if (vidaAtual <= 0)
        {

            Morreu();
          
        }


        }
        

    }

    public float GetTempo()
    {
        paraContagem = true;

        return contagem;
    }

    public void AudioDano()
    {
        if(ControleDoJogo.cj.GetVidas() != 0)
         {
             AudioPrincipal.clip = Audios[1];
             AudioPrincipal.Play();
         }

    }

    public void Morreu()
    {
        TelaMorte.SetActive(true);
        Botoes.SetActive(false);
        ControleDoJogo.cj.SetMortes(1);
        AudioPrincipal.clip = Audios[0];
        AudioPrincipal.loop = false;
        AudioPrincipal.Play();
        vivo = false;
        // Time.timeScale 0 freezes the game under the death menu until a menu button sets it back
        // to 1.
        Time.timeScale = 0;
        // When the death count read back from ControleDoJogo.cj equals 2, an ad is shown and
        // IniciaMorte is called.
        if(ControleDoJogo.cj.GetMortes() == 2)
        {
            admob.GetComponent<Admob>().ExibeAnuncio();
            ControleDoJogo.cj.IniciaMorte();
        }
    }

    // Atualiza quanto de vida falta transformando a barra para vazia
    public void AtualizaVida()
    {
        // The bar is 164 wide at full life: 2 of 3 lives gives about 109.3, with the height fixed
        // at 40.
        BarraVida.rectTransform.sizeDelta = new Vector2(vidaAtual / vidaMaxima * 164, 40);
    }

    public void VoltaParaMenu()
    {
        SceneManager.LoadScene("SelecaoFases");
    }
}
