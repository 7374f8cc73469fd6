/*
 * Options panel that binds the music, sound-effect and snow toggles to SoundManager and
 * GameManager settings and shows the current language. Awake builds a map from each localization
 * language to a display name. Start wires the toggle change handlers once. OnEnable reloads the
 * toggle states and the language label every time the panel opens, so they reflect settings
 * changed elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;

[System.Serializable]
public class SoundOptions
{
	public UIToggleButtons musicToggle;
	public UIToggleButtons soundFxToggle;
}

[System.Serializable]
public class LanguageOptions
{
	public UILabel currentLanguage;
}

[System.Serializable]
public class MiscOptions
{
	public UIToggleButtons snowFXToggle;
}

public class UIOptions : MonoBehaviour 
{
	public SoundOptions soundOptions;
	public LanguageOptions languageOptions;
	public MiscOptions miscOptions;
	
	/// <summary>
	/// Paired with the localization languages by position in Awake, so this order must follow the
	/// order of that language list.
	/// </summary>
	public string[] languageNames = {"English", "Español", "Português", "Ру́сский́", "Türkçe", "Italiano", "Français", "Deutsch", "اللغة العربية الفصحى"};
	public Dictionary<string,string> languageNameList = new Dictionary<string, string>();
	
	void Awake() 
	{
		// Empty language entries are dropped first, so the indexes line up with the display names.
		List<string> allLanguages = LocalizationManager.GetAllLanguages(true).FindAll(x => x != string.Empty);

		for(int i = 0; i < allLanguages.Count; i++)
		{
			languageNameList.Add(allLanguages[i],languageNames[i]);
		}
	}
	
	void Start()
	{
		// EventDelegate.Set replaces any handlers already on onChange rather than adding to them.
		EventDelegate.Set(soundOptions.musicToggle.toggle.onChange, ToogleMusic);
		EventDelegate.Set(soundOptions.soundFxToggle.toggle.onChange, ToggleSoundFx);
		EventDelegate.Set(miscOptions.snowFXToggle.toggle.onChange, ToggleSnowFX);
	}
	
	void OnEnable()
	{
		// Sound
		soundOptions.musicToggle.toggle.value = SoundManager.Instance.IsGameMusicOn;
		// CheckState runs after setting the value so the toggle's visual state matches the loaded
		// setting.
		soundOptions.musicToggle.CheckState();
		soundOptions.soundFxToggle.toggle.value = SoundManager.Instance.IsGameSFXOn;
		soundOptions.soundFxToggle.CheckState();
		
		// Misc
		miscOptions.snowFXToggle.toggle.value = GameManager.IsSnowFXOn;
		miscOptions.snowFXToggle.CheckState();
		
		// Language
		languageOptions.currentLanguage.text = ScriptLocalization.Get(LocalizationManager.CurrentLanguage);
	}

	public void ToogleMusic()
	{
		// UIToggle.current is the toggle raising the change. The setting is written as on only
		// when it is currently off, while off is always written.
		if(UIToggle.current.value)
		{
			if(!SoundManager.Instance.IsGameMusicOn)
				SoundManager.Instance.IsGameMusicOn = true;
		}
		else
		{
			SoundManager.Instance.IsGameMusicOn = false;
		}
	}
	
	public void ToggleSoundFx()
	{
		if(UIToggle.current.value)
		{
			if(!SoundManager.Instance.IsGameSFXOn)
				SoundManager.Instance.IsGameSFXOn = true;
		}
		else
		{
			SoundManager.Instance.IsGameSFXOn = false;
		}
	}
	
	public void ToggleSnowFX()
	{
		if(UIToggle.current.value)
		{
			if(!GameManager.IsSnowFXOn)
			{
				GameManager.IsSnowFXOn = true;
			}
		}
		else
		{
			GameManager.IsSnowFXOn = false;
		}
	}
}
