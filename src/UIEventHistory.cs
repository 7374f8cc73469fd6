/*
 * Builds a scrollable history of past game events. On enable it picks a request coroutine by the
 * event type selected in the game event window and asks the server for that history. Each returned
 * event becomes a header widget plus a grid of ranked winner rows, all placed under holderTable.
 * Each row's prize button opens the prizes window for user or alliance rewards. OnDisable destroys
 * everything that was built, so every enable rebuilds the list from a fresh request.
 */
using UnityEngine;
using SimpleJson;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;

public class UIEventHistory : MonoBehaviour {

    public UIGridHeight eventHistoryGrid;

    public UIGameEventHistoryEntry eventHistoryMemberRow;

    public UIGameEventHistoryHeader eventHistoryHeader;

    public UIGameEventHistoryHeader eventHistorySectionKvK;

    public UIGameEventHistoryHeader eventHistoryHeaderKvK;

    public UITable holderTable;

    public GameObject preloader;
    /// <summary>
    /// Used as holderTable's custom sort: it orders the table's children by name in descending
    /// order. The headers and grids built here take names that start with the event Id.
    /// </summary>
    private int SortByNameReversed(Transform a, Transform b) {
		return string.Compare(b.name,a.name);	
	}
    
    /// <summary>
    /// Unsubscribes the sort so that repeated enable/disable cycles do not stack handlers. It shows
    /// the preloader again for the next load and destroys all table children, so old rows never mix
    /// with a new response.
    /// </summary>
    void OnDisable() {
        holderTable.onCustomSort -= SortByNameReversed;
        NGUITools.SetActive(preloader, true);
        // Always removes child 0, because Destroy detaches the child and the count shrinks each
        // pass.
        while (holderTable.transform.childCount > 0) {
            NGUITools.Destroy(holderTable.transform.GetChild(0).gameObject);
        }
    }
    void OnEnable(){
        GetEventsHistory();
		holderTable.onCustomSort += SortByNameReversed;
        // Scrolls back to the top before the new content arrives.
        GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
        if (this.GetComponent<SpringPanel>()!= null){
            this.GetComponent<SpringPanel>().enabled = true;
        }
        
    }
    /// <summary>
    /// Only the three listed event types start a request; for any other type nothing is fetched and
    /// the preloader stays visible.
    /// </summary>
    public void GetEventsHistory() {
        switch (GameManager.Instance.uiScripts.uiGameEvent.eventType) {
            case GameEvent.EventType.AllianceEvent:
                StartCoroutine(IGetAllianceEventsHistory());
                break;
            case GameEvent.EventType.UserEvent:
                StartCoroutine(IGetUserEventsHistory());
                break;
            case GameEvent.EventType.KVKEvent:
                StartCoroutine(IGetKvKEventsHistory());
                break;
        }    
    }

    /// <summary>
    /// Passes an empty Response to the request coroutine and waits for it to finish, then reads the
    /// filled-in result. On STATUS_OK it builds one header and grid per element of "events",
    /// repositions the table once and hides the preloader. On failure it hides the preloader, shows
    /// a generic retry notification and logs the message.
    /// </summary>
    public IEnumerator IGetUserEventsHistory() {
        Response res = new Response();
        yield return StartCoroutine(RequestManager.Instance.GetUserEventHistory(res));        
        if (res.Code == Response.STATUS_OK) {
	        JSONArray events = (JSONArray)res.Message.GetValue("events");
	        for (int i = 0; i < events.Count; i++) {
                GameEventHistory gameEvent = new GameEventHistory(events[i]);
                DisplayEventsHistory(gameEvent);
            }
            holderTable.Reposition();
            NGUITools.SetActive(preloader, false);
        }
        else {
            NGUITools.SetActive(preloader, false);
            UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted,ScriptLocalization.PleaseTryAgainLater,"error_icon");
            Debug.LogError(res.Message);
            yield break;
        }
    }

    
    /// <summary>
    /// Same flow as the user history, but the array is read from the "allianceEvents" key instead
    /// of "events".
    /// </summary>
    public IEnumerator IGetAllianceEventsHistory() {
        Response res = new Response();
        yield return StartCoroutine(RequestManager.Instance.GetAllianceEventHistory(res));        
        if (res.Code == Response.STATUS_OK) {
	        JSONArray events = (JSONArray)res.Message.GetValue("allianceEvents");
	        for (int i = 0; i < events.Count; i++) {
                GameEventHistory gameEvent = new GameEventHistory(events[i]);
                DisplayEventsHistory(gameEvent);
            }
            holderTable.Reposition();
            NGUITools.SetActive(preloader, false);
        }
        else {
            NGUITools.SetActive(preloader, false);
            UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted,ScriptLocalization.PleaseTryAgainLater,"error_icon");
            Debug.LogError(res.Message);
            yield break;
        }
    }
    /// <summary>
    /// Same flow as the user history, reading "events" from the KvK history request.
    /// </summary>
    public IEnumerator IGetKvKEventsHistory() {
        Response res = new Response();
        yield return StartCoroutine(RequestManager.Instance.GetKvKEventHistory(res));        
        if (res.Code == Response.STATUS_OK) {
	        JSONArray events = (JSONArray)res.Message.GetValue("events");
	        for (int i = 0; i < events.Count; i++) {
                GameEventHistory gameEvent = new GameEventHistory(events[i]);
                DisplayEventsHistory(gameEvent);
            }
            holderTable.Reposition();
            NGUITools.SetActive(preloader, false);
        }
        else {
            NGUITools.SetActive(preloader, false);
            UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted,ScriptLocalization.PleaseTryAgainLater,"error_icon");
            Debug.LogError(res.Message);
            yield break;
        }
    }

    /// <summary>
    /// Adds two table children for one event: a header and, below it, a grid of winners. KvK events
    /// use their own header prefab and component, and also receive a combatants line.
    /// </summary>
    public void DisplayEventsHistory(GameEventHistory eventHistory){
        //Add header
        GameObject header = NGUITools.AddChild(holderTable.gameObject, eventHistory.isKvKEvent ? eventHistoryHeaderKvK.gameObject: eventHistoryHeader.gameObject);
        UIWidget headerWidget;
        if (!eventHistory.isKvKEvent)
        {
            UIGameEventHistoryHeader eventHeader = header.GetComponent<UIGameEventHistoryHeader>();
            headerWidget = header.GetComponent<UIWidget>();
            // The name starts with the event Id so that the table's name sort places this header
            // by event.
            header.name = eventHistory.Id +" __Header "+ eventHistory.Title ;
            eventHeader.Set(eventHistory.Title, eventHistory.StartDate, eventHistory.FinishDate);
        }
        else
        {
            UIGameEventHistoryHeaderKvK eventHeader = header.GetComponent<UIGameEventHistoryHeaderKvK>();
            headerWidget = header.GetComponent<UIWidget>();
            header.name = eventHistory.Id + " __Header " + eventHistory.Title;
            // The combatants text fills both kingdom placeholders with display ids. For example,
            // if Kingdoms[0].k is 3, {KINGDOM_A_NUMBER} becomes GetDisplayKingdomId(3) as text.
            // When Kingdoms is null, both placeholders use GetDisplayKingdomId(0).
            eventHeader.Set(eventHistory.Title, eventHistory.StartDate, eventHistory.FinishDate, ScriptLocalization.KvkCombatants.Replace("{KINGDOM_A_NUMBER}", Game.Instance.Kingdoms.GetDisplayKingdomId(eventHistory.Kingdoms != null ? eventHistory.Kingdoms[0].k : 0).ToString()).Replace("{KINGDOM_B_NUMBER}", Game.Instance.Kingdoms.GetDisplayKingdomId(eventHistory.Kingdoms != null ? eventHistory.Kingdoms[1].k : 0).ToString()), true);
        }
        
        // Anchors both sides to this panel with zero offset, so the header stretches to the full
        // width. OnUpdate keeps re-evaluating the anchors while the view changes size.
        headerWidget.leftAnchor.target = transform;
        headerWidget.rightAnchor.target = transform;
        headerWidget.leftAnchor.absolute = 0;
        headerWidget.rightAnchor.absolute = 0;
        headerWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        headerWidget.ResetAndUpdateAnchors();

        //Add grid contianer
        GameObject grid = NGUITools.AddChild(holderTable.gameObject, eventHistoryGrid.gameObject);
        UIGridHeight gridWrapping = grid.GetComponent<UIGridHeight>();
        UIWidget gridWidget = grid.GetComponent<UIWidget>();
        grid.name = eventHistory.Id +" _Grid "+ eventHistory.Title;
        // The grid's top edge follows the header with a 7 unit offset, so the winners sit directly
        // under their own header.
        gridWidget.topAnchor.target = header.transform;
        gridWidget.topAnchor.absolute = 7;
        gridWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        gridWidget.ResetAndUpdateAnchors();
        GameEvent.EventType eventKind = GameManager.Instance.uiScripts.uiGameEvent.eventType;
        // Non-KvK events have a single ranking and no section header. Rows are treated as user
        // rows only when the selected event type is UserEvent.
        if (!eventHistory.isKvKEvent)
        {
            AddRows(eventHistory.Winners, gridWrapping, grid, eventKind == GameEvent.EventType.UserEvent, false);

        }
        else
        {
            // KvK events have two rankings, each with its own section header: player winners
            // first, then additional alliance winners.
            AddRows(eventHistory.Winners, gridWrapping, grid, true,true);    
            AddRows(eventHistory.AdditionalAllianceWinners, gridWrapping, grid, false,true);
        }
        gridWrapping.Reposition();
        holderTable.Reposition();
    }
    /// <summary>
    /// Appends one row per winner to the given grid. userType selects the JSON reward key and the
    /// prize callback. useHeader adds a section title first, but only when there is at least one
    /// winner, so an empty ranking adds nothing.
    /// </summary>
    private void AddRows(JSONArray winners, UIGridHeight gridHeight, GameObject grid,  bool userType, bool useHeader){

        //Header is only added on kvk events which has two rankings, too add an additioal header, useheader boolean must be set to true.
        if (useHeader)
        {
            if (winners.Count > 0)
            {
                GameObject headerRow = NGUITools.AddChild(grid, eventHistorySectionKvK.gameObject);
                UIWidget headerWidget = headerRow.GetComponent<UIWidget>();
                UIGameEventHistoryHeader eventKvkHeader = headerRow.GetComponent<UIGameEventHistoryHeader>();
                // The section title is the top players title for the user ranking and the top
                // alliances title for the alliance ranking.
                eventKvkHeader.Set(userType ? ScriptLocalization.KvkTop100PlayersTitle : ScriptLocalization.KvkTop10AlliancesTitle, null, null);
                headerRow.name = "Header";
                headerWidget.leftAnchor.target = transform;
                headerWidget.rightAnchor.target = transform;
                headerWidget.leftAnchor.absolute = 0;
                headerWidget.rightAnchor.absolute = 0;
                headerWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                headerWidget.ResetAndUpdateAnchors();
            }
        }
        
        JSONNode jsonNode;
        for (int i = 0; i < winners.Count; i++) {
            jsonNode = winners[i];
            GameObject holderRow = NGUITools.AddChild(grid, eventHistoryMemberRow.gameObject);
            UIWidget rowWidget = holderRow.GetComponent<UIWidget>();
            UIGameEventHistoryEntry eventMemberRow = holderRow.GetComponent<UIGameEventHistoryEntry>();
            string rewardItems = string.Empty;
            // User winners carry their rewards under "items", and alliance winners under "gifts".
            if (userType)
            {
                rewardItems = "items";
            }
            else
            {
                rewardItems = "gifts";
            }
            if (userType)
            {
                eventMemberRow.Set(ConvertJson.ToString(jsonNode.GetValue("rank")),
                                   ConvertJson.ToString(jsonNode.GetValue("allianceAcronym")),
                                   ConvertJson.ToString(jsonNode.GetValue("name")),
                                   ConvertJson.ToString(jsonNode.GetValue("kingdomName")),
                                   jsonNode.GetValue(rewardItems) as JSONArray,
                                   new EventDelegate.Callback(this.PickPrizesViewEventUser));
            }
            else
            {
                eventMemberRow.Set(ConvertJson.ToString(jsonNode.GetValue("rank")),
                   ConvertJson.ToString(jsonNode.GetValue("allianceAcronym")),
                   ConvertJson.ToString(jsonNode.GetValue("name")),
                   ConvertJson.ToString(jsonNode.GetValue("kingdomName")),
                   jsonNode.GetValue(rewardItems) as JSONArray,
                   new EventDelegate.Callback(this.PickPrizesViewEventAlliance));
            }

            // Each row is named by its index in the winners array, so rows stay identifiable in
            // ranking order inside their grid.
            holderRow.name = i.ToString();
            rowWidget.leftAnchor.target = transform;
            rowWidget.rightAnchor.target = transform;
            rowWidget.leftAnchor.absolute = 0;
            rowWidget.rightAnchor.absolute = 0;
            rowWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
            rowWidget.ResetAndUpdateAnchors();
            // The grid is repositioned after each row, and also flagged to reposition again on its
            // next update once the anchors have settled.
            gridHeight.Reposition();
            gridHeight.repositionNow = true;
        }
    }
    /// <summary>
    /// Opens the prizes view for the event type currently selected in the game event window.
    /// isUserKind chooses between the user and alliance prize lists.
    /// </summary>
    void PickPrizesViewEvent(bool isUserKind){
        GameEvent.EventType gameEventType = GameManager.Instance.uiScripts.uiGameEvent.eventType;
        UIGameEventLeaderboardPrizes eventLeaderboard = GameManager.Instance.uiWindows.eventPrizes.GetComponent<UIGameEventLeaderboardPrizes>();
        eventLeaderboard.PickEvent(gameEventType, null, isUserKind);
    }

    void PickPrizesViewEventUser(){
        PickPrizesViewEvent(true);
    }
    void PickPrizesViewEventAlliance(){
        PickPrizesViewEvent(false);
    }
}
