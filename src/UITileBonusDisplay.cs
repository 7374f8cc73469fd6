/*
 * Shows the bonus text of the landmark closest to the player's map position. The display elements
 * are hidden when there is no user or no landmark, and whenever the component is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITileBonusDisplay : MonoBehaviour {

	public UILabel bonus;

	public GameObject displayElements;

	void OnEnable () {
		StartCoroutine(CheckTileBonus());
	}

	void OnDisable() {
		NGUITools.SetActive(displayElements, false);
	}

	private IEnumerator CheckTileBonus() {
		if(Game.Instance.User != null) {
			Vector2 userPosition = new Vector2(Game.Instance.User.X, Game.Instance.User.Y);

			// The position is read before this wait, so the lookup uses where the user stood when
			// the component was enabled.
			yield return new WaitForEndOfFrame();

			if(KingdomGridHandler.GetClosestLandmark(userPosition).HasValue) {
				bonus.text = UILandmarkTileModal.GetLandmarkTileBonus(KingdomGridHandler.GetClosestLandmark(userPosition).Value);
				NGUITools.SetActive(displayElements, true);
			} else {
				NGUITools.SetActive(displayElements, false);
			}
		} else {
			NGUITools.SetActive(displayElements, false);
		}
	}
}
