/*
 * Moves a platform sideways at vel units per second, reversing on "LimitePlataforma" triggers, and
 * parents the Jogador object to plataforma while the player touches it so the player rides along;
 * ending the contact unparents it.
 */
using UnityEngine;

public class PlataformaMovel1 : MonoBehaviour
{
    public GameObject Jogador;
    public GameObject plataforma;
    public float vel = 2.2f; 
    

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector2(vel * Time.deltaTime, 0));
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("LimitePlataforma"))
        {
            vel *= -1;
        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Jogador.transform.SetParent(plataforma.transform);
        }

    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Jogador.transform.SetParent(null);
        }

    }
}
