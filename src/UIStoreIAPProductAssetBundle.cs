/*
 * Close button for a special pack display: it hides the specialPackDisplay window and destroys
 * this object.
 */
using UnityEngine;

public class UIStoreIAPProductAssetBundle : MonoBehaviour
{
	public UIButton closeButton;

	private void Awake()
	{
		EventDelegate.Set(closeButton.onClick, Close);
	}

	private void Close()
	{
		NGUITools.SetActive(GameManager.Instance.uiWindows.specialPackDisplay.gameObject, false);
		NGUITools.Destroy(gameObject);
	}
}
