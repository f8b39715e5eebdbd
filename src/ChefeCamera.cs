/*
 * LiberaJogador unlocks player movement and then activates the gorilla boss; TravaJogador only
 * locks movement. Both act on objects assigned in the inspector.
 */
using UnityEngine;

public class ChefeCamera : MonoBehaviour
{
    public GameObject Jogador;
    public GameObject Gorila;

    public void LiberaJogador()
    {
        Jogador.GetComponent<Movimentacao>().LiberaMovimentacao();
        Gorila.GetComponent<Gorila>().AtivaGorila();
    }

    public void TravaJogador()
    {
        Jogador.GetComponent<Movimentacao>().TravaMovimentacao();
    }
}
