/*
 * Declares a behaviour whose Start and Update are both empty.
 */
using UnityEngine;

public class bullets : MonoBehaviour {
    void Start () {
	
	}

    void Update () {
	
	}
}
