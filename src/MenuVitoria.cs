/*
 * Victory-menu buttons that return to level selection, replay the current level, or show an ad and
 * load the scene named in FaseSeguinte.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuVitoria : MonoBehaviour
{
    public string FaseSeguinte;
    public GameObject admob;

    public void TelaSelecaoFases()
    {
        Time.timeScale = 1;

        SceneManager.LoadScene("SelecaoFases");
    }
    public void ReiniciaFase()
    {

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }

    public void ProximaFase()
    {
        // The ad is requested before the next level's scene load starts.
        admob.GetComponent<Admob>().ExibeAnuncio();
        SceneManager.LoadScene(FaseSeguinte);

    }


    public void AbrirLideresUI()
    {
        ControleDoJogo.cj.AbreUiLideres();
    }

}
