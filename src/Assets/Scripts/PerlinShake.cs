/*
 * Shakes this object around where it stood, using two Perlin noise streams for x and y whose
 * strength fades to nothing over duration seconds, then puts it back.
 */
using System.Collections;
using UnityEngine;

public class PerlinShake : MonoBehaviour {

	public float duration = 0.5f;
	public float speed = 20f;
	public float magnitude = 0.4f;

	bool shaking;
	Vector3 originalPos;

	public void PlayShake () {
		// Only a fresh shake records the rest position, so restarting mid-shake still returns the
		// object to where the first shake began, not to a shaken spot.
		if (!shaking) {
			originalPos = transform.position;
		}
		StopAllCoroutines();
		StartCoroutine(Shake());
	}

	IEnumerator Shake () {
		shaking = true;
		float elapsed = 0f;
		float seed = Random.Range(0f, 100f);

		while (elapsed < duration) {
			elapsed += Time.deltaTime;
			//Shake less as the moment passes.
			float damper = 1f - Mathf.Clamp01(elapsed / duration);
			// PerlinNoise gives about 0..1, so *2-1 centres it on zero; with magnitude 0.4 and
			// damper 0.5, the offset stays near ±0.2.
			float x = (Mathf.PerlinNoise(seed + elapsed * speed, 0f) * 2f - 1f) * magnitude * damper;
			float y = (Mathf.PerlinNoise(0f, seed + elapsed * speed) * 2f - 1f) * magnitude * damper;
			transform.position = new Vector3(originalPos.x + x, originalPos.y + y, originalPos.z);
			yield return null;
		}

		transform.position = originalPos;
		shaking = false;
	}
}
