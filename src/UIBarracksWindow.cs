/*
 * Builds the barracks troop list, with one button per troop in GameManager.Instance.troops showing
 * the player's count, name and icon, plus a total label and a training timer strip. Each button is
 * locked or unlocked by its matching military research. OnEnable only closes the train menu and
 * sets the strip, so SetBarracks must be called afterwards to create the buttons. OnDisable
 * destroys the buttons and empties the shared button-to-troop map, so each opening rebuilds the
 * list from current game data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;

public class UIBarracksWindow : MonoBehaviour {
	public GameObject grid;
	public GameObject troopButtonGo;
	public UILabel totalTroopsLabel;
	/// <summary>
	/// Static, so it is shared by every instance rather than tied to one window. It maps each
	/// spawned troop button to the Troop it shows; AddTroopListings adds entries and ClearView
	/// removes them all.
	/// </summary>
	public static Dictionary<GameObject, Troop> troopMenuEntries = new Dictionary<GameObject, Troop> ();
	public GameObject trainTroopsMenu;
	public GameObject timeDisplayHolder;
	public UIQueueTimer timerDisplay;
	public UIScrollView troopScrollView;

	private List<Troop> troopList;
	private uint totalTroops;

	/// <summary>
	/// Fills the game-wide strong/weak tables for troop type numbers 1 to 4. Each value is an array
	/// of display parts with ", " separators already placed, so joining them gives a list: for type
	/// 1, the strong-against parts join to cavalry, siege. Text is taken from ScriptLocalization at
	/// call time.
	/// </summary>
	public void SetTroopsStats() {
		// Cavalry
		Game.Instance.TroopStrongAgainst.Add (1, new string[]{ ScriptLocalization.CavalryTroops, ", ", ScriptLocalization.SiegeTroops});
		Game.Instance.TroopWeakAgainst.Add (1, new string[]{ ScriptLocalization.RangedTroops});
		// Infantry
		Game.Instance.TroopStrongAgainst.Add (2, new string[]{ ScriptLocalization.InfantryTroops, ", ", ScriptLocalization.SiegeTroops});
		Game.Instance.TroopWeakAgainst.Add (2, new string[]{ ScriptLocalization.CavalryTroops});
		//Ranged
		Game.Instance.TroopStrongAgainst.Add (3, new string[]{ ScriptLocalization.RangedTroops, ", ", ScriptLocalization.SiegeTroops});
		Game.Instance.TroopWeakAgainst.Add (3, new string[]{ ScriptLocalization.InfantryTroops});
		// Siege
		Game.Instance.TroopStrongAgainst.Add (4, new string[]{ "-"});
		Game.Instance.TroopWeakAgainst.Add (4, new string[]{ ScriptLocalization.InfantryTroops, ", ", ScriptLocalization.CavalryTroops, ", ", ScriptLocalization.RangedTroops});
	}

	/// <summary>
	/// Creates no buttons. It closes the train menu so the troop list shows first, then matches the
	/// timer strip to the current training state.
	/// </summary>
	void OnEnable() {
		troopList = GameManager.Instance.troops;

		if (trainTroopsMenu.activeSelf) {
			NGUITools.SetActive (trainTroopsMenu, false);
		}
		CheckTrainingActive ();

	}
		
	/// <summary>
	/// Creates buttons without removing existing ones, so calling it twice without ClearView in
	/// between gives two sets.
	/// </summary>
	public void SetBarracks() {
		AddTroopListings ();
		CheckTrainingActive ();
	}
	
	/// <summary>
	/// While Game.Instance.TrainTimer exists with time left, the strip gets height 84, alpha 1 and
	/// a bottom offset of -74. Otherwise it gets height 2, alpha 0 and bottom offset 4, and is
	/// deactivated. ResetAndUpdateAnchors runs last in each branch so the new offsets take effect.
	/// </summary>
	private void CheckTrainingActive() {
		if (Game.Instance.TrainTimer != null && Game.Instance.TrainTimer.TimeLeft > 0) {
			timeDisplayHolder.GetComponent<UIWidget>().height = 84;
			timeDisplayHolder.GetComponent<UIWidget>().alpha = 1;
			
			//Update anchors
			timeDisplayHolder.GetComponent<UIWidget>().topAnchor.absolute = 6;
			timeDisplayHolder.GetComponent<UIWidget>().leftAnchor.absolute = 0;
			timeDisplayHolder.GetComponent<UIWidget>().rightAnchor.absolute = 0;
			timeDisplayHolder.GetComponent<UIWidget>().bottomAnchor.absolute = -74;
			NGUITools.SetActive (timeDisplayHolder, true);
			//Reset anchors for display the changes
			timeDisplayHolder.GetComponent<UIWidget>().ResetAndUpdateAnchors ();
			
			timerDisplay.DisplayTimer (Game.Instance.TrainTimer);
		} else {
			//Update anchors
			timeDisplayHolder.GetComponent<UIWidget>().topAnchor.absolute = 6;
			timeDisplayHolder.GetComponent<UIWidget>().leftAnchor.absolute = 0;
			timeDisplayHolder.GetComponent<UIWidget>().rightAnchor.absolute = 0;
			timeDisplayHolder.GetComponent<UIWidget>().bottomAnchor.absolute = 4;
			timeDisplayHolder.GetComponent<UIWidget>().height = 2;
			timeDisplayHolder.GetComponent<UIWidget>().alpha = 0;
			NGUITools.SetActive (timeDisplayHolder, false);
			//Reset anchors for display the changes
			timeDisplayHolder.GetComponent<UIWidget>().ResetAndUpdateAnchors ();
		}
	}

	/// <summary>
	/// Each pass reads the troop's count, spawns a button from the prefab under the grid and fills
	/// it. It sets the lock state, attaches a click handler and records the button in
	/// troopMenuEntries. The total label and the grid layout are updated once, after the loop.
	/// </summary>
	private void AddTroopListings() {
		totalTroops = 0;
		uint troopAmount = 0;

		foreach (Troop troop in troopList) {
			

			if (Game.Instance.UserTroops.Count > 0) {
				// UserTroops is indexed by tier, then by type, both as strings. A type missing
				// from its tier's entry counts as 0.
				SimpleJson.JSONNode troopTiers = Game.Instance.UserTroops [troop.Tier.ToString ()];
				object valueResult;
				
				if (troopTiers.TryGetValue (troop.Type.ToString (), out valueResult)) {
					troopAmount = ConvertJson.ToUInt32 (valueResult);
				}
				else {
					troopAmount = 0;
				}
			}
			
			
			GameObject troopGo = NGUITools.AddChild (grid, troopButtonGo);
			UITroopButton troopButtonScript = troopGo.GetComponent<UITroopButton> ();
			troopButtonScript.troopAmount.text = Utils.FormatNumber (troopAmount);
			troopButtonScript.troopName.text = troop.Name;
			if (I2.Loc.LocalizationManager.IsRight2Left) {
				troopButtonScript.troopName.text = I2.Loc.LocalizationManager.ApplyRTLfix(troopButtonScript.troopName.text);
			}
			troopButtonScript.troopIcon.spriteName = "troop_tier_" + troop.Tier + "_" + troop.Type;
			
			UIDragScrollView dragScrollView = troopGo.GetComponent<UIDragScrollView>();
			dragScrollView.scrollView = troopScrollView;
			
			//Name it by the troop tier and type
			troopGo.name = "Troop Tier: " + troop.Tier + " Type: " + troop.Type;

			// Tiers 2 to 4 each map one type to one military research. Any other pair, such as
			// tier 1, skips SetTroopState and keeps the lock state the prefab starts with.
			if (troop.Tier == 2 && troop.Type == TroopTypes.infantry) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_Pikemen);
			} else if (troop.Tier == 2 && troop.Type == TroopTypes.ranged) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_Longbowmen);
			} else  if (troop.Tier == 2 && troop.Type == TroopTypes.cavalry) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_HeavyCavalry);
			} else  if (troop.Tier == 2 && troop.Type == TroopTypes.siege) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_Ballista);
			} else  if (troop.Tier == 3 && troop.Type == TroopTypes.infantry) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_ArmoredSwordsmen);
			} else  if (troop.Tier == 3 && troop.Type == TroopTypes.ranged) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_Crossbowmen);
			} else  if (troop.Tier == 3 && troop.Type == TroopTypes.cavalry) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_Templars);
			} else  if (troop.Tier == 3 && troop.Type == TroopTypes.siege) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_Catapult);
			} else  if (troop.Tier == 4 && troop.Type == TroopTypes.infantry) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_RoyalGuard);
			} else  if (troop.Tier == 4 && troop.Type == TroopTypes.ranged) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_Musketeers);
			} else  if (troop.Tier == 4 && troop.Type == TroopTypes.cavalry) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_WarElephants);
			} else  if (troop.Tier == 4 && troop.Type == TroopTypes.siege) {
				SetTroopState(troopButtonScript, ResearchTypes.Type.Military_Trebuchet);
			}
			
			UIButton troopButton = troopGo.GetComponent<UIButton> ();

			// isLocked must be final here because it decides the handler. An unlocked button opens
			// the train menu. A locked button opens a confirmation modal; confirming shows the
			// research trees at the Military category, and cancelling closes the modal.
			if (!troopButtonScript.isLocked) {
				EventDelegate.Add (troopButton.onClick, GameManager.Instance.uiScripts.uiTrainTroopsMenu.ShowTrainMenu);
			} else {
				EventDelegate.Add (troopButton.onClick, delegate() {
					GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(delegate() {
						GameManager.Instance.uiWindows.researchTrees.GetComponent<UIResearchTrees>().SetResearchCategory(ResearchTypes.Category.Military);
						if (GameManager.Instance.uiWindows.researchTrees != null) {
							UIWindow.Show(GameManager.Instance.uiWindows.researchTrees, true);
						}
					}, GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal,
					                                             ScriptLocalization.CantTrainTroops,
					                                             ScriptLocalization.TroopsNeedResearch, false);

					UIModal.Instance.Show( GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject, 0, true);
				});
			}

			troopMenuEntries.Add (troopGo, troop);
			totalTroops += troopAmount;
		}
		totalTroopsLabel.text = ScriptLocalization.BarracksTotalTroops + ": " + Utils.FormatNumber (totalTroops);
		grid.GetComponent<UIGrid>().Reposition ();
	}
	
	/// <summary>
	/// A troop unlocks only when its research entry, indexed by the enum's integer value, exists
	/// and has CurrentLevel above 0. A null entry or level 0 shows both lock sprites.
	/// </summary>
	private void SetTroopState(UITroopButton troopButton, ResearchTypes.Type researchType) {
		if (Game.Instance.Researches[(int)researchType] != null) {
			if (Game.Instance.Researches [(int)researchType].CurrentLevel > 0) {
				troopButton.lockedSprite.gameObject.SetActive (false);
				troopButton.lockedBackgroundSprite.gameObject.SetActive (false);
				troopButton.isLocked = false;
			} else {
				troopButton.lockedSprite.gameObject.SetActive (true);
				troopButton.lockedBackgroundSprite.gameObject.SetActive (true);
				troopButton.isLocked = true;
			}
		} else {
			troopButton.lockedSprite.gameObject.SetActive (true);
			troopButton.lockedBackgroundSprite.gameObject.SetActive (true);
			troopButton.isLocked = true;
		}
	}
	
	void OnDisable() {
		ClearView ();
	}
	
	/// <summary>
	/// Child destruction is skipped while the game is shutting down, but the shared map is always
	/// cleared.
	/// </summary>
	public void ClearView() {
		if (!GameManager.isShuttingDown) {
			// This always takes child 0, so the loop ends only if each Destroy removes the child
			// from the grid at once.
			while (grid.transform.childCount > 0) {
				NGUITools.Destroy (grid.transform.GetChild (0).gameObject);
			}
		}
		troopMenuEntries.Clear ();
	}
}
