/*
 * Shows this object's CanvasGroup as a blocking loading screen, then loads the named scene
 * asynchronously in a coroutine; a CanvasGroup must be on the same object.
 */
using UnityEngine;
using System.Collections;

public class LoadingManager : MonoBehaviour {

	public void StartAsyncLoad(string LevelToLoad)
	{
		CanvasGroup canvasGroup = GetComponent<CanvasGroup> ();
		canvasGroup.alpha = 1;
		canvasGroup.interactable = true;
		canvasGroup.blocksRaycasts = true;
		StartCoroutine (LoadLevelAsyncEnum(LevelToLoad));	
	}

	IEnumerator LoadLevelAsyncEnum (string LevelToLoad) {
		
		AsyncOperation asyncOp = Application.LoadLevelAsync (LevelToLoad);
		yield return asyncOp;
	}
}
