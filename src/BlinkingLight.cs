/*
 * Toggles the attached Light on and off every blinkEvery seconds, for as long as the coroutine
 * keeps running.
 */
using UnityEngine;
using System.Collections;

public class BlinkingLight : MonoBehaviour {
    [SerializeField]
    float blinkEvery = 0.5f;
	void Start () {
        StartCoroutine(blink());
	}
	IEnumerator blink () {
        while (true)
        {
            yield return new WaitForSeconds(blinkEvery);
            GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
        }
    }
}
