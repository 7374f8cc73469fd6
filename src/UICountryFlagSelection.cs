using UnityEngine;

// class used for each prefab panel to set the flag and country name
public class UICountryFlagSelection : MonoBehaviour {
	public UISprite flag;
	public UILabel countryName;
	
	private string countryCode;
	
	public void Set(CountryInfo countryInfo) {
		this.flag.spriteName = countryInfo.countryCode;
		this.countryName.text = countryInfo.countryName;
		this.countryCode = countryInfo.countryCode;
	}
    
	void OnClick() {
		if(!string.IsNullOrEmpty(countryCode)) {
			GameManager.Instance.SetCountryCode(countryCode, UIChangeCountryFlagModal.isAllianceCountryFlagSelector);
			UIModal.Instance.HideAll();
		}
		else {
			Debug.LogError ("Country code not set.");
		}
	}
}
