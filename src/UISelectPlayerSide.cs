/*
 * Lets the player pick the North or South side. Each button asks GameManager to set that side; on
 * success it stores a preference flag, rebuilds the HUD avatar sprite name from side and avatar,
 * and goes back. UpdateGraphics disables the button of the side already held. It hides the title
 * while showChangeSideState is set, and OnDisable clears that flag each time the window closes.
 */
using UnityEngine;

public class UISelectPlayerSide : MonoBehaviour
{
	public bool showChangeSideState;
	public UILabel title;
	public UILabel currentSide;
	public UIButton northButton;
	public UIButton southButton;

	private void Awake()
	{
		EventDelegate.Set(northButton.onClick, () => ChooseSide(PlayerSide.North));
		EventDelegate.Set(southButton.onClick, () => ChooseSide(PlayerSide.South));
	}

	private void OnEnable()
	{
		if (Game.Instance.User != null)
		{
			UpdateGraphics();
		}
	}

	private void OnDisable()
	{
		showChangeSideState = false;
	}

	public void UpdateGraphics()
	{
		PlayerSide side = Game.Instance.User.PlayerSide;
		// With no side chosen the label stays empty; otherwise it shows the adviser name rather
		// than the side itself.
		currentSide.text = side == PlayerSide.None ? string.Empty : GameManager.Instance.AdviserName;
		northButton.isEnabled = side != PlayerSide.North;
		southButton.isEnabled = side != PlayerSide.South;
		NGUITools.SetActive(title.gameObject, !showChangeSideState);
	}

	private void ChooseSide(PlayerSide side)
	{
		GameManager.Instance.SetPlayerSide((int)side, (bool success) =>
		{
			if (success)
			{
				PlayerPrefs.SetInt("playerSideSelectionDisplayed", 1);
				GameManager.Instance.uiComponents.userAvatar.spriteName = (int)side + "_avatar_" + (int)Game.Instance.User.Avatar;
				UpdateGraphics();
				UIWindow.GoBack();
			}
		});
	}
}
