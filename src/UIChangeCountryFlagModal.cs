/*
 * Builds the country flag list once, in Start. Each country in the detection data whose code has a
 * sprite in the flag atlas gets a selection row under the grid, and that row is named and filled
 * from the country info. Countries without a sprite are skipped. After the end of the frame the
 * grid lays out the rows and fades in.
 */
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using System.Collections;

public class UIChangeCountryFlagModal : MonoBehaviour {
	
	public UIScrollView scrollView;
	public UIGrid grid;
	public GameObject countrySelection;
	public UIAtlas flagAtlas;

	public static bool isAllianceCountryFlagSelector = false;
	
	void Start () {
		PopulateCountryList ();
	}

	/// <summary>
	/// Layout is deferred to the end of the frame, after the rows were added. The grid's alpha is
	/// then tweened to 1 over 0.3 seconds.
	/// </summary>
	private IEnumerator RepositionGrid(){
		yield return new WaitForEndOfFrame();
		grid.Reposition ();
		TweenAlpha.Begin (grid.gameObject, 0.3f, 1f);
	}

	private void PopulateCountryList(){
		CountryInfo[] countries = GameManager.Instance.uiComponentsSpecific.countryDetection.countryData.countryInfo;
		string countryCode;

		for (int i = 0; i < countries.Length; i++) {
			countryCode = countries[i].countryCode;
			if (flagAtlas.GetSprite(countryCode) != null){
				GameObject _obj = NGUITools.AddChild(grid.gameObject, countrySelection); 
				if (LocalizationManager.IsRight2Left){
					_obj.AddComponent<ArabicHelper>();
				}

				UIWidget _widget = _obj.GetComponent<UIWidget>();
				UICountryFlagSelection selection = _obj.GetComponent<UICountryFlagSelection> ();

				// Rows are named by country name, but the "XX" code is named "ZZZZ", which an
				// alphabetical sort by name would place after every real country.
				if (countryCode == "XX")
					_obj.name = "ZZZZ";
				else
					_obj.name = countries[i].countryName;
				
				selection.Set (countries[i]);
			}
		}

		StartCoroutine(RepositionGrid ());
	}
}
