/*
 * Death-menu buttons; both set Time.timeScale back to 1, which the death screen set to 0, before
 * loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuMorte : MonoBehaviour
{

    public void TelaSelecaoFases()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("SelecaoFases");
    }
    public void ReiniciaFase()
    {

        Time.timeScale = 1;

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        ControleDoJogo.cj.IniciaVida();
        ControleDoJogo.cj.IniciaMoedas();

    }
}
