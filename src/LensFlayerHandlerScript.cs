/*
 * Flashes two lens flares in an endless loop. blueLight blinks car1BL twice and then starts
 * redLight, which blinks car1RL twice and starts blueLight again. Each half takes 0.5 s (three 0.1
 * s waits and one 0.2 s wait), so one full cycle lasts 1 s with only one coroutine running at a
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class LensFlayerHandlerScript : MonoBehaviour {
	public LensFlare car1BL;
	public LensFlare car1RL;
	// Use this for initialization
	void Start () {
		StartCoroutine(blueLight());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator blueLight()
	{
		car1BL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (0.2f);
		StartCoroutine(redLight());
	}
	IEnumerator redLight()
	{
		car1RL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (0.2f);
		StartCoroutine(blueLight());
	}
}
