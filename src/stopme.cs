/*
 * Enables male1 at start and destroys this object when it enters a trigger collider tagged stopme.
 */
using UnityEngine;

public class stopme : MonoBehaviour {

   public GameObject male1;

    void Start () {
        male1.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
       

    }
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "stopme"){
			// Unity defers Destroy until the end of the frame, so the log line below still runs.
			Destroy(this.gameObject);
			Debug.Log("the object has been destroyed");
		}
	}
}
