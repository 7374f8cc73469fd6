/*
 * Sound singleton that plays nothing. It records the chosen music and the last effect name, and it
 * keeps the music and effects switches in PlayerPrefs. Instance creates a GameObject with the
 * component on first use. Awake adopts a scene instance if none is registered, and OnDestroy
 * clears it.
 */
using UnityEngine;

// Music and sound effects: nothing is audible here; the player's music / effects settings are kept.
public class SoundManager : MonoBehaviour
{
	private static SoundManager instance;

	private string m_CurrentMusic;
	private string m_LastSound;

	public static SoundManager Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("SoundManager").AddComponent<SoundManager>();
			return instance;
		}
	}

	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	public bool IsGameMusicOn
	{
		get
		{
			// Both switches default to on when they were never saved.
			return PlayerPrefs.GetInt("isGameMusicOn", 1) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("isGameMusicOn", value ? 1 : 0);
			PlayerPrefs.Save();
			// Turning music on reapplies the in-game track; turning it off clears the current
			// music.
			if (value)
				PlayInGameMusic();
			else
				m_CurrentMusic = null;
		}
	}

	public bool IsGameSFXOn
	{
		get
		{
			return PlayerPrefs.GetInt("isGameSFXOn", 1) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("isGameSFXOn", value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public void PlayInGameMusic()
	{
		if (IsGameMusicOn)
			m_CurrentMusic = "InGameMusic";
	}

	private void PlaySound(string sound)
	{
		// An effect is recorded only while the effects switch is on.
		if (IsGameSFXOn)
			m_LastSound = sound;
	}

	public void PlayMailSound() { PlaySound("Mail"); }
	public void PlayOngoingAttackSound() { PlaySound("OngoingAttack"); }
	public void PlayScoutingSound() { PlaySound("Scouting"); }
	public void PlaySpeedupSound() { PlaySound("Speedup"); }
	public void PlayStoreAccessSound() { PlaySound("StoreAccess"); }
	public void PlayTapSound() { PlaySound("Tap"); }
	public void PlayTaskCompletionSound() { PlaySound("TaskCompletion"); }
}
