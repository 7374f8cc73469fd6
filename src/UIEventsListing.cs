/*
 * Drives the event menu. Each of the three event buttons is enabled only when
 * Game.Instance.GameEvents holds an event of that type. The alliance button opens the
 * join-alliance window for users without an alliance. While the menu is enabled, UpdateTimers runs
 * once per second and writes a start or end countdown to each type's label.
 */
using UnityEngine;
using System;
using System.Linq;
using I2.Loc;

public class UIEventsListing : MonoBehaviour {

    public UILabel userEventTimeLeftLabel;
    
    public UILabel allianceEventTimeLeftLabel;

    public UILabel kvkEventTimeLeftLabel;
    
    public UIButton userEventButton;
    
    public UIButton allianceEventButton;
    
    public UIButton kvkEventButton;

    private DateTime currentTime;
       
	public void OnEnable () {
        userEventButton.isEnabled = Game.Instance.GameEvents.Any(g => g.GameEventType == GameEvent.EventType.UserEvent);
        if (Game.Instance.User.IsInAlliance) {
            allianceEventButton.isEnabled = Game.Instance.GameEvents.Any(g => g.GameEventType == GameEvent.EventType.AllianceEvent);
            allianceEventButton.GetComponent<UIWindowButton>().window = GameManager.Instance.uiScripts.uiGameEvent.GetComponent<UIPanel>();
        } else {
            allianceEventButton.GetComponent<UIWindowButton>().window = GameManager.Instance.uiWindows.joinAlliance;
        }
        kvkEventButton.isEnabled = Game.Instance.GameEvents.Any(g => g.GameEventType == GameEvent.EventType.KVKEvent);
        // The first tick runs almost at once, so the labels are filled without waiting a full
        // second.
        InvokeRepeating("UpdateTimers",0.001f , 1);
	}
    void OnDisable() {
        CancelInvoke("UpdateTimers");
    }

    /// <summary>
    /// Clears all three labels first, so a type with no event shows nothing. If several events
    /// share a type, the last one in the list sets the label. Example: StartDate 10:00:00 and a
    /// current time of 09:58:30 give 90 seconds, so the label shows StartsIn followed by
    /// FormatTime(90).
    /// </summary>
    void UpdateTimers() {
		                
		userEventTimeLeftLabel.text = allianceEventTimeLeftLabel.text = kvkEventTimeLeftLabel.text = string.Empty;
        
		// The current time is UTC shifted by the game's time offset, so it can be compared with
		// the event dates.
		currentTime = DateTime.UtcNow + Game.Instance.TimeOffset;
                	        
		foreach (GameEvent gameEvent in Game.Instance.GameEvents) {
    		
			TimeSpan timeLeft = TimeSpan.Zero;
            string setUpText;
			string endTime;
    		
			if (gameEvent.StartDate > currentTime) {
    			timeLeft = gameEvent.StartDate.Subtract(currentTime);
                setUpText = ScriptLocalization.StartsIn;
            } else {
				
				TimeSpan finishTime = gameEvent.FinishDate.Subtract(currentTime);   			
				timeLeft = finishTime;
                setUpText = ScriptLocalization.EndsIn;
				
				// Once an event has finished, the timer stops, the event's points are reset and
				// the window stack is shown clean.
				if (finishTime <= TimeSpan.Zero) {
					endTime = "00:00:00";
					CancelInvoke("UpdateTimers");
                    
                    gameEvent.ResetPoints();
                    
					UIWindow.ShowClean(null, true);
				}
			}
            endTime = Utils.FormatTime((float)timeLeft.TotalSeconds);
            switch (gameEvent.GameEventType){
                case GameEvent.EventType.UserEvent:
                    userEventTimeLeftLabel.text = setUpText + " " + endTime;
                    break;
                case GameEvent.EventType.AllianceEvent:
                    allianceEventTimeLeftLabel.text = setUpText + " " + endTime;
                    break;
                case GameEvent.EventType.KVKEvent:
                    kvkEventTimeLeftLabel.text = setUpText + " " + endTime;
                    break;
                    
            }
		}
	}
}
