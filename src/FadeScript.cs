/*
 * FadeIn and FadeOut each stop any running fade, then lerp the renderer material's alpha from its
 * current value to 1 or 0 over FadeTime. A fade to 0 deactivates the object at its end.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the object through its renderer's alpha; a faded out object is hidden.
/// </summary>
public class FadeScript : MonoBehaviour
{
	public float FadeTime = 0.5f;

	public void FadeIn()
	{
		StopAllCoroutines();
		StartCoroutine(Fade(1f));
	}

	public void FadeOut()
	{
		StopAllCoroutines();
		StartCoroutine(Fade(0f));
	}

	public void FadeInstant(bool fadeOut)
	{
		StopAllCoroutines();
		SetAlpha(fadeOut ? 0f : 1f);
		gameObject.SetActive(!fadeOut);
	}

	IEnumerator Fade(float alpha)
	{
		float start = renderer.material.color.a;
		// A fade starts from the current alpha, so cutting one short and starting another leaves
		// no jump.
		for (float t = 0f; t < FadeTime; t += Time.deltaTime)
		{
			SetAlpha(Mathf.Lerp(start, alpha, t / FadeTime));
			yield return null;
		}
		SetAlpha(alpha);
		if (alpha == 0f)
		{
			gameObject.SetActive(false);
		}
	}

	void SetAlpha(float alpha)
	{
		Color color = renderer.material.color;
		color.a = alpha;
		renderer.material.color = color;
	}
}
