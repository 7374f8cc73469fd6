/*
 * Drives the construct-building window, which lists rural or urban building buttons and marks each
 * one whose construction requirements are not met. Awake registers each button (the parent of its
 * warning label) with a building id in a static dictionary and caches the warning text. Start
 * caches the buttons of seven buildings that are hidden once they exist. ShowMenuEntries opens the
 * window, and a coroutine then hides those already-built buttons and shows the grid matching the
 * clicked button's tag. CheckBuildings also starts a once-per-second CheckRequirements refresh,
 * which OnDisable cancels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIConstructBuilding: MonoBehaviour {

	public UILabel windowTip;
	public RuralBuildings ruralBuildings;
	public UrbanBuildings urbanBuildings;
	public UIScrollView scrollView;
	
	/// <summary>
	/// This is static and rebuilt in every Awake, so other code sees the entries of the most
	/// recently awakened instance. Keys are the button objects, and each value carries the same
	/// building id that CheckRequirements checks for that button.
	/// </summary>
	public static Dictionary<GameObject, ConstructBuildingMenuEntry> constructBuildingMenuEntries;
	
	private string requirementsWarningMessage;
	private GameObject universityButton;
	private GameObject storehouseButton;
	private GameObject watchtowerButton;
	private GameObject marketplaceButton;
	private GameObject goldMineButton;
	private GameObject embassyButton;
	private GameObject hallOfWarButton;

	public void ShowMenuEntries() {
		// Read before the window opens because UIButton.current refers to the button whose click
		// is being handled, and the coroutine runs after that click is over.
		GameObject activeButton = UIButton.current.gameObject;
		UIWindow.Show(GameManager.Instance.uiWindows.constructBuildingList, true);
		
		// wait one frame before listing the buildings
		StartCoroutine(ListBuildings(activeButton));
	}

	private IEnumerator ListBuildings(GameObject activeButton) {
		// Runs once now and again after the frame ends, so the unique-building buttons are set
		// both before and after the window finishes opening.
		CheckBuildings();
		
		yield return new WaitForEndOfFrame();
		
		CheckBuildings();
		
		// A button tagged "Urban" shows the urban grid and hides the rural one; any other tag
		// shows the rural grid. The visible grid is repositioned after CheckBuildings has changed
		// which of its buttons are active.
		if(activeButton.CompareTag("Urban")) {
		    NGUITools.SetActive(urbanBuildings.gridHolder, true);
		    NGUITools.SetActive(ruralBuildings.gridHolder, false);
			windowTip.text = I2.Loc.ScriptLocalization.ConstructBuildingUrbanWindowTip;
			urbanBuildings.gridHolder.GetComponent<UIGrid> ().Reposition ();
		} else {
		    NGUITools.SetActive(urbanBuildings.gridHolder, false);
		    NGUITools.SetActive(ruralBuildings.gridHolder, true);
			windowTip.text = I2.Loc.ScriptLocalization.ConstructBuildingRuralWindowTip;
			ruralBuildings.gridHolder.GetComponent<UIGrid> ().Reposition ();
		}

	}

	void Awake() {
		// Dictionary.Add throws on a duplicate key, so each warning label must sit under its own
		// parent button.
		constructBuildingMenuEntries = new Dictionary<GameObject, ConstructBuildingMenuEntry>();
		
		constructBuildingMenuEntries.Add(ruralBuildings.farmWarningLabel.transform.parent.gameObject, 		    new ConstructBuildingMenuEntry(6));
		constructBuildingMenuEntries.Add(ruralBuildings.lumberCampWarningLabel.transform.parent.gameObject, 	new ConstructBuildingMenuEntry(7));
		constructBuildingMenuEntries.Add(ruralBuildings.ironMineWarningLabel.transform.parent.gameObject, 	    new ConstructBuildingMenuEntry(8));
		constructBuildingMenuEntries.Add(ruralBuildings.quarryWarningLabel.transform.parent.gameObject, 	    new ConstructBuildingMenuEntry(9));
		constructBuildingMenuEntries.Add(ruralBuildings.goldMineWarningLabel.transform.parent.gameObject, 	    new ConstructBuildingMenuEntry(15));

		constructBuildingMenuEntries.Add(urbanBuildings.houseWarningLabel.transform.parent.gameObject, 	        new ConstructBuildingMenuEntry(5));
		constructBuildingMenuEntries.Add(urbanBuildings.barracksWarningLabel.transform.parent.gameObject, 	    new ConstructBuildingMenuEntry(10));
		constructBuildingMenuEntries.Add(urbanBuildings.universityWarningLabel.transform.parent.gameObject, 	new ConstructBuildingMenuEntry(11));
		constructBuildingMenuEntries.Add(urbanBuildings.hospitalWarningLabel.transform.parent.gameObject, 	    new ConstructBuildingMenuEntry(12));
		constructBuildingMenuEntries.Add(urbanBuildings.storehouseWarningLabel.transform.parent.gameObject, 	new ConstructBuildingMenuEntry(4));
		constructBuildingMenuEntries.Add(urbanBuildings.watchtowerWarningLabel.transform.parent.gameObject, 	new ConstructBuildingMenuEntry(13));
		constructBuildingMenuEntries.Add(urbanBuildings.marketplaceWarningLabel.transform.parent.gameObject, 	new ConstructBuildingMenuEntry(14));
		constructBuildingMenuEntries.Add(urbanBuildings.embassyWarningLabel.transform.parent.gameObject, 	    new ConstructBuildingMenuEntry(16));
		constructBuildingMenuEntries.Add(urbanBuildings.hallOfWarWarningLabel.transform.parent.gameObject, 	    new ConstructBuildingMenuEntry(17));
		
		// Read once here, so the warning stays in the language that was active when the component
		// awoke.
		requirementsWarningMessage = I2.Loc.ScriptLocalization.RequirementsNotMet;
	}

	/// <summary>
	/// For each building id it asks the game, with second argument 1, whether construction is
	/// allowed. It writes an empty label when allowed and the cached warning otherwise. It is
	/// called by name through InvokeRepeating and CancelInvoke, so renaming it breaks the refresh.
	/// </summary>
	public void CheckRequirements() {
		bool isFarmAllowed = Game.Instance.areConstructionRequirementsMet(6, 1);
		bool isLumberCampAllowed = Game.Instance.areConstructionRequirementsMet(7, 1);
		bool isIronMineAllowed = Game.Instance.areConstructionRequirementsMet(8, 1);
		bool isStoneQuarryAllowed = Game.Instance.areConstructionRequirementsMet(9, 1);
		bool isGoldMineAllowed = Game.Instance.areConstructionRequirementsMet(15, 1);
		
		bool isHouseAllowed = Game.Instance.areConstructionRequirementsMet(5, 1);
		bool isBarracksAllowed = Game.Instance.areConstructionRequirementsMet(10, 1);
		bool isUniversityAllowed = Game.Instance.areConstructionRequirementsMet(11, 1);
		bool isHospitalAllowed = Game.Instance.areConstructionRequirementsMet(12, 1);
		bool isStorehouseAllowed = Game.Instance.areConstructionRequirementsMet(4, 1);
		bool isWatchtowerAllowed = Game.Instance.areConstructionRequirementsMet(13, 1);
		bool isMarketplaceAllowed = Game.Instance.areConstructionRequirementsMet(14, 1);
		bool isEmbassyAllowed = Game.Instance.areConstructionRequirementsMet(16, 1);
		bool isHallOfWarAllowed = Game.Instance.areConstructionRequirementsMet(17, 1);
		
		string warningText = requirementsWarningMessage;
		ruralBuildings.farmWarningLabel.text =	isFarmAllowed	? string.Empty : warningText;
		ruralBuildings.lumberCampWarningLabel.text =	isLumberCampAllowed	? string.Empty : warningText;
		ruralBuildings.ironMineWarningLabel.text = 	isIronMineAllowed	? string.Empty : warningText;
		ruralBuildings.quarryWarningLabel.text =	isStoneQuarryAllowed ? string.Empty : warningText;
		ruralBuildings.goldMineWarningLabel.text =	isGoldMineAllowed	? string.Empty : warningText;
		
		urbanBuildings.houseWarningLabel.text =		isHouseAllowed	? string.Empty : warningText;
		urbanBuildings.barracksWarningLabel.text =		isBarracksAllowed	? string.Empty : warningText;
		urbanBuildings.universityWarningLabel.text =	isUniversityAllowed	? string.Empty : warningText;
		urbanBuildings.hospitalWarningLabel.text =	isHospitalAllowed	? string.Empty : warningText;
		urbanBuildings.storehouseWarningLabel.text =	isStorehouseAllowed	? string.Empty : warningText;
		urbanBuildings.watchtowerWarningLabel.text =	isWatchtowerAllowed	? string.Empty : warningText;
		urbanBuildings.marketplaceWarningLabel.text =	isMarketplaceAllowed	? string.Empty : warningText;
		urbanBuildings.embassyWarningLabel.text =	isEmbassyAllowed	? string.Empty : warningText;
		urbanBuildings.hallOfWarWarningLabel.text =	isHallOfWarAllowed	? string.Empty : warningText;

		// Both grids are laid out again after the label texts change, including the one that is
		// currently hidden.
		urbanBuildings.gridHolder.GetComponent<UIGrid>().Reposition();
		ruralBuildings.gridHolder.GetComponent<UIGrid>().Reposition();	
	}

	void Start() {
		// Each of these is the same parent object registered in Awake, which has already run by
		// the time Start does; CheckBuildings toggles these cached references.
		universityButton = urbanBuildings.universityWarningLabel.transform.parent.gameObject;
		storehouseButton = urbanBuildings.storehouseWarningLabel.transform.parent.gameObject;
		watchtowerButton = urbanBuildings.watchtowerWarningLabel.transform.parent.gameObject;
		marketplaceButton = urbanBuildings.marketplaceWarningLabel.transform.parent.gameObject;
		goldMineButton = ruralBuildings.goldMineWarningLabel.transform.parent.gameObject;
		embassyButton = urbanBuildings.embassyWarningLabel.transform.parent.gameObject;
		hallOfWarButton = urbanBuildings.hallOfWarWarningLabel.transform.parent.gameObject;
	}

	void CheckBuildings() {
		// A button is hidden when the game reports that building already exists and shown again
		// when it does not.
		NGUITools.SetActive(universityButton, !(Game.Instance.hasUniversityBuilding));
		NGUITools.SetActive(storehouseButton, !(Game.Instance.hasStorehouseBuilding));
		NGUITools.SetActive(watchtowerButton, !(Game.Instance.hasWatchtowerBuilding));
		NGUITools.SetActive(marketplaceButton, !(Game.Instance.hasMarketplaceBuilding));
		NGUITools.SetActive(goldMineButton, !(Game.Instance.hasGoldMineBuilding));
		NGUITools.SetActive(embassyButton, !(Game.Instance.hasEmbassyBuilding));
		NGUITools.SetActive(hallOfWarButton, !(Game.Instance.hasHallOfWarBuilding));

		// Schedules CheckRequirements to run after 0.001 seconds and then every second until
		// OnDisable cancels it.
		InvokeRepeating("CheckRequirements", 0.001f, 1f);
	}
	
	void OnDisable() {
		// Resets the scroll view's drag amount to zero and stops every pending CheckRequirements
		// call on this component.
		scrollView.SetDragAmount(0, 0, false);
		CancelInvoke("CheckRequirements");
	}
}
