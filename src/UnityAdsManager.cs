/*
 * Shows an ad each time the "pause" PlayerPrefs flag becomes 1, once ads are initialized and
 * ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour
{
	void Start () {
		if(Advertisement.isSupported) {
			Advertisement.Initialize("YOUR_GAME_ID", true);
		}
	}

	void Update () {
		if(PlayerPrefs.GetInt ("pause") == 1) {
			StartCoroutine (ShowAdWhenReady ());
			// Reset so the next frame does not start another coroutine.
			PlayerPrefs.SetInt ("pause", 0);
		}
	}

	IEnumerator ShowAdWhenReady() {
		while (!Advertisement.IsReady())
			yield return null;
		
		Advertisement.Show();
	}
}
