/*
 * Fills one alliance store tile from an Item: title, icon and alliance-point cost, shown red when
 * the user's AlliancePoints are short. It also shows an optional duration or bonus badge and a
 * colour scheme chosen by item type. Clicking opens the shared buy overlay with the largest amount
 * the user may buy. The overlay calls back into GetItemAllianceStore, which runs the purchase
 * request and reports the result. SetItem has to run before any purchase, because the request
 * coroutine reads the item and store that SetItem stores.
 */
using System.Collections;
using I2.Loc;
using UnityEngine;

public class UIAllianceStoreItem : MonoBehaviour
{
    public enum ColorTint
    {
        Yellow,
        Blue,
        Orange,
        Green,
        Purple
    }

    /// <summary>
    /// Colour used only for item types that SetColor(Item) has no rule for.
    /// </summary>
    public ColorTint colorTint = ColorTint.Orange;
    public UILabel cost;
    public UISprite icon;
    public UILabel itemName;
    public UILabel timeLabel;
    public GameObject timeHolder;
    public UIAllianceStoreItemStyle itemStyle;
    public UIAllianceStoreItemColors itemColors;
    public UIAllianceStore allianceStore;

    private Item item;
    private Color defaultPriceColor = new Color(255f/255f, 244/255f, 184/255f);

    /// <summary>
    /// Returns just the count in the largest unit exceeded: 172800 gives 2 (days), 7200 gives 2
    /// (hours), 600 gives 10 (minutes). The tests are strict, so exactly 86400 gives 24 and exactly
    /// 3600 gives 60.
    /// </summary>
    private string FormatTimeDisplay(uint seconds)
    {
        if (seconds > 86400)
        {
            return ((int) ((float) seconds/86400)) + "";
        }
        if (seconds > 3600)
        {
            return ((int)((float) seconds/3600)) + "";
        }
        return ((int) ((float)seconds/60)) + "";
    }

    public void SetItem(Item item, UIAllianceStore allianceStore)
    {
        this.allianceStore = allianceStore;
        this.item = item;

        itemName.text = item.GetTitle();
        icon.spriteName = item.GetIconSpriteName();
        cost.text = Utils.FormatNumber(item.GoldCost);

        // Speed-ups show their duration and boosts show their bonus value when it is positive.
        // Every other type hides the badge.
        if (item is ItemSpeedUp)
        {
            NGUITools.SetActive(timeHolder, true);
            timeLabel.text = FormatTimeDisplay(item.Quantity);
        }
        else if (item is ItemBoost)
        {
            ItemBoost boostItem = item as ItemBoost;
            if (boostItem.BonusValue > 0)
            {
                NGUITools.SetActive(timeHolder, true);
                timeLabel.text = "" + boostItem.BonusValue;
            }
            else
            {
                NGUITools.SetActive(timeHolder, false);
            }
        }
        else
        {
            NGUITools.SetActive(timeHolder, false);
        }

        if (item.GoldCost > Game.Instance.AlliancePoints)
        {
            cost.color = Color.red;
        }
        else
        {
            cost.color = defaultPriceColor;
        }


        SetColor(item);

        var button = GetComponent<UIButton>();

        uint maxAmountCanBuy;
        // Bookmark purchases are capped by free capacity, not by points. Remaining capacity is
        // counted in steps of 5, minus the slots already owned. With max 50, current 30 and 1
        // owned slot, (50-30)/5 = 4, minus 1 gives 3.
        if (item is ItemBookmark)
        {
            int ownedSlots = 0;
            Item bookmarkSlots = Game.Instance.Items.GetMyItems("bookmarkSlots").Find(x => x != null);
            if (bookmarkSlots != null)
            {
                ownedSlots = bookmarkSlots.Amount;
            }
            uint capacitySlots = (Game.Instance.MaxBookmarksCapacity - Game.Instance.BookmarksCapacity)/5;
            maxAmountCanBuy = capacitySlots > (uint) ownedSlots ? capacitySlots - (uint) ownedSlots : 0;
        }
        else
        {
            // For other items the cap is how many whole items the points cover. For example, 1000
            // points at a cost of 300 allow 3. Zero points, or points below the cost, allow 0.
            maxAmountCanBuy = (uint) (Game.Instance.AlliancePoints == 0 || Game.Instance.AlliancePoints < item.GoldCost
                ? 0
                : Game.Instance.AlliancePoints/item.GoldCost);
        }
        // Arguments go by position to ShowItemSliderOverlay. The third is true when the item is
        // unaffordable, and the fourth is the callback that receives the chosen amount.
        var e = new EventDelegate(GameManager.Instance.uiScripts.uiBuyUserItemOverlay, "ShowItemSliderOverlay");
        e.parameters[0].value = item;
        e.parameters[1].value = maxAmountCanBuy;
        e.parameters[2].value = Game.Instance.AlliancePoints < item.GoldCost;
        e.parameters[3].value = new System.Action<uint>(GetItemAllianceStore);
        e.parameters[4].value = true;
        e.parameters[5].value = true;

        EventDelegate.Set(button.onClick, e);
    }

    /// <summary>
    /// Speed-ups are coloured by duration: over a day orange, over an hour green, otherwise blue.
    /// The other listed types each have a fixed scheme.
    /// </summary>
    private void SetColor(Item item)
    {
        if (item is ItemSpeedUp)
        {
            if (item.Quantity > 3600*24)
            {
                ChangeItemColor(itemColors.orange);
            }
            else if (item.Quantity > 3600)
            {
                ChangeItemColor(itemColors.green);
            }
            else
            {
                ChangeItemColor(itemColors.blue);
            }
        }
        else if (item is ItemResource)
        {
            ChangeItemColor(itemColors.green);
        }
        else if (item is ItemResourcePack)
        {
            ChangeItemColor(itemColors.green);
        }
        else if (item is ItemMarchRecall)
        {
            ChangeItemColor(itemColors.purple);
        }
        else if (item is ItemBoost)
        {
            ChangeItemColor(itemColors.blue);
        }
        else if (item is ItemGold)
        {
            ChangeItemColor(itemColors.green);
        }
        else if (item is ItemTeleport)
        {
            ChangeItemColor(itemColors.purple);
        }
        else
        {
            SetColor();
        }
    }

    private void SetColor()
    {
        switch (colorTint)
        {
            case ColorTint.Yellow:
                ChangeItemColor(itemColors.yellow);
                break;
            case ColorTint.Blue:
                ChangeItemColor(itemColors.blue);
                break;
            case ColorTint.Orange:
                ChangeItemColor(itemColors.orange);
                break;
            case ColorTint.Green:
                ChangeItemColor(itemColors.green);
                break;
            case ColorTint.Purple:
                ChangeItemColor(itemColors.purple);
                break;
            default:
                ChangeItemColor(itemColors.orange);
                break;
        }
    }

    /// <summary>
    /// Needs at least three colours: two backgrounds, then one colour shared by both lights.
    /// </summary>
    public void ChangeItemColor(Color[] colorScheme)
    {
        itemStyle.firstBackground.color = colorScheme[0];
        itemStyle.secondBackground.color = colorScheme[1];
        itemStyle.secondLight.color = itemStyle.firstLight.color = colorScheme[2];
    }

    /// <summary>
    /// An amount of 0 sends no request.
    /// </summary>
    private void GetItemAllianceStore(uint amount)
    {
        if (amount == 0)
        {
            return;
        }

        StartCoroutine(IGetItemAllianceStore(amount));
    }

    /// <summary>
    /// Any response code other than 500 counts as success. The confirmation fills in the amount and
    /// item title, then the store view is cleared with true.
    /// </summary>
    private IEnumerator IGetItemAllianceStore(uint amount)
    {
        Response response = new Response();
        yield return
            StartCoroutine(RequestManager.Instance.PurchaseAllianceStoreItem(
                response,
                item.Id,
                amount
                ));

        if (response.Code == 500)
        {
            UINotification.Instance.Show(
                ScriptLocalization.ActionNotCompleted,
                ScriptLocalization.PleaseTryAgainLater,
                "error_icon");
        }
        else
        {
            UINotification.Instance.Show(
                ScriptLocalization.ConfirmationGetItemTitle,
                ScriptLocalization.ConfirmationGetItemMessage.Replace("{ITEM_AMOUNT}", amount.ToString()).Replace("{ITEM_NAME}", item.GetTitle()),
                item.GetIconSpriteName()
            );
            allianceStore.ClearView(true);
        }
    }
}
