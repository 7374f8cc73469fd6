// The profile window: shows the player's name and the lord's title when it opens (a rename writes the same labels).
using UnityEngine;

public class UIUserProfile : MonoBehaviour
{
	public UILabel profileNameLabel;
	public UILabel heroNameLabel;

	void OnEnable()
	{
		profileNameLabel.text = Game.Instance.User.Name;
		heroNameLabel.text = I2.Loc.ScriptLocalization.LordOfPlayerName + " " + Game.Instance.User.Name;
	}
}
