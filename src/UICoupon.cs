using System.Collections;
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

public class UICoupon : MonoBehaviour {
	public UIButton verifyButton;
	public UIInput couponInput;
	public UIGrid rewardGrid;
	public GameObject rewardPrefab;
	public UIWidget rewardDisplay;
	public UISprite verifyCouponCodeStatus;
    public UILabel verifyCouponCodeStatusLabel;
    public Color successColor;
    public Color errorColor;

	private string CurrentCouponCode {
		get { return couponInput.value; }
		set { couponInput.value = value; }
	}
	
	public void ConsumeCoupon() {
		StartCoroutine(IConsumeCoupon(CurrentCouponCode));
	}
	
	private IEnumerator IConsumeCoupon(string couponCode) {
		Response response = new Response();
		GameManager.Instance.BlockUI();

        MobileAppTrackerHandler.TrackConsumeCoupon();

		yield return StartCoroutine(RequestManager.Instance.ConsumeCoupon(response, couponCode));

		// clear out the field before we check for errors
		CurrentCouponCode = string.Empty;

		GameManager.Instance.UnBlockUI();

		if(response.Code == 500) {
			ShowVerifyCouponStatus(true);
			yield break;
        }

		// destroy grid children if any
		while(rewardGrid.transform.childCount > 0) {
			NGUITools.Destroy(rewardGrid.transform.GetChild(0).gameObject);
		}
		
		// get prizes from JSON
		JSONArray itemResponse = response.Message.GetValue("items") as JSONArray;
		uint gold = ConvertJson.ToUInt32(response.Message.GetValue("gold"));
		
		// gold row first
		UIGameEventPrizeListing previous = AddRewardRow();
		string label = Utils.FormatNumber(gold) + " " + I2.Loc.ScriptLocalization.Gold;
		previous.itemName.text = label;
		previous.multiplierLabel.text = 1 + "x";
		previous.icon.spriteName = "gold_s";

		if(itemResponse != null) {
			int index=0;
			
			foreach(JSONNode item in itemResponse) {
				index++;
				UIGameEventPrizeListing current = AddRewardRow(item);
				
				// no border for last row
				if(index == itemResponse.Count) {
					NGUITools.SetActive(current.border, false);
				}
			}
		}
		
		ShowVerifyCouponStatus();

		rewardGrid.GetComponent<UIGrid>().Reposition();
	}
	
	private void Start() {
		EventDelegate.Set (couponInput.onChange, new EventDelegate.Callback(CheckInput));

		EventDelegate.Set (verifyButton.onClick, new EventDelegate.Callback(ConsumeCoupon));
		
		EventDelegate.Set(verifyCouponCodeStatus.GetComponent<UIButton>().onClick, new EventDelegate.Callback(() => {
			TweenAlpha.Begin(verifyCouponCodeStatus.cachedGameObject, 0.3f, 0f, 0f).method = UITweener.Method.EaseOut;
		}));
	}

	private void OnEnable() {
		verifyCouponCodeStatus.alpha = 0f;
		rewardDisplay.alpha = 0f;
		CheckInput();
	}
	
	private void OnDisable() {
	}
	
	private void CheckInput() {
		if(string.IsNullOrEmpty(CurrentCouponCode)) {
			verifyButton.isEnabled = false;
			return;
		}

		verifyButton.isEnabled = true;
		
		rewardDisplay.alpha = 0f;
		
		couponInput.value = couponInput.value.ToUpper();
	}
	
	private UIGameEventPrizeListing AddRewardRow(JSONNode item = null)	{
		GameObject row = NGUITools.AddChild(rewardGrid.gameObject, rewardPrefab);
		
		// a widget is need to do the anchoring
		UIWidget rewardWidget = row.GetComponent<UIWidget>();
		
		// get the prize row component
		UIGameEventPrizeListing rewardRow = row.GetComponent<UIGameEventPrizeListing>();
			
		if(item != null) {
			// set data that came from request
			rewardRow.SetItem(item);
		}
		else {
			string itemStr = "1200 Gold";
			// basic info
			rewardRow.itemName.text = itemStr;
			rewardRow.icon.spriteName = "gold_l";
			rewardRow.multiplierLabel.text = 1 + "x";
			row.name = itemStr;
		}
		
		// widget anchoring for the width
		rewardWidget.leftAnchor.target = rewardDisplay.transform;
		rewardWidget.rightAnchor.target = rewardDisplay.transform;
		
		// values are in pixel
		rewardWidget.leftAnchor.absolute = 20;
		rewardWidget.rightAnchor.absolute = -20;
		
		// I need this to guarantee the anchoring is done properly, it is not by default
		rewardWidget.ResetAndUpdateAnchors();	

		return rewardRow;
	}
	
	private void ShowVerifyCouponStatus(bool isError = false) {
		rewardDisplay.alpha = 0f;
		
		// fade in verify coupon code status widget
		TweenAlpha fadeInCodeStatus = TweenAlpha.Begin(verifyCouponCodeStatus.cachedGameObject, 0.3f, 1f, 0f);
		fadeInCodeStatus.method = UITweener.Method.EaseIn;

        string labelText;
	    if (isError)
	    {
	        labelText = I2.Loc.ScriptLocalization.CouponError;
            verifyCouponCodeStatusLabel.color = errorColor;
	    }
	    else
	    {
	        labelText = I2.Loc.ScriptLocalization.CouponRewardsReceived;
            verifyCouponCodeStatusLabel.color = successColor;

            // fade in display
            TweenAlpha fadeInDisplay = TweenAlpha.Begin(rewardDisplay.cachedGameObject, 0.3f, 1f, 0f);
            fadeInDisplay.method = UITweener.Method.EaseIn;
	    }

	    verifyCouponCodeStatusLabel.text = labelText;
		verifyCouponCodeStatusLabel.alpha = 1f;

		// create the timer for the fade out tween
		Timer t = new Timer(3f, false, () => {
			// fade out verify coupon code status
			TweenAlpha fadeOutCodeStatus = TweenAlpha.Begin(verifyCouponCodeStatus.cachedGameObject, 0.3f, 0f, 0f);
			fadeOutCodeStatus.method = UITweener.Method.EaseOut;
		});

		// hook the tween to the timer
		EventDelegate.Set(fadeInCodeStatus.onFinished, new EventDelegate.Callback(() => {
			// this coroutine create the delay for the fade out tween
			StartCoroutine(t.Start());
			t.Stop();
		}));
	}
}
