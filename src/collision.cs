using UnityEngine;

/// <summary>
/// Logs contact with objects tagged "Playertest"; nothing else happens.
/// </summary>
public class collision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnCollisionEnter(Collision col)
    {

        if(col.gameObject.tag=="Playertest")
        {

            Debug.Log("collision working");
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
