using UnityEngine;

public class Vitoria : MonoBehaviour
{
    public GameObject TelaVitoria, Botoes;
    // The value MaxFaseLiberado takes when this level is won: 1 on level 1 opens level 2.
    public int FaseLiberada;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // The time left stops and its whole seconds are added to the score, which is then posted.
            int tempo = (int)collision.gameObject.GetComponent<VidaJogador>().GetTempo();
            ControleDoJogo.cj.setPontos(tempo);
            collision.gameObject.GetComponent<Movimentacao>().AtualizaPontuacao();
            ControleDoJogo.cj.AddPontos(ControleDoJogo.cj.GetPontos(), "LEADERBOARD_ID_PONTOS");

            // An earlier level won again never locks the levels after it.
            if (PlayerPrefs.GetInt("MaxFaseLiberado") < FaseLiberada)
            {
                PlayerPrefs.SetInt("MaxFaseLiberado", FaseLiberada);
            }

            TelaVitoria.SetActive(true);
            Botoes.SetActive(false);
            Time.timeScale = 0;
        }
    }
}
