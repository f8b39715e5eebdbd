using UnityEngine;

public class MorteJogador : MonoBehaviour
{
    public GameObject Anuncio;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Any trigger with this script kills the player at once, whatever life is left.
            collision.gameObject.GetComponent<VidaJogador>().Morreu();
        }
    }
}
