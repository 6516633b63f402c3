/*
 * Spins this object about the z axis at four degrees per second.
 */
using UnityEngine;

public class Sky : MonoBehaviour {
    void Start () {
	}
	void Update () {
		transform.Rotate (Time.deltaTime * new Vector3 (0, 0, 4));
	}
}
