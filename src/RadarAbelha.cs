using UnityEngine;

public class RadarAbelha : MonoBehaviour
{
    public GameObject abelha;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   /// <summary>
   /// Trigger area that makes the linked bee chase only while the player is inside it.
   /// </summary>
   private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            abelha.GetComponent<Abelha>().perseguir = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            abelha.GetComponent<Abelha>().perseguir = false;
        }
    }
}
