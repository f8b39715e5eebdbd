/*
 * Swings a chain back and forth by rotating it at vel degrees per second, reversing when its
 * whole-degree z angle is between 92 and 98 or exactly 267.
 */
using UnityEngine;

public class Guilhotina : MonoBehaviour
{
    public Transform Corrente;
    public float vel = 40f;


    private void FixedUpdate()
    {
        if ((int)Corrente.rotation.eulerAngles.z > 91)
        {
            if ((int)Corrente.rotation.eulerAngles.z < 99)
                vel *= -1;

        }

        if((int) Corrente.rotation.eulerAngles.z == 267)
        {
            vel *= -1;
        }
            
            Corrente.Rotate(new Vector3(0, 0, vel*Time.deltaTime));
    }
}
