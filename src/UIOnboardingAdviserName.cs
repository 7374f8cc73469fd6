/*
 * Fills the label with the localized step-one text, replacing {NAME} with the north adviser's name
 * when the player side is North or None, and with the south adviser's name otherwise.
 */
using UnityEngine;
using I2.Loc;

public class UIOnboardingAdviserName : MonoBehaviour
{
	public UILabel label;
	
	void OnEnable()
	{
		if(Game.Instance.User.PlayerSide == PlayerSide.North || Game.Instance.User.PlayerSide == PlayerSide.None)
		{
			label.text = ScriptLocalization.OnboardingStep1Text2.Replace("{NAME}", ScriptLocalization.NorthSideAdviserName);
		}
		else // South Side
		{
			label.text = ScriptLocalization.OnboardingStep1Text2.Replace("{NAME}", ScriptLocalization.SouthSideAdviserName);
		}
	}
}
