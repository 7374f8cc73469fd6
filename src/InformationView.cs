/*
 * Builds tabular views inside an NGUI grid. SetupTableView sets up either one heading or several
 * equal-width column headings. Each AddRow call adds one row prefab as a child of the grid, and
 * Refresh or RefreshDelay repositions the grid afterwards. Rows alternate between a
 * semi-transparent and a transparent background by row number. EmptyList removes every row so a
 * table can be rebuilt.
 */
using System.Collections;
using System.Linq;

using UnityEngine;

[System.Serializable]
public class InformationView {
	public GameObject multipleHeadingsParent;
    public GameObject singleHeadingsParent;
    public UILabel singleColumnHeading;
	public GameObject twoValuesRowPrefab;
    public GameObject largeTwoValuesRowPrefab;
	public GameObject threeValuesRowPrefab;
    public GameObject fourValuesRowPrefab;
    public GameObject fiveValuesRowPrefab;
	public UILabel[] columnHeadings;
	public UIGrid grid;
	public GameObject parent;

    /// <summary>
    /// The loop always destroys child 0 until childCount reaches zero, so each destroy has to take
    /// the child off the grid at once for the loop to move on.
    /// </summary>
    public void EmptyList() {
        while(grid.transform.childCount > 0) {
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
        }
    }

    public void Refresh(GameObject go = null) {

        grid.Reposition();
    }

    /// <summary>
    /// Repositions only after the current frame ends, so rows added earlier in the same frame are
    /// laid out then.
    /// </summary>
    public IEnumerator RefreshDelay() {
        yield return new WaitForEndOfFrame();

        grid.Reposition();
    }

	public void SwitchActive(bool active) {
		parent.gameObject.SetActive (active);
	}

	/// <summary>
	/// Adds a label/value row from the large two-column prefab. Its bottom anchor follows the value
	/// label, 10 units below it, so a taller value label gives a taller row. The left and right
	/// edges stay on the grid.
	/// </summary>
	public void AddRow(int rowNumber, string name, string value) {

		var info = NGUITools.AddChild(grid.gameObject, largeTwoValuesRowPrefab);
		var u = info.GetComponent<UIDetailRow> ();
		var w = info.GetComponent<UIWidget> ();		
		
		u.rightValues [0].text = value;
		u.leftValue.text = name;
		
		w.pivot = UIWidget.Pivot.Top;
		w.leftAnchor.target = grid.transform;
		w.rightAnchor.target = grid.transform;
		w.bottomAnchor.target = u.rightValues[0].transform;
		w.bottomAnchor.absolute = -10;
		w.leftAnchor.absolute = 0;
		w.rightAnchor.absolute = 0;
		w.ResetAndUpdateAnchors ();
		
		if (rowNumber % 2 == 0) {
			u.background.alpha = .6f;
		} else {
			u.background.alpha = 0f;
		}
	}
	
	/// <summary>
	/// Picks the prefab by the number of right-hand values, with one extra column for the row
	/// number. For example, 3 values use fourValuesRowPrefab. Any count other than 2, 3 or 4 falls
	/// back to twoValuesRowPrefab.
	/// </summary>
	public void AddRow(int buildingLevel, int rowNumber, params string[] rightValues) {
		GameObject info;	

		switch (rightValues.Length) {
		case 2:
			info = NGUITools.AddChild (grid.gameObject, threeValuesRowPrefab);
			break;
        case 3:
			info = NGUITools.AddChild (grid.gameObject, fourValuesRowPrefab);
			break;
        case 4:
			info = NGUITools.AddChild (grid.gameObject, fiveValuesRowPrefab);
			break;
		default:
			info = NGUITools.AddChild (grid.gameObject, twoValuesRowPrefab);
			break;
		}
		var u = info.GetComponent<UIDetailRow> ();
		var w = info.GetComponent<UIWidget> ();
		
		for (int i = 0; i < rightValues.Length; i++) {
			u.rightValues [i].text = rightValues [i];
		}
		
		u.leftValue.text = rowNumber.ToString();
		
		w.pivot = UIWidget.Pivot.Top;
		w.leftAnchor.target = grid.transform;
		w.rightAnchor.target = grid.transform;
		w.bottomAnchor.target = u.rightValues[0].transform;
		w.bottomAnchor.absolute = -5;
		w.leftAnchor.absolute = 0;
		w.rightAnchor.absolute = 0;
		w.ResetAndUpdateAnchors ();

		if (rowNumber % 2 == 0) {
			u.background.alpha = .6f;
		} else {
			u.background.alpha = 0f;
		}

		// The row that matches the building's current level turns green, overriding the striping
		// set just above.
		if (rowNumber == buildingLevel) {        
			u.background.color = Color.green;
            u.background.alpha = .7f;
		}

        // The row for the maximum construction level gets no separator.
        if(rowNumber == Game.constructionMaxLevel) {
            u.separator.alpha = 0f;
        }
	}

    public void SetupTableView(string singleHeader) {
        NGUITools.SetActive(multipleHeadingsParent, false);
        NGUITools.SetActive(singleHeadingsParent, true);
        singleColumnHeading.text = singleHeader;
    }

	/// <summary>
	/// Each shown heading gets an equal share of the width. With 4 headers, heading 2 spans 0.5 to
	/// 0.75. Headings past headers.Length are hidden.
	/// </summary>
	public void SetupTableView(params string[] headers) {
		// hide single column grid; show multiple columns grid
        NGUITools.SetActive(multipleHeadingsParent, true);
        NGUITools.SetActive(singleHeadingsParent, false);

		int arrayLenght = headers.Length;
		for (int i = 0; i < headers.Length; i++) {
			columnHeadings [i].text = headers [i];
		}

		UIWidget[] tableHeadings = columnHeadings.Select(c => c.GetComponent<UIWidget>()).ToArray();
		
		for (int i = 0; i < arrayLenght; i++) {
			float anchorMultiplier = 1f / arrayLenght;
			tableHeadings[i].leftAnchor.Set (i * anchorMultiplier, 0f);
			tableHeadings[i].rightAnchor.Set ((i+1) * anchorMultiplier, 0f);
			NGUITools.SetActive (tableHeadings[i].gameObject, true);
		}

		// A lone heading is left-aligned; with several headings, the first one is centred.
		if (arrayLenght == 1) {
			columnHeadings[0].alignment = NGUIText.Alignment.Left;
		} else {
			columnHeadings[0].alignment = NGUIText.Alignment.Center;
		}

		for (int i = arrayLenght; i < tableHeadings.Length; i++) {
			NGUITools.SetActive (tableHeadings[i].gameObject, false);
		}
	}
}
