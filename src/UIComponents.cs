/*
 * Serializable holder of scene object references for the main interface, assigned in the Unity
 * inspector and reached through one field. It covers root and holder objects, city and kingdom
 * view parts, header and menu buttons, preloaders, quest and march indicators, and the hero avatar
 * and level widgets. Under the Particles FX header it also holds the world-tile and landmark
 * effect objects. Only references live here; the class has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class UIComponents
{
    public UnityEngine.GameObject uiRoot;

    /// <summary>
    /// nofificationHolder and notificationHolder are two separate fields, and each needs its own
    /// assignment.
    /// </summary>
    public UnityEngine.GameObject nofificationHolder;

    public UnityEngine.GameObject cityView;
    public UnityEngine.GameObject queueDisplay;
    public UnityEngine.GameObject kingdomView;
	public UnityEngine.GameObject switchViewButton;
    public UnityEngine.GameObject cityScrollView;
    public UnityEngine.GameObject kindomScrollView;
    public UnityEngine.GameObject helpAllButton;
	public UnityEngine.GameObject headerPowerLabel;
	public UnityEngine.GameObject questsButton;
	public UnityEngine.GameObject questsButtonTick;
	public UnityEngine.GameObject fullScreenPreloader;
	public UnityEngine.GameObject bottomLeftPreloader;
	public UnityEngine.GameObject freeGoldButton;
	public UnityEngine.GameObject unreadMail;
	public UnityEngine.GameObject marchMenuButton;
	public UnityEngine.GameObject splashScreen;
	public UnityEngine.GameObject chatPreview;
    public UnityEngine.GameObject cityViewTopMenu;
    public UnityEngine.GameObject kingdomViewTopMenu;

    public UnityEngine.GameObject mainUi;
    public UnityEngine.GameObject uiModalHolder;
    public UnityEngine.GameObject overlayHolder;
    public UnityEngine.GameObject notificationHolder;


    public UnityEngine.GameObject highlightRecommendedQuest;
    public UnityEngine.GameObject completedQuestsNotification;
    public UnityEngine.GameObject incomingMarchButton;
    public UISprite userAvatar;
    public UILabel heroLevelLabel;
    public UIProgressBar heroLevelProgressBar;
	public UnityEngine.GameObject incomingMarchesFrame;
	public UnityEngine.GameObject collectGoldButton;
	public UnityEngine.GameObject assetBundleRewardRow;
    public UnityEngine.GameObject winterAssetBundleRewardRow;

    public UnityEngine.GameObject tileDisplayBonus;

	public UnityEngine.GameObject mainGoldButton;

    public UnityEngine.GameObject eventsButton;
    public UnityEngine.GameObject jumpToKvKButton;
	/// <summary>
	/// The header only groups the following fields in the inspector and has no runtime effect.
	/// </summary>
	[Header("Particles FX")]
	public UnityEngine.GameObject worldTileFire;
    public UnityEngine.GameObject worldTileSmoke;
    public UnityEngine.GameObject stonehengeFX;
    public UnityEngine.GameObject camelotFX;
    public UnityEngine.GameObject excaliburFX;
    public UnityEngine.GameObject sherwoodForestFX;
}
