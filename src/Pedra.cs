/*
 * Moves a thrown stone in a straight line and, on hitting the player or scenery, spawns a particle
 * effect, destroys the stone and removes the effect after 2 seconds. A hit on the player also
 * applies knockback, costs a life and plays the damage sound.
 */
using UnityEngine;

public class Pedra : MonoBehaviour
{
    public Vector2 _direcao;
    public float velocidade = 9f;
    public bool EstaAtivo;
    public GameObject Particula;

    
    private void Start()
    {
    }

    private void FixedUpdate()
    {
        // EstaAtivo stays false until SetDirecao, so a stone does not move before it has a
        // direction.
        if (EstaAtivo)
        {
            Vector2 pos = transform.position;
            pos += _direcao * velocidade * Time.deltaTime;
            transform.position = pos;

        }
    }

    // Direcao da pedra
    public void SetDirecao(Vector2 direcao)
    {
        // Normalising keeps the speed equal to velocidade in any direction: an offset of (3, 4)
        // becomes (0.6, 0.8), moving 5.4 and 7.2 units per second.
        _direcao = direcao.normalized;
        EstaAtivo = true;
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        { 
            var Particulas = 
            Instantiate(Particula);


            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-5f, 4f), ForceMode2D.Impulse);
            // The particles appear one unit above the player.
            Particulas.transform.position = collision.gameObject.transform.position + new Vector3(0, 1,0);
            collision.gameObject.GetComponent<VidaJogador>().PerdeVida();
            collision.gameObject.GetComponent<VidaJogador>().AudioDano();
            Destroy(gameObject); 
            Destroy(Particulas,2f);


        }

        
        if (collision.gameObject.CompareTag("Cenario"))
        {
            var Particulas =
                Instantiate(Particula);
            Particulas.transform.position = transform.position;

            Destroy(gameObject);

            // explode a pedra

            Destroy(Particulas, 2f);
        }
    }
   
}
