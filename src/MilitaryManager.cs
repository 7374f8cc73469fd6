/*
 * Static entry points for military actions on the tile held in
 * GameManager.Instance.activeKingdomTile: teleport, scout, attack, reinforce and rally. Each
 * method checks preconditions such as target shields, protected wonders, alliance membership,
 * beginner teleports, march capacity and research. When a check fails it shows a notification or
 * modal and stops. Otherwise it opens a confirmation modal, the scout modal or GameManager's troop
 * selection window. Scout, attack on castles and rally store QueueAction.OpenTilePopup in
 * GameManager.Instance.ExecuteAfterHideAll before opening anything, so GameManager holds that
 * action while these windows are up.
 */
using System;
using System.Linq;
using UnityEngine;

public class MilitaryManager : MonoBehaviour
{
    public static void StartTeleport()
    {
        MapCacheResource targetTile = GameManager.Instance.activeKingdomTile.cacheResource;
        // Both sides are reduced to real kingdom ids, the user's from their X/Y position and the
        // target's from its grid position, so the check below compares like with like.
        int myKingdomId = Game.Instance.Kingdoms.GetRealKingdomId(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));
        int targetKingdomId = Game.Instance.Kingdoms.GetRealKingdomId(targetTile.GridPosition);
        // photoCrash marks a cross-kingdom teleport that is allowed even when no beginner
        // teleports remain.
        bool photoCrash = false;
        // Only the first KvK event in the list is considered.
        GameEvent photoCrashEvent = Game.Instance.GameEvents.FirstOrDefault(x => x.GameEventType == GameEvent.EventType.KVKEvent);
        if (photoCrashEvent != null)
        {
            // During a kill phase of that event, the target may be either kingdom in the matchup,
            // its own side or the opponent's.
            photoCrash = photoCrashEvent.IsKillEvent() && (targetKingdomId == (photoCrashEvent as KvKGameEvent).OtherKingdom || targetKingdomId == (photoCrashEvent as KvKGameEvent).MyKingdom);
        }
        else if (Game.Instance.User.MyOrOriginalRealKingdom != Game.Instance.User.KingdomId && Game.Instance.User.MyOrOriginalRealKingdom == targetKingdomId)
        {
            // With no KvK event, a user standing outside their original real kingdom may jump back
            // to it. For example, original 5, current 7 and target 5 sets the flag.
            photoCrash = true;
        }

        // The block applies only when all three hold. A teleport inside the same kingdom always
        // reaches the confirmation modal.
        if (!Game.Instance.Items.AreBeginnerTeleportsAvailable() && myKingdomId != targetKingdomId && !photoCrash)
        {
            GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.Teleport, string.Empty, I2.Loc.ScriptLocalization.CantTeleportToOtherKingdomsWithoutBeginnerTeleport, true);
        }
        else
        {
            // The OK callback checks again at click time, so marches started while the modal was
            // open still block the teleport.
            GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
                () =>
                {
                    MetricsManagerHandler.Log_ActionCityView("Teleport", "Incoming Marches Modal OK button");
                    // Any outgoing march, gathering, active reinforcement or offensive rally
                    // blocks it. For example, 0 + 1 + 0 + 0 = 1 shows the active-marches popup.
                    if (GameManager.Instance.PlayerMarchesInfo.Count + GameManager.Instance.PlayerGatheringsInfo.Count + Game.Instance.ActiveReinforcements.Count + MarchManager.Instance.OffensiveRalliesInvolved > 0)
                    {
                        GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.Teleport, string.Empty, I2.Loc.ScriptLocalization.ActiveMarchesTeleportPopUp, true);
                    }
                    else
                    {
                        // Stays null when no teleport item is returned or the item is not an
                        // ItemTeleport, and the player is told they have none.
                        ItemTeleport itemTeleport = Game.Instance.Items.GetTeleportItem() as ItemTeleport;
                        if (itemTeleport == null)
                        {
                            GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.Teleport, I2.Loc.ScriptLocalization.ActionNotCompleted, I2.Loc.ScriptLocalization.YouDoNotHaveATeleportItem, true);
                        }
                        else
                        {
                            GameManager.Instance.StartTeleport(itemTeleport);
                        }
                    }
                },
                () =>
                {
                    GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
                    MetricsManagerHandler.Log_ActionCityView("Teleport", "Incoming Marches Modal Cancel button");
                }, I2.Loc.ScriptLocalization.Teleport, I2.Loc.ScriptLocalization.Get("AreYouSureTeleportPopUp"));
            // Any open modal is hidden first, and then the confirmation is shown.
            UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject);
        }
    }

    public static void StartScout()
    {
        // When no tile is selected, the target checks are skipped and only the player's own shield
        // and march checks run.
        WorldTile tile = GameManager.Instance.activeKingdomTile;

        if (tile != null)
        {
            // A shielded castle and a protected wonder are both rejected with the same shield
            // notification.
            if (tile.cacheResource is CastleCacheResource)
            {
                CastleCacheResource castle = (tile.cacheResource as CastleCacheResource);
                if (castle.HasShield)
                {
                    UINotification.Instance.Show(I2.Loc.ScriptLocalization.CantScoutUserHasShieldTitle, I2.Loc.ScriptLocalization.CantScoutUserHasShieldDescription, "error_icon");
                    return;
                }
            }
            else if (tile.cacheResource is WonderCacheResource)
            {
                WonderCacheResource wonder = (tile.cacheResource as WonderCacheResource);
                if (wonder.Status == WonderCacheResource.WonderStatus.Protected)
                {
                    UINotification.Instance.Show(I2.Loc.ScriptLocalization.CantScoutUserHasShieldTitle, I2.Loc.ScriptLocalization.CantScoutUserHasShieldDescription, "error_icon");
                    return;
                }
            }
        }

        // The tile popup is queued first. It is reset to None below when the player's own shield
        // triggers a warning.
        GameManager.Instance.ExecuteAfterHideAll = GameManager.QueueAction.OpenTilePopup;
        bool hasShield = false;
        // The player's own peace shield counts only while it still has time left.
        Booster shield = Game.Instance.ActiveBoosts.Find(x => x.IsPeaceShield());
        if (shield != null && shield.TimeLeft > 0)
        {
            hasShield = true;
        }

        if (hasShield)
        {
            GameManager.Instance.ExecuteAfterHideAll = GameManager.QueueAction.None;
            // Scouting breaks the player's own peace shield, so they must confirm first.
            // Confirming runs the same capacity and research checks as the direct path below.
            GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
                () =>
                {
                    if (MarchManager.Instance.NrOfAvailableMarchesLeft > 0)
                    {
                        // The scout modal opens only when Researches[10] has a level above 0.
                        // Otherwise a conditions-not-met modal about scouting research is shown.
                        if (Game.Instance.Researches[10].CurrentLevel > 0)
                        {
                            UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.scoutModal.gameObject);
                        }
                        else
                        {
                            GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.ConditionsNotMet, I2.Loc.ScriptLocalization.ResearchScouting, I2.Loc.ScriptLocalization.ResearchScoutingDescription, true);
                        }
                    }
                    else
                    {
                        GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.MaxMarchCapacityReached, string.Empty, I2.Loc.ScriptLocalization.Get("MaxMarchCapacityReachedDescription"), true);
                    }
                }, GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal, I2.Loc.ScriptLocalization.ActiveShieldPopUp, I2.Loc.ScriptLocalization.Get("ActiveShieldPopUpDescription"));
            // Shown with Show rather than HideExistingAndShow, unlike the teleport confirmation.
            UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject);
        }
        else if (MarchManager.Instance.NrOfAvailableMarchesLeft > 0)
        {
            if (Game.Instance.Researches[10].CurrentLevel > 0)
            {
                UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.scoutModal.gameObject);
            }
            else
            {
                GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.ConditionsNotMet, I2.Loc.ScriptLocalization.ResearchScouting, I2.Loc.ScriptLocalization.ResearchScoutingDescription, true);
            }
        }
        else
        {
            GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.MaxMarchCapacityReached, string.Empty, I2.Loc.ScriptLocalization.Get("MaxMarchCapacityReachedDescription"), true);
        }
    }

    public static void ShowAttackWindow()
    {
        // The type stays None and is passed along with an empty Vector2 and capacity 0. The troop
        // window receives no target details from here.
        March.Type type = March.Type.None;
        WorldTile tile = GameManager.Instance.activeKingdomTile;
        // Without a selected tile, nothing is shown at all.
        if (tile == null)
            return;

        if (tile.cacheResource is CastleCacheResource)
        {
            CastleCacheResource castle = (tile.cacheResource as CastleCacheResource);
            if (castle != null && castle.HasShield)
            {
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.CantAttackUserHasShieldTitle, I2.Loc.ScriptLocalization.CantAttackUserHasShieldDescription, "error_icon");
                return;
            }
            // Only castle targets queue the tile popup. Wonder targets and other tiles leave
            // ExecuteAfterHideAll unchanged.
            GameManager.Instance.ExecuteAfterHideAll = GameManager.QueueAction.OpenTilePopup;
        }
        else if (tile.cacheResource is WonderCacheResource)
        {
            WonderCacheResource wonder = (tile.cacheResource as WonderCacheResource);
            if (wonder.Status == WonderCacheResource.WonderStatus.Protected)
            {
                // Protected wonders reuse the scout shield strings, with "*" appended to the
                // title.
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.CantScoutUserHasShieldTitle + "*", I2.Loc.ScriptLocalization.CantScoutUserHasShieldDescription, "error_icon");
                return;
            }
            else if (Game.Instance.User.AllianceId == 0)
            {
                // An AllianceId of 0 means no alliance, and attacking a wonder needs one.
                GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.Error, string.Empty, I2.Loc.ScriptLocalization.WonderNoticeNoAllianceAttack, true);
                return;
            }
        }

        GameManager.Instance.ShowSelectMarchTroopsWindow(type, new Vector2(), 0);
    }

    public static void ShowReinforceWindow(Vector2 targetCoordinates, uint targetEmbasyCapacity)
    {
        // Reinforcing needs the target's coordinates and embassy capacity, which the caller
        // supplies.
        GameManager.Instance.ShowSelectMarchTroopsWindow(March.Type.Reinforce, targetCoordinates, targetEmbasyCapacity);
    }

    public static void ShowRallyWindow()
    {
        // Queues the tile popup and then opens a rally-start troop selection.
        GameManager.Instance.ExecuteAfterHideAll = GameManager.QueueAction.OpenTilePopup;
        GameManager.Instance.ShowSelectMarchTroopsWindow(March.Type.RallyStart);
    }
}
