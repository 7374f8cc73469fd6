/*
 * Rebuilds the city-quest window each time it is enabled. It clears the table, then adds a header
 * and five rows for each of Completed, Build, Train, Research and Miscellaneous, and gathers each
 * QuestDisplay under the container into questRows. Each quest in GameManager.Instance.cityQuests
 * goes into the first free row of its category. Unused rows are hidden, and a header shows only
 * when its category holds a quest. Reset fills the references from named children and loads the
 * prefabs from Resources.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICityQuests : MonoBehaviour
{
	public QuestDisplay recommendedQuestDisplay;

	public GameObject containerQuestsDisplay;
	public UITable table;
	public UIScrollView scrollView;
	public GameObject anchorObject;
	public GameObject headerQuestsPrefab;
	public GameObject completedQuestPrefab;
	public GameObject uncompletedQuestPrefab;
	public UISprite adviserSprite;

	public bool updateCompletedQuests = false;
	private List<QuestDisplay> questRows;
	
	/// <summary>
	/// Keeps only direct children that have a QuestDisplay, in sibling order, so later Find calls
	/// pick the earliest free row of a category.
	/// </summary>
	private void GetChildren()
	{
		this.questRows = new List<QuestDisplay>();
		Transform container = this.containerQuestsDisplay.transform;
		int childsNumber = container.childCount;
		for (int n = 0; n < childsNumber; n++)
		{
			QuestDisplay child = null;
			if ((child = container.GetChild(n).GetComponent<QuestDisplay>()) != null)
			{
				this.questRows.Add(child);
			}
		}
	}

	/// <summary>
	/// Next letter used in row names. It resets to 'A' in OnEnable and keeps counting across
	/// categories, so Completed rows get A to E and the Build rows become "1.1.F ..." to "1.1.J
	/// ...".
	/// </summary>
	int rowLetter = 'A';
	private void AddCategoryListDisplay(CityQuest.Category category, int listOrder, GameObject headerPrefab, GameObject rowPrefab, int number = 5)
	{
		var newHeader = NGUITools.AddChild(table.gameObject, headerPrefab);
		var headerDisplay = newHeader.GetComponent<QuestDisplay>();
		headerDisplay.questCategory = category;
		var catname = string.Empty;
		// Any category not listed here leaves the header text empty.
		switch (category)
		{
		case CityQuest.Category.Build:
			catname = I2.Loc.ScriptLocalization.BuildQuests;
			break;
		case CityQuest.Category.Completed:
			catname = I2.Loc.ScriptLocalization.CompletedQuests;
			break;
		case CityQuest.Category.Train:
			catname = I2.Loc.ScriptLocalization.TrainQuests;
			break;
		case CityQuest.Category.Research:
			catname = I2.Loc.ScriptLocalization.ResearchQuests;
			break;
		case CityQuest.Category.Miscellaneous:
			catname = I2.Loc.ScriptLocalization.MiscellaneousQuests;
			break;
		}
		headerDisplay.title.text = catname;
		// Header names start with the list order; for example, the Train header built from the
		// prefab loaded in Reset is "2. Quests Group Title".
		newHeader.name = listOrder + ". " + headerPrefab.name;
		UIWidget widgetHeader = newHeader.GetComponent<UIWidget>();
		widgetHeader.leftAnchor.target = anchorObject.transform;
		widgetHeader.leftAnchor.absolute = 0;
		widgetHeader.rightAnchor.target = anchorObject.transform;
		widgetHeader.rightAnchor.absolute = 0;
		widgetHeader.ResetAnchors();
		widgetHeader.UpdateAnchors();

		for (int i = 0; i < number; i++)
		{
			var newRow = NGUITools.AddChild(table.gameObject, rowPrefab);
			var questDisplay = newRow.GetComponent<QuestDisplay>();
			newRow.name = listOrder + ".1." + (char)this.rowLetter++ + " " + rowPrefab.name;

			// Only row prefabs that have a collect button get CollectQuest added to that button's
			// onClick list.
			if (questDisplay.collectButton != null)
			{
				EventDelegate.Add(questDisplay.collectButton.GetComponent<UIButton>().onClick, new EventDelegate.Callback(questDisplay.CollectQuest));
			}

			questDisplay.questCategory = category;
			UIWidget widget = newRow.GetComponent<UIWidget>();
			widget.leftAnchor.target = anchorObject.transform;
			widget.leftAnchor.absolute = 0;
			widget.rightAnchor.target = anchorObject.transform;
			widget.rightAnchor.absolute = 0;
			widget.ResetAnchors();
			widget.UpdateAnchors();
		}

	}

	/// <summary>
	/// Only drops the row from questRows; the row's GameObject is left in the table.
	/// </summary>
	public void RemoveQuestRow(QuestDisplay item)
	{
		this.questRows.Remove(item);
	}

	public void OnEnable()
	{
		this.rowLetter = 'A';
		// During shutdown the existing children are not destroyed.
		if (!GameManager.isShuttingDown)
		{
			// The loop always takes child 0, so it depends on NGUITools.Destroy taking the child
			// out of the table at once.
			while (this.table.gameObject.transform.childCount > 0)
				NGUITools.Destroy(this.table.gameObject.transform.GetChild(0).gameObject);
		}
		
		this.AddCategoryListDisplay(CityQuest.Category.Completed, 0, headerQuestsPrefab, completedQuestPrefab, 5);
		this.AddCategoryListDisplay(CityQuest.Category.Build, 1, headerQuestsPrefab, uncompletedQuestPrefab, 5);
		this.AddCategoryListDisplay(CityQuest.Category.Train, 2, headerQuestsPrefab, uncompletedQuestPrefab, 5);
		this.AddCategoryListDisplay(CityQuest.Category.Research, 3, headerQuestsPrefab, uncompletedQuestPrefab, 5);
		this.AddCategoryListDisplay(CityQuest.Category.Miscellaneous, 4, headerQuestsPrefab, uncompletedQuestPrefab, 5);

		this.GetChildren();

		if (this.recommendedQuestDisplay != null)
		{
			// If the recommended quest is null, SetQuest leaves that display's labels as they
			// were. The adviser sprite name comes from the integer value of PlayerSide; side 1
			// gives "1_advisor_circle".
			this.recommendedQuestDisplay.SetQuest(GameManager.Instance.recommendedQuest);
			this.adviserSprite.spriteName = (int)Game.Instance.User.PlayerSide + "_advisor_circle";
		}

		// Every row is emptied first, so the search for a free row below starts from a clean
		// state.
		foreach (QuestDisplay row in questRows)
		{
			row.SetQuest(null);
		}
		foreach (CityQuest q in GameManager.Instance.cityQuests)
		{
			// Finds the first non-header row of the same category that has no quest. Once a
			// category's five rows are full, any further quest of that category gets no row and is
			// not shown.
			QuestDisplay nextRow = questRows.Find(x => x.rowType != QuestDisplay.TypeRow.HeaderRow && x.GetQuest() == null && q.GetQuestCategory() == x.GetQuestCategory());
			if (nextRow != null)
			{
				nextRow.SetQuest(q);
				nextRow.gameObject.SetActive(true);
			}
		}
		// Rows still without a quest are hidden.
		foreach (QuestDisplay row in questRows)
		{
				if (row.GetQuest() == null && row.rowType != QuestDisplay.TypeRow.HeaderRow)
				{
					row.gameObject.SetActive(false);
				}
		}

		// A header is shown only if some row of its category received a quest; with no Research
		// quests, the Research header is hidden.
		foreach (QuestDisplay _qd in questRows)
		{
			if (_qd.rowType == QuestDisplay.TypeRow.HeaderRow)
			{
				QuestDisplay _qdc = questRows.Find(x => x.rowType != QuestDisplay.TypeRow.HeaderRow && x.GetQuestCategory() == _qd.GetQuestCategory() && x.GetQuest() != null);

				if (_qdc == null)
				{
					_qd.gameObject.SetActive(false);
				}
				else
				{
					_qd.gameObject.SetActive(true);
				}
			}
		}

		// The table and scroll view are re-laid out after the visibility changes above.
		this.table.Reposition();
		this.scrollView.ResetPosition();

	}

	void Start()
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor. It looks up the
	/// children named "Recommended Quest", "Table", "Content" and "Scroll View". The "Table" object
	/// serves as both the row container and the UITable.
	/// </summary>
	private void Reset()
	{
		var recommendedQuestWindow = Utils.GetTransform("Recommended Quest", base.transform).gameObject;
		this.recommendedQuestDisplay = recommendedQuestWindow.GetComponent<QuestDisplay>();
		var questTable = Utils.GetTransform("Table", base.transform).gameObject;
		this.containerQuestsDisplay = questTable;
		this.table = questTable.GetComponent<UITable>();
		this.anchorObject = Utils.GetTransform("Content", base.transform).gameObject;
		this.scrollView = Utils.GetTransform("Scroll View", base.transform).gameObject.GetComponent<UIScrollView>();

		this.headerQuestsPrefab = Resources.Load("UI/Grids/Quests Group Title") as GameObject;
		this.completedQuestPrefab = Resources.Load("UI/Grids/Completed Quest Item") as GameObject;
		this.uncompletedQuestPrefab = Resources.Load("UI/Grids/Uncompleted Quest Item") as GameObject;



	}
}
