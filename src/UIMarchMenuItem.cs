/*
 * Drives one row of an NGUI march list, showing a march, a gathering, a rally or a stationed
 * reinforcement with an icon, text lines, a progress bar and up to four action buttons. One of the
 * four Set methods (SetValuesMarch, SetValuesGathering, SetRallyMarch, SetReinforcementMarch)
 * fills the row and records which mode it is in. SetValuesMarch, SetValuesGathering and
 * SetRallyMarch also start a once-per-second InvokeRepeating timer that advances the bar. The
 * timers for marches and gatherings destroy the row when they finish; the rally timer hides it.
 * The button handlers read the same shared state (m_Id, activeMarchType, menuItemType,
 * currentRally, currentReinforcement) to decide what to recall, cancel, speed up or centre the map
 * on. GameManager's UpdateRally event keeps the cached rally in step while the row is enabled.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;



/// <summary>
/// SetButton finds labels through buttonLabels, which Awake fills, so the Set methods must not run
/// before Awake.
/// </summary>
public class UIMarchMenuItem : MonoBehaviour
{
    [Header("Components")]
    public UILabel marchType;
    public UILabel marchCity;
    public UILabel marchCoordinates;
    public UIProgressBar marchProgressBar;
    public UILabel marchProgressBarLabel;
    public UILabel marchTroops;
    public UISprite marchIcon;
    public UIWidget marchDetailsHolder;

    [Space(10)]
    public GameObject heroHolder;
    public UISprite heroSprite;

    [Header("March Icon Names")] 
    public string attackMarchIconName = "attack_icon"; 
    public string gatherMarchIconName = "gather_icon"; 
    public string scoutMarchIconName = "scout_icon"; 
    public string rallyMarchIconName = "queue_rally_icon";
    public string reinforceMarchIconName = "queue_reinforce_icon";

    [Header("Action Buttons")] public UIButton button1;
    public UIButton button2;
    public UIButton button3;
    public UIButton button4;
    /// <summary>
    /// Selects the caption and click handler that SetButton gives a button; None hides the button
    /// instead.
    /// </summary>
    private enum MarchButtonType
    {
        None,
        Recall,
        Troops,
        GoTo,
        SpeedUp,
        Cancel,
        Attack
    }
    [Header("Action Buttons Labels")] public UILabel button1Label;
    public UILabel button2Label;
    public UILabel button3Label;
    public UILabel button4Label;
    /// <summary>
    /// Maps each action button to its caption label. Awake fills it in button order. A button
    /// missing from it makes SetButton throw.
    /// </summary>
    public Dictionary<UIButton, UILabel> buttonLabels = new Dictionary<UIButton, UILabel>();

    /// <summary>
    /// The meaning of these three depends on menuItemType. For a march they are total and remaining
    /// seconds with a step of 1 per tick. For a gathering they are total and gathered resource
    /// amounts, with the gather rate per tick as the step.
    /// </summary>
    float m_TimeTotal;
    float m_TimeLeft;
    float m_Speed;

    /// <summary>
    /// Id of the march or gathering shown. It is used to find the matching MarchTimer, march cache
    /// entry or gathering cache entry.
    /// </summary>
    ulong m_Id;
    /// <summary>
    /// Stays None for rallies and stationed reinforcements, so UpdateProgressTimer does nothing for
    /// those rows.
    /// </summary>
    UIMarchMenuItemType menuItemType = UIMarchMenuItemType.None;
    enum UIMarchMenuItemType
    {
        None,
        March,
        Gathering
    }

    /// <summary>
    /// Set by every Set method. CancelMarch, RecallMarch and GoToMarch branch on it.
    /// </summary>
    March.Type activeMarchType;
    private Rally currentRally;
    private ActiveReinforcement currentReinforcement;
    /// <summary>
    /// Server-adjusted clock and time remaining until the rally start, both refreshed each
    /// UpdateRallyTimer tick.
    /// </summary>
    DateTime currentTime;
    TimeSpan rallyExpireTime;

    /// <summary>
    /// Builds the button-to-label map once, so SetButton can relabel any of the four buttons.
    /// </summary>
    void Awake()
    {
        buttonLabels.Add(button1, button1Label);
        buttonLabels.Add(button2, button2Label);
        buttonLabels.Add(button3, button3Label);
        buttonLabels.Add(button4, button4Label);
    }

    /// <summary>
    /// Subscribes only while enabled, so a hidden or destroyed row stops receiving rally updates.
    /// </summary>
    void OnEnable()
    {
        GameManager.UpdateRally += UpdateCurrentRally;
    }

    void OnDisable()
    {
        GameManager.UpdateRally -= UpdateCurrentRally;
    }

    /// <summary>
    /// Replaces the cached rally with the latest object of the same ID. Offensive rallies come from
    /// Game.Instance.Rallies and the rest from DefensiveRallies. If the ID is no longer present,
    /// the old object is kept, so the timer keeps using its last known times.
    /// </summary>
    void UpdateCurrentRally()
    {
        if (currentRally != null)
        {
            if(currentRally.IsOffensive)
            {
                if (Game.Instance.Rallies.ContainsKey(currentRally.ID))
                {
                    currentRally = Game.Instance.Rallies[currentRally.ID];
                }
                
            }
            else
            {
                if (Game.Instance.DefensiveRallies.ContainsKey(currentRally.ID))
                {
                    currentRally = Game.Instance.DefensiveRallies[currentRally.ID];
                }
            }
        }
    }

    /// <summary>
    /// Always activates the button first, then hides it again for None or an unknown type. This
    /// lets a reused row show any mix of buttons. EventDelegate.Set replaces the existing onClick
    /// list, so repeated calls on the same row do not stack handlers.
    /// </summary>
    void SetButton(UIButton button, MarchButtonType type, bool isEnabled = true)
    {
        UILabel buttonLabel = buttonLabels[button];

        button.isEnabled = isEnabled;
        NGUITools.SetActive(button.gameObject, true);

        switch (type)
        {
            case MarchButtonType.Attack:
                buttonLabel.text = I2.Loc.ScriptLocalization.Attack;
                EventDelegate.Set(button.onClick, AttackMarch);
                break;
            case MarchButtonType.Cancel:
                buttonLabel.text = I2.Loc.ScriptLocalization.Cancel;
                EventDelegate.Set(button.onClick, CancelMarch);
                break;
            case MarchButtonType.GoTo:
                buttonLabel.text = I2.Loc.ScriptLocalization.SeeOnMapButton;
                EventDelegate.Set(button.onClick, GoToMarch);
                break;
            case MarchButtonType.SpeedUp:
                buttonLabel.text = I2.Loc.ScriptLocalization.SpeedUp;
                EventDelegate.Set(button.onClick, SpeedUpMarch);
                break;
            case MarchButtonType.Troops:
                buttonLabel.text = I2.Loc.ScriptLocalization.Troops;
                EventDelegate.Set(button.onClick, ViewTroops);
                break;
            case MarchButtonType.Recall:
                buttonLabel.text = I2.Loc.ScriptLocalization.MarchMenuRecall;
                EventDelegate.Set(button.onClick, RecallMarch);
                break;
            case MarchButtonType.None:
            default:
                NGUITools.SetActive(button.gameObject, false);
                break;
        }
    }

    public void AttackMarch()
    {
        
    }
    
    /// <summary>
    /// Acts only for rally marches. For any other type a Cancel click does nothing. The confirm
    /// callback starts the cancel request and closes the modal.
    /// </summary>
    public void CancelMarch()
    {
        if (activeMarchType == March.Type.RallyStart || activeMarchType == March.Type.Rally)
        {
            EventDelegate.Callback onConfirm = delegate
            {
                StartCoroutine(ICancelStartRally());
                GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
            };
            EventDelegate.Callback onCancel = GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal;
            GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
                onConfirm,
                onCancel, 
                ScriptLocalization.Notice, 
                ScriptLocalization.CancelRallyMessage,
                false 
            );
            UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject);
        }
    }
    
    /// <summary>
    /// Shows a rally from the rally object itself rather than from march values. menuItemType is
    /// left unchanged, so the progress bar is driven by UpdateRallyTimer, not UpdateProgressTimer.
    /// </summary>
    public void SetRallyMarch(Rally rally)
    {
        activeMarchType = March.Type.RallyStart;
        currentRally = rally;
        // Passed as the city text, so the city label is blanked for rallies.
        string iconText = "";


        SetUpMarchItem(
            rallyMarchIconName,
            ScriptLocalization.Rally,
            ScriptLocalization.MarchingTo + " " + Game.Instance.Kingdoms.GetDisplayCoordinatesWithKingdomString(rally.Target.Coordinates), 
            ScriptLocalization.Troops + ": " + Utils.FormatNumber((long)rally.TroopsRallied), 
            iconText,
            rally.HasHero
        );
        
        // The rally owner gets Cancel and GoTo. Other members only get GoTo, in the first slot.
        if((long)rally.Owner.ID == Game.Instance.User.Id)
        {
            SetButton(button1, MarchButtonType.Cancel, true);
            SetButton(button2, MarchButtonType.GoTo, true);
            SetButton(button3, MarchButtonType.None, true);
            SetButton(button4, MarchButtonType.None, true);
        }
        else
        {
            SetButton(button1, MarchButtonType.GoTo, true);
            SetButton(button2, MarchButtonType.None, true);
            SetButton(button3, MarchButtonType.None, true);
            SetButton(button4, MarchButtonType.None, true);   
        }

        // The tiny first delay gives an almost immediate first refresh, then one refresh per
        // second.
        InvokeRepeating("UpdateRallyTimer", 0.001f, 1f);
    }

    /// <summary>
    /// Shows a reinforcement already stationed somewhere. It has no timer, so the bar is drawn as
    /// full, faded to 0.4 alpha, blue and unlabelled.
    /// </summary>
    public void SetReinforcementMarch(ActiveReinforcement reinforcement)
    {
        activeMarchType = March.Type.Reinforce;
        currentReinforcement = reinforcement;

        // A negative PlayerID makes the title show WonderName instead of a player name.
        // RecallReinforcements also uses this test to pick the kingdom id.
        bool isReinforcingOwCity = reinforcement.PlayerID < 0;

        SetUpMarchItem(
            reinforceMarchIconName,
            ScriptLocalization.Reinforcing + " " + (isReinforcingOwCity ? ScriptLocalization.WonderName : reinforcement.PlayerName),  
            "Location: [K:" + currentReinforcement.DisplayK + "  X:" + currentReinforcement.DisplayX + "  Y:" + currentReinforcement.DisplayY + "]", 
            ScriptLocalization.Troops + ": " + Utils.FormatNumber((long)reinforcement.Troops), 
            string.Empty,
            false
        );

        SetButton(button1, MarchButtonType.Recall, true);
        SetButton(button2, MarchButtonType.GoTo, true);
        SetButton(button3, MarchButtonType.None, true);
        SetButton(button4, MarchButtonType.None, true);

        marchProgressBar.value = 1;
        marchProgressBar.alpha = .4f;
        (marchProgressBar.foregroundWidget.GetComponent<UISprite>()).spriteName = "progress_bar_blue";
        marchProgressBarLabel.text = string.Empty;
    }

    /// <summary>
    /// Each tick compares server-adjusted time with the rally start. Once the start has passed, the
    /// timer stops permanently, so any later state change is not redrawn by this method.
    /// </summary>
    void UpdateRallyTimer()
    {
        currentTime = DateTime.UtcNow + Game.Instance.TimeOffset;
        rallyExpireTime = currentRally.StartTime - currentTime;

        if (currentTime > currentRally.StartTime)
        {
            marchProgressBar.value = 1;
            CancelInvoke("UpdateRallyTimer");
            // After the start time, a rally still waiting for members stays visible with an orange
            // full bar. The owner and other members get different messages. A rally that is not
            // waiting is simply hidden.
            if (currentRally.WaitingForMembers)
            {
                marchProgressBarLabel.text = (long)currentRally.Owner.ID == Game.Instance.User.Id ? ScriptLocalization.RallyTimerEndedWaitingMessage : ScriptLocalization.RallyJoinWaitingForPlayersMessage;
                (marchProgressBar.foregroundWidget.GetComponent<UISprite>()).spriteName = "progress_bar_orange";
            }
            else
            {
                NGUITools.SetActive(gameObject, false);
            }
        }
        else
        {
            // Progress is the time since InitTime over the rally length in seconds. Example:
            // Minutes = 5 and 120 s elapsed gives 120 / 300 = 0.4.
            marchProgressBar.value = (float)((currentTime - currentRally.InitTime).TotalSeconds / (currentRally.Minutes * 60));
            marchProgressBarLabel.text = ScriptLocalization.RallyStartsProgressBar + ": " +  Utils.FormatTime((float)rallyExpireTime.TotalSeconds);
        }
    }

    /// <summary>
    /// Shows a march timer. leftTime and totalTime are seconds; they seed the countdown that
    /// UpdateProgressTimer advances by one second per tick.
    /// </summary>
    public void SetValuesMarch(ulong id, March.Type type, string rullingCityAt, Vector2 destination, int troopsNr, int totalTime, int leftTime, bool hasHero)
    {
        menuItemType = UIMarchMenuItemType.March;
        m_Id = id;
        activeMarchType = type;

        bool collision = false;
        // A march counts as a collision when an incoming march targets the exact same destination,
        // has target coordinates, and is not a wonder march. Only the Gather case below uses this.
        IncomingMarch im = GameManager.Instance.PlayerIncomingMarches.Find(x => x.TargetCoordinates == destination);

        if (im != null && im.HasTargetCoordinates && !im.IsWonderMarch)
        {
            collision = true;
        }

        // Temporary text; it is replaced with the formatted countdown after the switch.
        marchProgressBarLabel.text = ScriptLocalization.TimeLeft;
        
        string coordinatesToCity = string.Empty;
        string marchTypeText = string.Empty;
        string coordinatesText = Game.Instance.Kingdoms.GetDisplayCoordinatesWithKingdomString(destination);

        // Default layout of GoTo and SpeedUp. Types whose case does not set buttons keep it: the
        // return types and RallyJoin. A type with no case also gets empty texts and an empty icon
        // name.
        SetButton(button1, MarchButtonType.GoTo, true);
        SetButton(button2, MarchButtonType.SpeedUp, true);
        SetButton(button3, MarchButtonType.None, true);
        SetButton(button4, MarchButtonType.None, true);

        string iconName = string.Empty;

        switch (activeMarchType)
        {
            case March.Type.Attack:
            case March.Type.AttackMonster:
                coordinatesToCity = ScriptLocalization.MarchingTo + " " + coordinatesText;
                marchTypeText = ScriptLocalization.Marching;
                iconName = attackMarchIconName;
                SetButton(button1, MarchButtonType.Recall, true);
                SetButton(button2, MarchButtonType.GoTo, true);
                SetButton(button3, MarchButtonType.SpeedUp, true);
                SetButton(button4, MarchButtonType.None, true);
                break;
            case March.Type.Gather:
                coordinatesToCity = ScriptLocalization.MarchingTo + " " + coordinatesText;
                if (collision)
                {
                    // In the collision case, the NGUI markup in the text colours each part:
                    // [000000] black, [FF0000] red, [-] ends the colour.
                    marchType.color = new Color(255, 255, 255);
                    marchTypeText = "[000000]" + ScriptLocalization.Marching + "[-][000000]:[-] " +
                                    "[FF0000]" + ScriptLocalization.MarchMenuCollisionWarning + "[-]";
                }
                else
                {
                    marchType.color = new Color(0.09411765f, 0.08627451f, 0.08627451f);
                    marchTypeText = ScriptLocalization.Marching;
                }

                iconName = gatherMarchIconName;
                SetButton(button1, MarchButtonType.Recall, true);
                SetButton(button2, MarchButtonType.GoTo, true);
                SetButton(button3, MarchButtonType.SpeedUp, true);
                SetButton(button4, MarchButtonType.None, true);
                break;
            case March.Type.Return:
                coordinatesToCity = ScriptLocalization.ReturningTo + " " + coordinatesText;
                marchTypeText = ScriptLocalization.Returning;
                iconName = attackMarchIconName;
                break;
            case March.Type.ScoutReturn:
                coordinatesToCity = ScriptLocalization.ReturningTo + " " + coordinatesText;
                marchTypeText = ScriptLocalization.Returning;
                iconName = scoutMarchIconName;
                break;
            case March.Type.ReturningAttack:
            case March.Type.ReturningAttackMonster:
                coordinatesToCity = ScriptLocalization.ReturningTo + " " + coordinatesText;
                marchTypeText = ScriptLocalization.Returning;
                iconName = attackMarchIconName;
                break;
            case March.Type.Scout:
                coordinatesToCity = ScriptLocalization.ScoutingAt + " " + coordinatesText;
                marchTypeText = ScriptLocalization.Scout;
                iconName = scoutMarchIconName;
                SetButton(button1, MarchButtonType.Recall, true);
                SetButton(button2, MarchButtonType.GoTo, true);
                SetButton(button3, MarchButtonType.SpeedUp, true);
                SetButton(button4, MarchButtonType.None, true);
                break;
            case March.Type.Trade:
                coordinatesToCity = ScriptLocalization.TradeTo + " " + coordinatesText;
                marchTypeText = ScriptLocalization.Trade;
                iconName = gatherMarchIconName;
                SetButton(button1, MarchButtonType.Recall, true);
                SetButton(button2, MarchButtonType.GoTo, true);
                SetButton(button3, MarchButtonType.SpeedUp, true);
                SetButton(button4, MarchButtonType.None, true);
                break;
            case March.Type.Reinforce:
                coordinatesToCity = ScriptLocalization.Reinforcing + " " + coordinatesText;
                marchTypeText = ScriptLocalization.ReinforceWindowTitle;
                iconName = reinforceMarchIconName;
                SetButton(button1, MarchButtonType.Recall, true);
                SetButton(button2, MarchButtonType.GoTo, true);
                SetButton(button3, MarchButtonType.SpeedUp, true);
                SetButton(button4, MarchButtonType.None, true);
                break;
            case March.Type.ReturningReinforce:
                coordinatesToCity = ScriptLocalization.ReturningTo + " " + coordinatesText;
                marchTypeText = ScriptLocalization.ReinforceWindowTitle;
                iconName = reinforceMarchIconName;
                break;

            case March.Type.ReturningTrade:
                coordinatesToCity = ScriptLocalization.ReturningTo + " " + coordinatesText;
                marchTypeText = ScriptLocalization.Trade;
                iconName = gatherMarchIconName;
                break;

            case March.Type.RallyStart:
            case March.Type.Rally:
                coordinatesToCity = ScriptLocalization.MarchingTo + " " + coordinatesText;
                marchTypeText = ScriptLocalization.Rally;
                iconName = rallyMarchIconName; 

                SetButton(button1, MarchButtonType.Cancel, true);
                SetButton(button2, MarchButtonType.GoTo, true);
                SetButton(button3, MarchButtonType.None, true);
                SetButton(button4, MarchButtonType.None, true);
                break;

            case March.Type.RallyJoin:
                coordinatesToCity = ScriptLocalization.MarchingTo + " " + coordinatesText;
                marchTypeText = ScriptLocalization.Rally;
                iconName = rallyMarchIconName;
                break;

        }

        // The ruling city is shown with the same prefix for every march type.
        SetUpMarchItem(
            iconName,
            marchTypeText,
            coordinatesToCity,
            ScriptLocalization.Troops + ": " + Utils.FormatNumber((long)troopsNr),
            ScriptLocalization.RullingCity + ": " + rullingCityAt,
            hasHero
        );
    
        m_TimeLeft = leftTime;
        m_TimeTotal = totalTime;
        marchProgressBarLabel.text = ScriptLocalization.TimeLeft + ": " +  Utils.FormatTime(m_TimeLeft);
        // Example: totalTime 100 and leftTime 40 give (100 − 40) / 100 = 0.6 of the bar filled.
        marchProgressBar.value = ((float)(totalTime - leftTime) / totalTime);
        m_Speed = 1f;
        InvokeRepeating("UpdateProgressTimer", 0.001f, 1f);
    }
    
    /// <summary>
    /// Shows an ongoing gathering. The progress fields hold resource amounts rather than seconds,
    /// and speed is the amount gathered per one-second tick.
    /// </summary>
    public void SetValuesGathering(ulong id, string rullingCityAt, MapCacheResource.ResourceType resourceType, Vector2 destination, int troopsNr, float totalResources, float initResources, float speed, bool hasHero)
    {
        menuItemType = UIMarchMenuItemType.Gathering;
        m_Id = id;
        activeMarchType = March.Type.Gather;

        bool collision = false;
        // Same collision test as in SetValuesMarch. Here it adds a red warning after the resource
        // name.
        IncomingMarch im = GameManager.Instance.PlayerIncomingMarches.Find(x => x.TargetCoordinates == destination);

        if (im != null && im.HasTargetCoordinates && !im.IsWonderMarch)
        {
            collision = true;
        }

        string marchTypeText = string.Empty;
        string resourceName;

        // Unknown resource types fall back to the generic Resources label.
        switch (resourceType)
        {
            case MapCacheResource.ResourceType.Food:
                resourceName = ScriptLocalization.FoodResource;
                break;
            case MapCacheResource.ResourceType.Iron:
                resourceName = ScriptLocalization.IronResource;
                break;
            case MapCacheResource.ResourceType.Silver:
                resourceName = ScriptLocalization.SilverResource;
                break;
            case MapCacheResource.ResourceType.Stone:
                resourceName = ScriptLocalization.StoneResource;
                break;
            case MapCacheResource.ResourceType.Wood:
                resourceName = ScriptLocalization.WoodResource;
                break;
            case MapCacheResource.ResourceType.GoldKvK:
                resourceName = ScriptLocalization.Gold;
                break;
            default:
                resourceName = ScriptLocalization.Resources;
                break;
        }

        var coordinatesText = Game.Instance.Kingdoms.GetDisplayCoordinatesWithKingdomString(destination);

        if (collision)
        {
            marchType.color = new Color(255, 255, 255);
            marchTypeText = "[000000]" + ScriptLocalization.Gathering + " " + resourceName + "[-] " +
                            "[000000]|[-] " + "[FF0000]"
                            + ScriptLocalization.PushTitle9 +
                            "[-]";
        } else {
            marchType.color = new Color(0.09411765f, 0.08627451f, 0.08627451f);
            marchTypeText = ScriptLocalization.Gathering + " " + resourceName;
        }

        m_Speed = speed;
        
        SetUpMarchItem(
            gatherMarchIconName,
            marchTypeText,
            ScriptLocalization.GatheringAt + " " + coordinatesText,
            ScriptLocalization.Troops + ": " + Utils.FormatNumber((long)troopsNr),
            ScriptLocalization.RullingCity + ": " + rullingCityAt,
            hasHero
        );

        // The int casts drop any fraction before the amounts become the starting progress.
        m_TimeLeft = (int)initResources;
        m_TimeTotal = (int)totalResources;
        marchProgressBarLabel.text = resourceName + ": " + Utils.FormatNumber((int)m_TimeLeft) + "/" + Utils.FormatNumber((int)m_TimeTotal);
        // Example: initResources 500 and totalResources 2000 give a bar at 500 / 2000 = 0.25.
        marchProgressBar.value = (m_TimeLeft / m_TimeTotal);

        SetButton(button1, MarchButtonType.Recall, true);
        SetButton(button2, MarchButtonType.GoTo, true);
        SetButton(button3, MarchButtonType.None, true);
        SetButton(button4, MarchButtonType.None, true);
        
        InvokeRepeating("UpdateProgressTimer", 0.001f, 1f);
    }

    /// <summary>
    /// Runs once per second through InvokeRepeating. A march counts down by m_Speed, which is 1 for
    /// marches. A gathering counts up by its gather rate. Each branch ends when its bound is
    /// passed, not when it is reached.
    /// </summary>
    public void UpdateProgressTimer()
    {
        if (menuItemType == UIMarchMenuItemType.March)
        {
            m_TimeLeft -= m_Speed;
            marchProgressBar.value = ((m_TimeTotal - m_TimeLeft) / m_TimeTotal);
            marchProgressBarLabel.text = ScriptLocalization.TimeLeft + ": " + Utils.FormatTime(m_TimeLeft);

            // Example: with 40 s left the value reaches 0 after 40 ticks, which is not below zero.
            // The row is removed on the 41st tick at −1.
            if (m_TimeLeft < 0)
            {
                CancelInvoke("UpdateProgressTimer");
                // The scroll view is read before DestroyImmediate because the row's components are
                // gone afterwards. ResetPosition then re-lays out the list without the row. This
                // needs a UIDragScrollView on the same object.
                UIScrollView parentScroll = gameObject.GetComponent<UIDragScrollView>().scrollView;
                DestroyImmediate(gameObject);
                parentScroll.ResetPosition();
            }
        }
        else if (menuItemType == UIMarchMenuItemType.Gathering)
        {
            m_TimeLeft += m_Speed;
            marchProgressBarLabel.text = ScriptLocalization.Gathering + " " +  Utils.FormatNumber((int)m_TimeLeft) + "/" + Utils.FormatNumber((int)m_TimeTotal);
            marchProgressBar.value = (m_TimeLeft/ m_TimeTotal);

            // Example: 500 of 2000 at 25 per tick reaches exactly 2000 after 60 ticks. The row is
            // removed on the 61st tick at 2025.
            if (m_TimeLeft > m_TimeTotal)
            {
                CancelInvoke("UpdateProgressTimer");
                UIScrollView parentScroll = gameObject.GetComponent<UIDragScrollView>().scrollView;
                DestroyImmediate(gameObject);
                parentScroll.ResetPosition();
            }
        }
    }

    /// <summary>
    /// Removes the reinforcement from the local ActiveReinforcements and destroys the row before
    /// sending the recall request. The request result is not examined.
    /// </summary>
    IEnumerator RecallReinforcements()
    {
        Response response = new Response();
        Game.Instance.ActiveReinforcements.Remove(currentReinforcement.PlayerID);
        NGUITools.Destroy(gameObject);

        // A negative PlayerID sends the real kingdom id converted from the displayed K. Every
        // other reinforcement sends kingdom id 1.
        var reinforcementKingdomId = currentReinforcement.PlayerID < 0 ? 
            Game.Instance.Kingdoms.GetRealKingdomId((int)currentReinforcement.DisplayK) : 1;
        
        yield return StartCoroutine(RequestManager.Instance.RecallReinforcements(currentReinforcement.PlayerID, response, reinforcementKingdomId));

        yield return null;
    }

    /// <summary>
    /// activeMarchType is checked before menuItemType. Reinforcements are therefore handled first.
    /// A gathering is recalled next, without confirmation. Every other march goes through the
    /// recall-item confirmation.
    /// </summary>
    public void RecallMarch()
    {
        if (activeMarchType == March.Type.Reinforce)
        {
            // currentReinforcement is only set by SetReinforcementMarch. A null value means this
            // row came from SetValuesMarch with a Reinforce march still travelling, so it is
            // recalled like a march. A set value means a stationed reinforcement, which is
            // recalled directly.
            if (currentReinforcement == null)
            {
                EventDelegate.Callback onConfirm = delegate
                {
                    MetricsManagerHandler.Log_ActionCityView(new string[] { "March Recall", "March Menu Recall button" });

                    ItemMarchRecall itemMarchRecall = Game.Instance.Items.GetMarchRecallItem();
                    // Without a march recall item the player only sees an explanatory modal, and
                    // nothing is recalled.
                    if (itemMarchRecall == null)
                    {
                        GameManager.Instance.ShowGeneralModal(
                            ScriptLocalization.MarchRecall,
                            ScriptLocalization.ActionNotCompleted, 
                            ScriptLocalization.YouDoNotHaveAMarchRecallItem,
                            true
                        );
                    }
                    else
                    {
                        GameManager.Instance.StartMarchRecall(itemMarchRecall, m_Id);
                    }
                    
                };
            
                // The cancel path closes the modal and logs the cancel button.
                EventDelegate.Callback closeCallback = delegate
                {
                    GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
                    MetricsManagerHandler.Log_ActionCityView(new string[] { "MarchRecall", "March Recall Modal Cancel button" });
                };
				
                GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
                    onConfirm,
                    closeCallback,
                    ScriptLocalization.MarchRecall, 
                    ScriptLocalization.AreYouSureMarchRecallPopUp
                );
                                
                // HideExistingAndShow is used here, unlike the plain Show in CancelMarch.
                UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject); 
            }
            else
            {
                StartCoroutine(RecallReinforcements());
            }
        }
        else if (menuItemType == UIMarchMenuItemType.Gathering)
        {
            // Gatherings are recalled by gathering id at once, with no item check or confirmation.
            GameManager.Instance.StartGatheringRecall(m_Id);
        }
        else
        {
            EventDelegate.Callback onConfirm = delegate
            {
                MetricsManagerHandler.Log_ActionCityView(new string[] { "March Recall", "March Menu Recall button" });

                ItemMarchRecall itemMarchRecall = Game.Instance.Items.GetMarchRecallItem();
                if (itemMarchRecall == null)
                {
                    GameManager.Instance.ShowGeneralModal(
                        ScriptLocalization.MarchRecall,
                        ScriptLocalization.ActionNotCompleted, 
                        ScriptLocalization.YouDoNotHaveAMarchRecallItem,
                        true
                    );
                }
                else
                {
                    GameManager.Instance.StartMarchRecall(itemMarchRecall, m_Id);
                }
                
                
            };
            
            EventDelegate.Callback closeCallback = delegate
            {
                GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
                MetricsManagerHandler.Log_ActionCityView(new string[] { "MarchRecall", "March Recall Modal Cancel button" });
            };
				
            GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
                onConfirm,
                closeCallback,
                ScriptLocalization.MarchRecall, 
                ScriptLocalization.AreYouSureMarchRecallPopUp
            );

            UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject); 
        }
    }

    public void ViewTroops()
    {
        
    }

    /// <summary>
    /// button1 is disabled while the request runs, so the Cancel button cannot send a second
    /// request. It is re-enabled on both outcomes.
    /// </summary>
    IEnumerator ICancelStartRally()
    {
        Response response = new Response();
        button1.isEnabled = false;
        yield return StartCoroutine(RequestManager.Instance.CancelStartRally(response));
        if (response.Code == Response.STATUS_OK)
        {
            // On success, the matching local start-rally timer is zeroed and the row is hidden. If
            // no timer matches, only the row is hidden.
            StartRallyTimer srt = Game.Instance.StartRallyTimers.Find(x => x.ActiveRally.ID == currentRally.ID);
            if (srt != null)
            {
                srt.TimeLeft = 0;
            }
            button1.isEnabled = true;

            NGUITools.SetActive(gameObject, false);
        }
        else
        {
            // On failure, the row stays visible and a generic try-again notification is shown.
            button1.isEnabled = true;
            //error handling
            UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
        }
        yield return null;
    }
    
    /// <summary>
    /// A stationed reinforcement and a RallyStart row use stored coordinates directly. Everything
    /// else, including a travelling Reinforce march, goes through IGoToMarch, which finds the
    /// position by m_Id.
    /// </summary>
    public void GoToMarch()
    {
        switch (activeMarchType)
        {
            case March.Type.Reinforce:
                if (currentReinforcement != null)
                {
                    GameManager.Instance.GoToMapCoordinates((int)currentReinforcement.DisplayX, (int)currentReinforcement.DisplayY, (int)currentReinforcement.DisplayK);
                }
                else
                {
                    StartCoroutine(IGoToMarch());
                }
                break;
            case March.Type.RallyStart:
                GameManager.Instance.GoToMapCoordinates((int)currentRally.Target.DisplayCoordinates.x, (int)currentRally.Target.DisplayCoordinates.y, Game.Instance.Kingdoms.GetDisplayKingdomId(currentRally.Target.Coordinates));
                break;
            default:
                StartCoroutine(IGoToMarch());
                break;
        }
    }

    /// <summary>
    /// Waits for the end of the frame before working out the map position. If no matching cache
    /// entry or timer is found, the map is not moved.
    /// </summary>
    private IEnumerator IGoToMarch()
    {
        yield return new WaitForEndOfFrame();

        if (menuItemType == UIMarchMenuItemType.Gathering)
        {
            // Gatherings are matched by gathering id in the player's gathering cache. The loop
            // stops at the first match.
            foreach (PlayerGatheringCacheResource pg in GameManager.Instance.PlayerGatheringsInfo)
            {
                if (pg.gatheringId == m_Id)
                {
                    UIWindow.ShowClean();
                    int kingdomId = Game.Instance.Kingdoms.GetDisplayKingdomId(pg.GridPosition);
                    Vector2 coordinates = Game.Instance.Kingdoms.GetDisplayGridPosition(pg.GridPosition);

                    GameManager.Instance.GoToMapCoordinates((int)coordinates.x, (int)coordinates.y, kingdomId);
                    break;
                }
            }
        }
        else
        {
            MarchTimer mt = Game.Instance.MarchTimers.Find(x => x.MarchID == m_Id);
            PlayerMarchCacheResource mr =  GameManager.Instance.PlayerMarchesInfo.Find(x => x.MarchID == m_Id);
            if (mt != null && mr != null)
            {
                float completeTime  = mt.RealTime;
                // The march position is interpolated linearly from start to finish by the elapsed
                // fraction. Example: RealTime 100 and TimeLeft 25 give 0.75, which is three
                // quarters of the way from CoordInitMarch to CoordFinish.
                Vector2 currentPlayerPosition = mr.CoordInitMarch + ((completeTime  - mt.TimeLeft) / completeTime ) * (mr.CoordFinish - mr.CoordInitMarch);
                int kingdomId = Game.Instance.Kingdoms.GetDisplayKingdomId(currentPlayerPosition);
                Vector2 coordinates = Game.Instance.Kingdoms.GetDisplayGridPosition(currentPlayerPosition);
                
                GameManager.Instance.GoToMapCoordinates((int)coordinates.x, (int)coordinates.y, kingdomId);
            }
        }
    }

    /// <summary>
    /// Finds the first MarchTimer with this row's id and hands it to the speed-up window through
    /// the static UISpeedUpItems.timerPressed before opening the window. If no timer matches, the
    /// click does nothing.
    /// </summary>
    public void SpeedUpMarch()
    {
        MarchTimer mt = null;
        foreach (MarchTimer march in Game.Instance.MarchTimers)
        {
            if (march.MarchID == m_Id)
            {
                mt = march;
                break;
            }
        }

        if (mt != null)
        {
            UISpeedUpItems.timerPressed = mt;
            UIWindow.Show(GameManager.Instance.uiWindows.speedUpItems, true);
        }
    }

    /// <summary>
    /// Fills the shared text and icon widgets for every mode. It also moves the details block right
    /// to make room for the hero avatar when there is one.
    /// </summary>
    void SetUpMarchItem(
        string marchIconName, 
        string type, 
        string coordinates, 
        string troops, 
        string city,
        bool hasHero = false
        )
    {
        marchIcon.spriteName = marchIconName;
        marchType.text = type;
        marchCoordinates.text = coordinates;
        marchTroops.text = troops;
        marchCity.text = city;
        
        if (!hasHero)
        {
            NGUITools.SetActive(heroHolder, false);
            // Without a hero, the details start 100 px from the left edge. With a hero, they start
            // at 178 px, beside the avatar.
            marchDetailsHolder.leftAnchor.Set(0.0f, 100f);
        }
        else if (hasHero == true)
        {
            NGUITools.SetActive(heroHolder, true);
            marchDetailsHolder.leftAnchor.Set(0.0f, 178f);
            // The avatar sprite comes from the current user's avatar, not from the march data.
            heroSprite.spriteName = GameManager.Instance.uiComponents.userAvatar.spriteName;

        }
    }    
}
