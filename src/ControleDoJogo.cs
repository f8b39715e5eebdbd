/*
 * Keeps run-wide state (lives, coins, score, area and deaths) in one persistent instance reached
 * through the static cj. It also wraps Google Play Games sign-in, achievements and leaderboards.
 * The counter setters add a delta rather than assign, and the Inicia methods reset the counters;
 * SetArea is the only plain assignment.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;


public class ControleDoJogo : MonoBehaviour
{

    public static ControleDoJogo cj;
    private int vidas = 3;
    private int moedas;
    private int pontuacao;
    private int area;
    private int mortes;

    void Awake()
    {
        // The first instance becomes cj, sets up Play Games once and survives scene loads. Any
        // later copy, such as one placed in another scene, destroys itself, so the counters are
        // not reset.
        if (cj == null)
        {
            cj = this;

            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.Activate();

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void SetVidas(int vida)
    {
        // Pass a negative value to take lives away. No bound is enforced, so the count can drop
        // below zero or rise above 3.
        vidas += vida;
    }

    public void IniciaVida()
    {
        vidas = 3;
    }

    public int GetVidas()
    {
        return vidas;
    }

    public int VidaMaxima()
    {
        return vidas;
    }

    public void SetMoedas(int moeda)
    {
        moedas += moeda;
    }

    public int GetMoedas()
    {
        return moedas;
    }

    public void IniciaMoedas()
    {
       moedas = 0;
    }

    public void setPontos(int adiciona)
    {
        pontuacao += adiciona;
        if (!PlayerPrefs.HasKey("200Pontos"))
        {
            // Above 199 means 200 or more. For example, at 190 a 10-point kill reaches 200 and
            // triggers the report. Later scores keep reporting until the flag is saved.
            if (GetPontos() > 199)
            {
                // The flag is saved only once the report succeeds, so a failed one is tried again.
                ControleDoJogo.cj.DesbloquearConquista("ACHIEVEMENT_ID_200_POINTS", (bool success) => {
                    if (success) PlayerPrefs.SetInt("200Pontos", 1);
                });
            }
        }
    }

    public void SetMortes(int _mortes)
    {
        mortes += _mortes;
    }

    public int GetMortes()
    {
        return mortes;
    }

    public void IniciaMorte()
    {
        mortes = 0;
    }

    public int GetPontos()
    {
        return pontuacao;
    }

    public void IniciaPontos()
    {
        pontuacao = 0;
    }

    public int GetArea()
    {
        return area;
    }

    public void SetArea(int _area)
    {
        area = _area;
    }

    //
    //  Funções referentes a google Play.
    //

    public void LogarGooglePlay()
    {
        // Callback results are ignored here and in the calls below, unless DesbloquearConquista's
        // caller hands one on.
        Social.localUser.Authenticate((bool success) => {
        });
    }

    public void DesbloquearConquista(string id, System.Action<bool> concluido = null)
    {
        // Reporting 100 percent progress unlocks the achievement. A missing callback is replaced
        // by a no-op, so ReportProgress always receives one.
        Social.ReportProgress(id, 100.0, concluido ?? ((bool success) => { }));
    }

    public void ProgressoConquista(string id, int progresso)
    {
        // Adds progresso steps to an incremental achievement.
        PlayGamesPlatform.Instance.IncrementAchievement(id, progresso, (bool success) => { });
    }

    public void AddPontos(int pontos, string id)
    {
        Social.ReportScore(pontos ,id , (bool success) => {});
    }

    public void AbreUiConquista()
    {
      
        Social.ShowAchievementsUI();
        
    }

    public void AbreUiLideres()
    {
        Social.ShowLeaderboardUI();
    }


}
