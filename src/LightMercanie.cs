/*
 * Makes a light flicker: while t1 is under 2 s it dims toward 20% of its starting intensity, then
 * brightens for 2 s and repeats. The random start staggers the lights.
 */
using UnityEngine;

public class LightMercanie : MonoBehaviour {

	float t1 = 0;
	float t2 = 0;
	float interval = 2;
	float def_int = 1;
	float koof = 0.2f;
	// Use this for initialization
	void Start () {
		t1 = Random.value * interval;
		def_int = light.intensity;
	}
	
	// Update is called once per frame
	void Update () {
		t1 += Time.deltaTime;
		if (t1 > interval) {

			if (light.intensity < def_int) {
				light.intensity += Time.deltaTime * 3f;
			}

			t2 += Time.deltaTime;
			if (t2 > interval) {
				t1 = 0;
				t2 = 0;
			}
		} else {
			if (light.intensity > def_int * koof) {
				light.intensity -= Time.deltaTime * 3f;
			}
		}
	}
}
