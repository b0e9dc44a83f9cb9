/*
 * Shows a full-screen Image at opaque black, fades it over duration seconds in a coroutine, then
 * hides it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScreenFader : MonoBehaviour
{
	public virtual void FaderOn(bool state, float duration)
	{
		if (this.Fader != null)
		{
			this.Fader.gameObject.SetActive(true);
			this.Fader.color = new Color(0f, 0f, 0f, 1f);
			if (state)
			{
				// true keeps alpha at 1, so the image stays opaque; false fades alpha to 0 and
				// reveals what is behind.
				base.StartCoroutine(ScreenFader.FadeImage(this.Fader, duration, new Color(255f, 255f, 255f, 1f)));
				return;
			}
			base.StartCoroutine(ScreenFader.FadeImage(this.Fader, duration, new Color(0f, 0f, 0f, 0f)));
		}
	}

	public static IEnumerator FadeImage(Image target, float duration, Color color)
	{
		if (target == null)
		{
			yield break;
		}
		float alpha = target.color.a;
		float t = 0f;
		while (t < 1f)
		{
			if (target == null)
			{
				yield break;
			}
			// RGB switches at once; only alpha eases, by SmoothStep from the starting alpha.
			target.color = new Color(color.r, color.g, color.b, Mathf.SmoothStep(alpha, color.a, t));
			yield return null;
			t += Time.deltaTime / duration;
		}
		target.color = color;
		// The image is hidden at the end even when the fade target is opaque.
		target.gameObject.SetActive(false);
		yield break;
	}

	public Image Fader;
}
