/*
 * Swaps a button's label for a preloader by fading both over 0.1 seconds. SetPreloader activates
 * the preloader at alpha 0 and fades it in while the label fades out. SetInitialState reverses the
 * fades but leaves the preloader active.
 */
using UnityEngine;

public class UIPreloaderButton : MonoBehaviour
{
	public UILabel buttonLabel;
	public GameObject preloader;

	public void SetPreloader()
	{
		preloader.GetComponent<UIWidget>().alpha = 0f;
		NGUITools.SetActive(preloader, true);

		TweenAlpha.Begin(buttonLabel.cachedGameObject, 0.1f, 0f, 0f);
		TweenAlpha.Begin(preloader, 0.1f, 1f, 0.0f);
	}
	public void SetInitialState()
	{
		TweenAlpha.Begin(buttonLabel.cachedGameObject, 0.1f, 1f, 0f);
		TweenAlpha.Begin(preloader, 0.1f, 0f, 0.0f);
	}
}
