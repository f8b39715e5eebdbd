/*
 * Player attack hitbox: on trigger contact it kills ordinary enemies, bees and frogs, or takes one
 * point of health from the gorilla boss. A kill disables the target's script and box collider so
 * it can neither hurt nor be hit again. It then sets the "Morrendo" animator flag, plays the
 * target's death sound and destroys it after a delay. Each kill adds pontoInimigo to the shared
 * score in ControleDoJogo and asks Movimentacao to refresh the score display.
 */
using UnityEngine;

public class Ataque_1 : MonoBehaviour
{
    public float forcaHorizontal;
    public float forcaVertical;
    float forcaPadrao;
    GameObject jogador;
    public GameObject AtivaSapo;
    int pontoInimigo = 10;


    // Start is called before the first frame update
    void Start()
    {
        // Keeps the inspector value so the sign flip made for a target on the left can be undone
        // after each kill.
        forcaPadrao = forcaHorizontal;
        jogador = GameObject.Find("Jogador");
        AtivaSapo = GameObject.Find("AtivaSapo");
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Inimigo"))
        {
            collision.gameObject.GetComponent<Inimigo>().enabled = false;
            collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;

            // Example: with forcaHorizontal 3, a target left of the attack is pushed with -3, and
            // the value goes back to 3 at the end of the branch.
            if (collision.transform.position.x < transform.position.x)
            {
                forcaHorizontal *= -1f;
            }
            // Lifts all constraints so the impulse can move and rotate the dying body.
            collision.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(forcaHorizontal,forcaVertical),ForceMode2D.Impulse);
            collision.gameObject.GetComponent<Animator>().SetBool("Morrendo",true);
            collision.gameObject.GetComponent<Inimigo>().SomMorte();
            Destroy(collision.gameObject, 2f);
            ControleDoJogo.cj.setPontos(pontoInimigo);
            jogador.GetComponent<Movimentacao>().AtualizaPontuacao();
            forcaHorizontal = forcaPadrao;

        }
        if (collision.gameObject.CompareTag("Abelha"))
        {


            if (collision.transform.position.x < transform.position.x)
            {
                forcaHorizontal *= -1f;
            }
            collision.gameObject.GetComponent<Abelha>().enabled = false;
            collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collision.gameObject.GetComponent<Animator>().SetBool("Morrendo", true);
            collision.gameObject.GetComponent<Abelha>().SomMorte();
            Destroy(collision.gameObject, 1f);
            ControleDoJogo.cj.setPontos(pontoInimigo);
            jogador.GetComponent<Movimentacao>().AtualizaPontuacao();
            forcaHorizontal = forcaPadrao;
        }
        if (collision.gameObject.CompareTag("Sapo"))
        {
            collision.gameObject.GetComponent<Sapo>().enabled = false;
            collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;


            if (collision.transform.position.x < transform.position.x)
            {
                forcaHorizontal *= -1f;
            }
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(forcaHorizontal, forcaVertical), ForceMode2D.Impulse);
            collision.gameObject.GetComponent<Animator>().SetBool("Morrendo", true);
            collision.gameObject.GetComponent<Sapo>().SomMorte();
            Destroy(collision.gameObject, 2f);
            // Removes the frog's activation trigger at once, so it no longer fires for a frog that
            // is being destroyed.
            Destroy(AtivaSapo, 0f);
            ControleDoJogo.cj.setPontos(pontoInimigo);
            jogador.GetComponent<Movimentacao>().AtualizaPontuacao();
            forcaHorizontal = forcaPadrao;

        }
        if (collision.gameObject.CompareTag("Chefe1"))
        {
            // The boss is not killed here: each contact only calls TiraVida(1), and no points are
            // added.
            collision.gameObject.GetComponent<Gorila>().TiraVida(1);
        }
    }
}
