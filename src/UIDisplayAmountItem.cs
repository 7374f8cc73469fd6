/*
 * Fills a row that shows a name, an amount and an icon with background and border sprites, all
 * from plain strings.
 */
using UnityEngine;

public class UIDisplayAmountItem : MonoBehaviour
{
    public UILabel label;
    public UILabel amount;
    public UISprite icon;
    public UISprite iconBackground;
    public UISprite iconBorder;
    
    /// <summary>
    /// Omitted arguments are written as empty strings, so they clear any text or sprite names left
    /// from an earlier call.
    /// </summary>
    public void SetItem(string name, string quantity = "", string iconName = "", string iconBackgroundName = "", string borderName = "")
    {
        this.label.text = name;
        this.amount.text = quantity;
        this.icon.spriteName = iconName;
        this.iconBackground.spriteName = iconBackgroundName;
        this.iconBorder.spriteName = borderName;
    }
}
