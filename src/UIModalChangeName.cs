/*
 * Lets the user rename the character. When enabled, it fills the input with the current name and
 * subscribes to GameManager.UpdateUserName. SubmitName strips NGUI symbols and sends the name only
 * when it is non-empty and different from the current one. The server's answer arrives in
 * OnUpdateUserName, which shows the status; on success it also updates the labels and starts a
 * 2-second timer that hides all modals. OnDisable stops the timer and unsubscribes.
 */
using System;
using UnityEngine;

public class UIModalChangeName : MonoBehaviour
{
    public UIInput nameInput;
    public UISprite statusSprite;
    public UILabel statusLabel;
    public UILabel charsLeftLabel;
    public GameObject validationMessageHolder;
    public UILabel profileNameLabel;
    public UILabel heroNameLabel;

    private Timer closeModal;

    string strippedText;

    void OnEnable()
    {
        nameInput.defaultText = Game.Instance.User.Name;
        nameInput.value = Game.Instance.User.Name;
        nameInput.isSelected = true;

        NGUITools.SetActive(validationMessageHolder, false);

        GameManager.UpdateUserName += OnUpdateUserName;
        UpdateCharsLeftLabel();
    }

    void OnDisable()
    {
        if (closeModal != null)
        {
            closeModal.Stop();
        } 
        GameManager.UpdateUserName -= OnUpdateUserName;
    }

    /// <summary>
    /// Shows the label's text length over a fixed 12; for example, a 4-character name gives "4/12".
    /// </summary>
    private void UpdateCharsLeftLabel()
    {
        int limit = 12;
        limit = nameInput.label.text.Length;
        charsLeftLabel.text = limit + "/" + 12;
    }
    public void OnValueChanged()
    {
        UpdateCharsLeftLabel();

        NGUITools.SetActive(validationMessageHolder, false);
    }

    public void SubmitName()
    {
        // Kept in a field so that OnUpdateUserName shows exactly the text that was sent.
        strippedText = NGUIText.StripSymbols(nameInput.value);

        if (!string.IsNullOrEmpty(strippedText) && !strippedText.Equals(Game.Instance.User.Name))
        {
            GameManager.Instance.SetUserName(strippedText);
        }
    }

    void OnUpdateUserName(bool isValid)
    {
        NGUITools.SetActive(validationMessageHolder, true);

        if (isValid)
        {
            statusSprite.color = Utils.HexToColor("008C00");
            statusLabel.text = I2.Loc.ScriptLocalization.ChangeNameSuccessMessage;
            profileNameLabel.text = strippedText;
            heroNameLabel.text = (I2.Loc.ScriptLocalization.LordOfPlayerName + " " + strippedText);
            closeModal = new Timer(2, false, () => { UIModal.Instance.HideAll(); });
            StartCoroutine(closeModal.Start());
        }
        else
        {
            statusSprite.color = Utils.HexToColor("CC0000");
            statusLabel.text = I2.Loc.ScriptLocalization.ChangeNameErrorMessage;
        }
    }
}
