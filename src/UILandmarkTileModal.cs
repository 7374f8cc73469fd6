/*
 * When enabled, finds the landmark whose coordinates match the active kingdom tile and shows its
 * name and bonus text.
 */
using UnityEngine;
using I2.Loc;

public class UILandmarkTileModal : MonoBehaviour
{
    public UILabel modalTitle;
    public UILabel modalBonus;

    MapCacheResource cacheResource;
    Landmark activeLandmark;

    void OnEnable()
    {
        GetLandmark();
        modalTitle.text = activeLandmark.Name;
        modalBonus.text = GetLandmarkTileBonus(activeLandmark.ID);
    }

    public static string GetLandmarkTileBonus(uint landmarkID)
    {
        // Example: a BonusValue of 10 produces "Bonus: +10% " followed by the name from
        // Bonuses.Names.
        Game.LandmarkBonus lmBonus = Game.LandmarkBonuses[landmarkID];
        return ScriptLocalization.Bonus + ": +" + lmBonus.BonusValue + "% " + Bonuses.Names[lmBonus.BonusID];
    }

    void GetLandmark()
    {
        if (GameManager.Instance.activeKingdomTile != null)
        {
            cacheResource = GameManager.Instance.activeKingdomTile.cacheResource;

            int landmarkCount = Game.KingdomLandmarks.Length;

            // The loop never breaks, so the last match wins. With no active tile or no match,
            // activeLandmark keeps its earlier value.
            for (int i = 0; i < landmarkCount; ++i)
            {
                if(Game.KingdomLandmarks[i].Coordinates == cacheResource.GridPosition)
                {
                    activeLandmark = Game.KingdomLandmarks[i];
                }
            }
        }
    }
}
