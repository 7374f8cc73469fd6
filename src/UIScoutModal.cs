/*
 * Prepares the scout action for the active kingdom tile. When enabled, it reads the scout cost
 * from the tile's watchtower level (building or gathering tile) and compares it with the user's
 * silver. The result sets the label color and whether the button's collider accepts clicks. It
 * also previews the march duration at a base speed adjusted by bonuses, and shows a warning when
 * the route crosses forest. UpdateCostStatus then repeats the silver check every second so the
 * button follows resource changes, until OnDisable cancels it.
 */
using UnityEngine;
using I2.Loc;

public class UIScoutModal : MonoBehaviour
{
    public UILabel coordinatesLabel;
    public UILabel scoutCostValueLabel;
    public UILabel scoutDurationValueLabel;
    public UIWidget marchSlowWorningHolder;
    public UIButton scoutButton;

    /// <summary>
    /// Keeps its previous value when the tile is neither a building nor a gathering resource.
    /// </summary>
    uint scoutCost;
    public bool areRequirementsMet = false;

    public void OnEnable()
    {
        WorldTile activeTile = GameManager.Instance.activeKingdomTile;
        if (activeTile.cacheResource is BuildingCacheResource)
        {
            BuildingCacheResource bcr = (activeTile.cacheResource as BuildingCacheResource);
            scoutCost = Game.Instance.Requirements.ConstructionRequirements.GetScoutCost((byte)bcr.WatchtowerLevel);  
        }
        else if (activeTile.cacheResource is GatheringCacheResource)
        { 
            GatheringCacheResource gcr = (activeTile.cacheResource as GatheringCacheResource);
            scoutCost = Game.Instance.Requirements.ConstructionRequirements.GetScoutCost((byte)gcr.WatchtowerLevel);
        }

        coordinatesLabel.text = Game.Instance.Kingdoms.GetDisplayCoordinatesWithKingdomString(activeTile.GetGridPosition());


        // The color tag marks the cost as unaffordable or affordable; the collider, not the button
        // state, is what blocks clicks.
        if (scoutCost > Game.Instance.getResource(ResourcesTypes.SILVER).Amount)
        {
            scoutCostValueLabel.text = "[CC0000]" + Utils.FormatNumber(scoutCost) + " " + I2.Loc.ScriptLocalization.SilverResource;
            scoutButton.GetComponent<Collider>().enabled = false;
            areRequirementsMet = false;
        }
        else
        {
            scoutCostValueLabel.text = "[008C00]" + Utils.FormatNumber(scoutCost) + " " + I2.Loc.ScriptLocalization.SilverResource;
            scoutButton.GetComponent<Collider>().enabled = true;
            areRequirementsMet = true;
        }

        // The base speed of 2 is adjusted by GetMarchRealSpeed, which also takes into account
        // whether the hero is resting.
        float heroSpeed = 2f;
        heroSpeed = Game.Instance.Bonuses.GetMarchRealSpeed(heroSpeed, Game.Instance.HeroHandler.Hero.Status == Hero.HeroStatus.Resting, March.Type.None);
        float auxTime = March.GetMarchTotalTimePreview(new Vector2(Game.Instance.User.X, Game.Instance.User.Y), GameManager.Instance.activeKingdomTile.GetGridPosition(), heroSpeed);
        scoutDurationValueLabel.text = Utils.FormatTime(auxTime);
        // Any forest intersection type other than None shows the slow-march warning.
        if (March.IntersectsForest(new Vector2(Game.Instance.User.X, Game.Instance.User.Y), GameManager.Instance.activeKingdomTile.GetGridPosition()) != March.ForestIntersection.None)
        {
            NGUITools.SetActive(marchSlowWorningHolder.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(marchSlowWorningHolder.gameObject, false);
        }
        // The first check runs almost immediately, then once every second.
        InvokeRepeating("UpdateCostStatus", 0.001f, 1f);
    }

    public void OnDisable()
    {
        CancelInvoke("UpdateCostStatus");
    }

    void UpdateCostStatus()
    {
        if (scoutCost > Game.Instance.getResource(ResourcesTypes.SILVER).Amount)
        {
            // Same check as in OnEnable, except that the "[-]" closes the color tag.
            scoutCostValueLabel.text = "[CC0000]" + Utils.FormatNumber(scoutCost) + " " + I2.Loc.ScriptLocalization.SilverResource + "[-]";
            scoutButton.GetComponent<Collider>().enabled = false;
            areRequirementsMet = false;
        }
        else
        {
            scoutCostValueLabel.text = "[008C00]" + Utils.FormatNumber(scoutCost) + " " + I2.Loc.ScriptLocalization.SilverResource + "[-]";
            scoutButton.GetComponent<Collider>().enabled = true;
            areRequirementsMet = true;
        }
    }
}
