/*
 * Controls the player car's brake and reverse lens flares. The On methods set them to full
 * brightness at once, and the Off methods fade them over several frames. A check repeated every
 * 0.7 seconds switches the reverse lights according to the car's direction of travel.
 */
using UnityEngine;
using System.Collections;

public class PlayerCarLights : MonoBehaviour {

	[HideInInspector]
	public LensFlare[] brakeLights, reverseLights;

    private bool isReverse = false;
    private Rigidbody rb;

    void OnEnable () {
		// Expects child 8 of the car to hold the brake flares under its first child and the
		// reverse flares under its second.
		brakeLights = transform.GetChild (8).GetChild (0).GetComponentsInChildren <LensFlare> ();
		reverseLights = transform.GetChild (8).GetChild (1).GetComponentsInChildren <LensFlare> ();
		ReverseLightsOff ();
		isReverse = false;
		BrakeLightsOff ();
        rb = GetComponent <Rigidbody> ();
        InvokeRepeating("CheckIfBackwards", 0.7f, 0.7f);
    }

    void OnDisable () {
        CancelInvoke ();
    }

    private void CheckIfBackwards()
    {
        // Velocity in the car's own space has negative z when rolling backwards; isReverse makes
        // each switch fire only once per change.
        if (transform.InverseTransformDirection(rb.velocity).z < 0)
        {
            if (!isReverse)
            {
                ReverseLightsOn();
                isReverse = true;
            }
        }
        else
        {
            if (isReverse)
            {
                ReverseLightsOff();
                isReverse = false;
            }
        }
    }

    public void BrakeLightsOff()
    {
        StartCoroutine("BrakeLightsOffCoroutine");
    }

    public void ReverseLightsOff()
    {
        StartCoroutine("ReverseLightsOffCoroutine");
    }

    public void BrakeLightsOn() {
		// Stopping a running fade first keeps it from dimming lights that were just switched on.
		StopCoroutine ("BrakeLightsOffCoroutine");
		for (int i = 0; i < brakeLights.Length; i++) {
			brakeLights [i].brightness = 10;
			brakeLights [i].enabled = true;
		}
	}

	public void ReverseLightsOn() {
		StopCoroutine ("ReverseLightsOffCoroutine");
		for (int i = 0; i < reverseLights.Length; i++) {
			reverseLights [i].brightness = 10;
			reverseLights [i].enabled = true;
		}
	}

	IEnumerator BrakeLightsOffCoroutine() {
		// Brightness drops by 1 per frame for 15 frames, so from the 10 set by the On method it
		// ends at -5 before the flares are disabled.
		for (int i = 0; i < 15; i++) {
			for (int j = 0; j < brakeLights.Length; j++) {
				brakeLights [j].brightness -= 1;
			}
			yield return Yielders.EndOfFrame;
		}
		for (int j = 0; j < brakeLights.Length; j++) {
			brakeLights [j].enabled = false;
		}
	}

	IEnumerator ReverseLightsOffCoroutine() {
		for (int i = 0; i < 15; i++) {
			for (int j = 0; j < reverseLights.Length; j++) {
				reverseLights [j].brightness -= 1;
			}
			yield return Yielders.EndOfFrame;
		}
		for (int j = 0; j < reverseLights.Length; j++) {
			reverseLights [j].enabled = false;
		}
	}
}
