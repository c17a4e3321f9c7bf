/*
 * When a collider tagged enemynew enters this trigger, it shows the shared manager's fire effect
 * and schedules level failure four seconds later.
 */
using UnityEngine;

public class collisionrroad : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "enemynew")
        {

            Debug.Log("Trigger Collsion done dear");

            Gamemanagermain.Instance.particlesfirenew.SetActive(true);

            Gamemanagermain.Instance.onlevelfailinvoke();
        }
    }
}
