/*
 * Fades a canvas group in or out over ten frames in steps of 0.1 alpha; each fade first stops the
 * opposite fade by name.
 */
using UnityEngine;
using System.Collections;

public class MenuFade : MonoBehaviour {
	[SerializeField]
	CanvasGroup canvas;
	
	
	public void FadeOut(){
		// Started by name because StopCoroutine with a string only stops coroutines that were
		// started with a string.
		StartCoroutine("FadeOutEnum");
	}
	
	IEnumerator FadeOutEnum(){
		StopCoroutine("FadeInEnum");

		// The alpha check runs once, at the start, so a fade that begins at 0.5 still runs all ten
		// steps.
		if(canvas.alpha > 0){
			for (int i = 0; i < 10; i++) {
				canvas.alpha-=0.1f;
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	
	public void FadeIn(){
		StartCoroutine("FadeInEnum");
	}
	
	IEnumerator FadeInEnum(){
		StopCoroutine("FadeOutEnum");

		if(canvas.alpha < 1){
			for (int i = 0; i < 10; i++) {
				canvas.alpha+=0.1f;
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
