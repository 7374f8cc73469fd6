/*
 * Fills the hero level-up labels from the supplied values: the level gets the localized word as a
 * prefix, both gains get a "+" and the total is shown as a plain number.
 */
using UnityEngine;
using I2.Loc;

public class UIHeroLevelUpModal : MonoBehaviour
{
    public UILabel lordOfCityLabel;
    public UILabel heroLevel;
    public UILabel powerGainLabel;
    public UILabel skillPointsGainLabel;
    public UILabel totalSkillPointsLabel;

    public void Set(int level, int powerGain, int skillPointsGain, int totalSkillPoints)
    {
        // The player name comes from Game.Instance.User, not from a parameter.
        lordOfCityLabel.text = ScriptLocalization.LordOfPlayerName + " " + Game.Instance.User.Name;
        heroLevel.text = ScriptLocalization.Level + " " + level;
        powerGainLabel.text = "+" + powerGain;
        skillPointsGainLabel.text = "+" + skillPointsGain;
		totalSkillPointsLabel.text = totalSkillPoints.ToString();
    }
}
