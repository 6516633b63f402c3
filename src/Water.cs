/*
 * Spawns the wave sprites starting from this object's position and copies the inspector height and
 * speed into statics that each Wave reads. Each spawned wave gets its index as offset, a name
 * numbered from 1, and a random sprite from the first three.
 */
using System;
using UnityEngine;

public class Water : MonoBehaviour {
    public Sprite[] wave;
    public float waveHeight_;
    public float speed_;
    public static float waveHeight;
    public static float speed;
    public int waves;
    public GameObject waveObj;
    private GameObject newWave;
    public static float offsetHeight;
    void Start () {
		waveHeight = waveHeight_;
		speed = speed_;
		// The height is split into equal steps, e.g. height 2 over 4 waves gives 0.5.
		offsetHeight = waveHeight / waves;
		for (float i = 0; i < waves; i++) {
			float y; float z;
			// Even indexes sit half a height higher at z 0.5; x advances 1.5 per index, so i = 3
			// lands 4.5 to the right.
			if (i % 2 == 0) {
				z = 0.5f; y = waveHeight/2;
			} else {
                z = 0; y = 0;
            }

			newWave = Instantiate(waveObj, transform.position + new Vector3(i/2*3,y,z), Quaternion.identity);
            newWave.transform.name = "wave" + (i+1);
            newWave.gameObject.GetComponent<Wave>().offset = i;
            newWave.gameObject.GetComponent<SpriteRenderer>().sprite = wave[UnityEngine.Random.Range(0, 3)];

        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
