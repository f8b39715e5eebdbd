using UnityEngine;
using UnityEngine.SceneManagement;

public class TelaInicial : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sign-in is attempted each time the title scene starts.
        ControleDoJogo.cj.LogarGooglePlay();
    }

    public void CarregaMenu()
    {
       SceneManager.LoadScene("SelecaoFases");
    
    }
}
