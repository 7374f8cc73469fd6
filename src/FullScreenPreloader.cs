/*
 * Acts as a watchdog while the preloader object is enabled. A System.Timers.Timer ticks once a
 * second. After more than 15 ticks, it stops and schedules either unblocking the UI or showing the
 * no-internet modal, depending on whether the game has finished initialising.
 */
using UnityEngine;
using System.Timers;

public class FullScreenPreloader : MonoBehaviour {

	float timePassed;
	System.Timers.Timer timer;
	public readonly int timePassedMax = 15;



	/// <summary>
	/// Each enable creates a fresh timer and resets the count, so the timeout restarts every time
	/// the preloader is shown.
	/// </summary>
	void OnEnable()
	{
		timePassed = 0;
		timer = new System.Timers.Timer();
		timer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
		timer.Interval = 1000;
		timer.Start();
	}
	
	void OnDisable()
	{
		timer.Stop();
	}
	
	/// <summary>
	/// Elapsed runs on a thread-pool thread, not Unity's main thread, so the UI changes below are
	/// wrapped in tasks and passed to ScheduleTask.
	/// </summary>
	void OnTimedEvent(object source, ElapsedEventArgs e)
	{
		timePassed++;
		
		// The strict comparison means the action fires on the 16th tick, about 16 seconds after
		// enabling.
		if (timePassed > timePassedMax) {
			if (timer != null) {
				timer.Elapsed -= OnTimedEvent;
				timer.Stop();

				if(GameManager.isGameInit){
					GameManager.Instance.ScheduleTask(new Task(() => {
						GameManager.Instance.UnBlockUI();
					}));
				}else{
					GameManager.Instance.ScheduleTask(new Task(() => {
						GameManager.Instance.uiModals.noInternetConnectionModal.SetActive(true);
					}));
				}
			}
		}
	}
}
