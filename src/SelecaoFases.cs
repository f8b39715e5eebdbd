/*
 * Level-select screen: reads the highest unlocked level index from PlayerPrefs and shows the
 * buttons for levels 2 to 6 to match, in place of their locked versions. Other buttons load a
 * scene by name, quit, or open the achievement and leaderboard screens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelecaoFases : MonoBehaviour
{
    public GameObject 
        Fase2, Fase2Travado,
        Fase3, Fase3Travado,
        Fase4, Fase4Travado,
        Fase5, Fase5Travado,
        Fase6, Fase6Travado;

    private int MaxFaseLiberado;

    void Start()
    {
        if (PlayerPrefs.HasKey("MaxFaseLiberado"))
        {
            MaxFaseLiberado = PlayerPrefs.GetInt("MaxFaseLiberado");
        }

        else
        {
            // With no saved key, only the first level is open.
            MaxFaseLiberado = 0;
        }

        LiberaFase();
        
    }

  


    public void abreFase(string fase)
    {
        SceneManager.LoadScene(fase);
    }

    public  void LiberaFase()
    {
        // Thresholds are cumulative: a saved value of 3 unlocks levels 2, 3 and 4, and any value
        // of 5 or more unlocks all of them. Objects above the value keep their scene state.
        if(MaxFaseLiberado >= 1)
        {
            Fase2.SetActive(true);
            Fase2Travado.SetActive(false);

        }

        if (MaxFaseLiberado >= 2)
        {
            Fase3.SetActive(true);
            Fase3Travado.SetActive(false);

        }

        if (MaxFaseLiberado >= 3)
        {
            Fase4.SetActive(true);
            Fase4Travado.SetActive(false);

        }

        if (MaxFaseLiberado >= 4)
        {
            Fase5.SetActive(true);
            Fase5Travado.SetActive(false);

        }
        if (MaxFaseLiberado >= 5)
        {
            Fase6.SetActive(true);
            Fase6Travado.SetActive(false);

        }

    }

    public void SairJogo()
    {
        Application.Quit();
    }


    // Acessando UI
    public void BotaoConquista()
    {
        ControleDoJogo.cj.AbreUiConquista();
    }

    public void BotaoLideres()
    {
        ControleDoJogo.cj.AbreUiLideres();
    }
}
