/*
 * Fades the attached CanvasGroup's alpha down to zero over about one second once the object
 * starts.
 */
using UnityEngine;
using System.Collections;

public class Fade : MonoBehaviour {
	CanvasGroup canvasGroup;
	void Awake () {
		canvasGroup = GetComponent<CanvasGroup>();
	}
	void Start () {
		StartCoroutine("FadeOut");
	}
	IEnumerator FadeOut () {
		float time = 1f;
		while (canvasGroup.alpha > 0) {
			canvasGroup.alpha -= Time.deltaTime / time;
			yield return null;
		}
	}
}
