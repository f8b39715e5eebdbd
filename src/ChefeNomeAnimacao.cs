/*
 * Hides the boss name by switching the animator from Fadein to Fadeout.
 */
using UnityEngine;

public class ChefeNomeAnimacao : MonoBehaviour
{
        public Animator anim;


    public void SomeTexto()
    {
        anim.SetBool("Fadein", false);
        anim.SetBool("Fadeout", true);
    }

}
