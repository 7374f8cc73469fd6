/*
 * Switches between city and kingdom views and keeps the switch button's icon and label in step.
 * SwitchGameView decides whether to go straight to the kingdom view or toggle through
 * IToggleGameView. The open coroutines swap windows, top menus and flags after waiting for the end
 * of the frame, and clear UIWindow history. The button shows the view it will lead to.
 * ICheckSwitchButtonState resets it one frame after any window opens or closes, through events
 * subscribed while enabled.
 */
using UnityEngine;
using System.Collections;

public class UISwitchViewButton : MonoBehaviour
{
	private bool isCityViewActive
	{
		get
		{
			// True when the city is the active view and the current window is either the city view
			// itself or the city scroll view.
			return (GameManager.activeView == GameManager.Instance.uiWindows.cityView && UIWindow.current == GameManager.Instance.uiWindows.cityView) || ( GameManager.activeView == GameManager.Instance.uiWindows.cityView && UIWindow.current == GameManager.Instance.uiWindows.cityScrollView);
		}
	}

	private bool isKingdomViewActive
	{
		get
		{
			return GameManager.activeView == GameManager.Instance.uiWindows.kingdomView && UIWindow.current == GameManager.Instance.uiWindows.kingdomView;
		} 
	}

	public void SwitchGameView()
	{
		// Presses are ignored while the kingdom top menu is fading.
		if(GameManager.Instance.uiScripts.uiKingdomViewTopMenu.IsAnimatingFade)
			return;
		
		// Outside the city view, a hidden main UI is restored at once before switching.
		if(!GameManager.inCityView && GameManager.Instance.uiScripts.uiKingdomViewTopMenu != null)
		{
			if(!GameManager.Instance.uiScripts.uiKingdomViewTopMenu.IsMainUiVisible)
			{
				GameManager.Instance.uiScripts.uiKingdomViewTopMenu.InstantToggleFullScreen();
			}
		}

		// From the special pack display the press always leads to the kingdom view, skipping the
		// toggle logic.
		if(UIWindow.current == GameManager.Instance.uiWindows.specialPackDisplay)
        {
			CellSubscriptionManager.unsubscribeOnEnableOrDisable = true; //prevents cell subscription to be signaled when this flag is set to true, allowing cells to remain subscribed after switching the view
            KingdomGridHandler.refreshOnEnable = true;
            OpenKingdomView();
            return;
        }

		StartCoroutine(IToggleGameView());
	}

	public IEnumerator IToggleGameView()
	{
		yield return new WaitForEndOfFrame();
		CellSubscriptionManager.unsubscribeOnEnableOrDisable = true; //prevents cell subscription to be signaled when this flag is set to true, allowing cells to remain subscribed after switching the view
		if(GameManager.isOnboardingActive)
		{
			GameManager.onboardingCellsSubscriptionNr = 0;
		}

		// An uncovered city goes to the kingdom, and an uncovered kingdom goes to the city. If
		// another window covers the base view, every window is closed and the base view that was
		// active is shown again: kingdom if it was the kingdom, otherwise the city.
		if(isCityViewActive)
		{   
            KingdomGridHandler.refreshOnEnable = true;
			OpenKingdomView();
		}
		else if(isKingdomViewActive)
		{
			OpenCityView();
		}
		else
		{
			UIWindow.CloseAll();
			UIWindow.ShowClean();
			NGUITools.SetActiveChildren(GameManager.Instance.uiWindows.windowHolder.cachedGameObject, false);
			if(GameManager.activeView != GameManager.Instance.uiWindows.kingdomView)
			{		
				OpenCityView();
			}
			else	
			{
				OpenKingdomView();
			}

		}
	}
		
	public void OpenCityView()
	{
		StartCoroutine(IOpenCityView());
	}

	public IEnumerator IOpenCityView()
	{	
        // The home indicator is hidden before the one-frame wait. The kingdom path shows it again.
        GameManager.Instance.uiScripts.uiMapHomeIndicator.gameObject.SetActive(false);    
		yield return new WaitForEndOfFrame();
		UIWindow.Hide(GameManager.Instance.uiWindows.kingdomView);
		UIWindow.Show(GameManager.Instance.uiWindows.cityView);
		NGUITools.SetActive(GameManager.Instance.uiComponents.kingdomView, false);
		GameManager.inCityView = true;
		SetKingdomViewState();
		NGUITools.SetActive(GameManager.Instance.uiComponents.cityViewTopMenu, true);
		NGUITools.SetActive(GameManager.Instance.uiComponents.kingdomViewTopMenu, false);
		NGUITools.SetActive(GameManager.Instance.uiComponents.highlightRecommendedQuest, true);
		// Window history is emptied so back navigation cannot return into the other view.
		UIWindow.mHistory.Clear();
		GameManager.Instance.uiScripts.uiTileBonus.enabled = true;
		NGUITools.SetActiveSelf(GameManager.Instance.uiComponents.tileDisplayBonus, true);

		//Metrics
		MetricsManagerHandler.Log_ActionCityView("Bottom Menu", "City View Button Pressed");
	}

	public void OpenKingdomView()
	{
		StartCoroutine(IOpenKingdomView());
	}

	public IEnumerator IOpenKingdomView()
	{
		yield return new WaitForEndOfFrame();
		UIWindow.Hide(GameManager.Instance.uiWindows.cityView);
		UIWindow.ShowClean(GameManager.Instance.uiWindows.kingdomView);
		NGUITools.SetActive(GameManager.Instance.uiComponents.cityView, false);
		GameManager.inCityView = false;
		SetCityViewState();
		NGUITools.SetActive(GameManager.Instance.uiComponents.cityViewTopMenu, false);
		NGUITools.SetActive(GameManager.Instance.uiComponents.kingdomViewTopMenu, true);
		NGUITools.SetActive(GameManager.Instance.uiComponents.highlightRecommendedQuest, false);
		UIWindow.mHistory.Clear();

        GameManager.Instance.uiScripts.uiMapHomeIndicator.gameObject.SetActive(true);
		NGUITools.SetActiveSelf(GameManager.Instance.uiComponents.tileDisplayBonus, false);

		//Metrics
		MetricsManagerHandler.Log_ActionCityView("Bottom Menu", "Kingdom View Button Pressed");
	}

	public void SetKingdomViewState()
	{		
		// Shown while in the city, so the button offers the kingdom view.
		GameManager.Instance.uiComponents.switchViewButton.GetComponentInChildren<UISprite>().spriteName = "world_view_icon";
		GameManager.Instance.uiComponents.switchViewButton.GetComponentInChildren<UILabel>().text = I2.Loc.ScriptLocalization.Kingdom;
	}

	public void SetCityViewState()
	{
		// Shown while in the kingdom, so the button offers the city view.
		GameManager.Instance.uiComponents.switchViewButton.GetComponentInChildren<UISprite>().spriteName = "kingdom_view_icon";
		GameManager.Instance.uiComponents.switchViewButton.GetComponentInChildren<UILabel>().text = I2.Loc.ScriptLocalization.City;
	}

	public void OnEnable()
	{
		UIWindow.OpenWindow  += OnWindowOpen;
		UIWindow.CloseWindow += OnWindowClose;
	}

	public void OnDisable()
	{
		UIWindow.OpenWindow  -= OnWindowOpen;
		UIWindow.CloseWindow -= OnWindowClose;            
	}


	public void CheckSwitchButtonState()
	{
		StartCoroutine(ICheckSwitchButtonState());	
	}
	
	private IEnumerator ICheckSwitchButtonState()
	{
		yield return new WaitForEndOfFrame();
        // Branches are tested in order. If another window covers the active base view, the button
        // names that base view, because pressing it returns there. The special pack display is
        // left untouched. If a base view is uncovered, the button names the other view. In the
        // last branch the city scroll view is also activated.
        if (GameManager.activeView == GameManager.Instance.uiWindows.kingdomView && UIWindow.current != GameManager.Instance.uiWindows.kingdomView)
		{
			SetKingdomViewState();
		}
		else if (GameManager.activeView == GameManager.Instance.uiWindows.cityView  && UIWindow.current != GameManager.Instance.uiWindows.cityView)
		{
			if(UIWindow.current != GameManager.Instance.uiWindows.specialPackDisplay)
			{
				SetCityViewState();
			}
		}
		else if(isKingdomViewActive)
		{
			SetCityViewState();
		}
		else if(isCityViewActive)
		{
			NGUITools.SetActive(GameManager.Instance.uiComponents.cityScrollView, true);
			SetKingdomViewState();
		}
	}

	private void OnWindowOpen(UIPanel activeWindow)
	{
		CheckSwitchButtonState();
	}

	private void OnWindowClose(UIPanel closedWindow)
	{
		CheckSwitchButtonState();
	}
}
