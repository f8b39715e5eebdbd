using UnityEngine;

public class AtivaSapo : MonoBehaviour
{
    public GameObject Sapo;
    // Start is called before the first frame update
    void Start()
    {
        Sapo = GameObject.Find("Sapo");
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Only sets ativo. Nothing in this class ever clears it.
            Sapo.GetComponent<Sapo>().ativo = true;
            
        }
    }
}
