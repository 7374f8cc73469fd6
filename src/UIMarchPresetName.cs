/*
 * Shows the typed length of the input label's text over a fixed 15, e.g. "7/15".
 */
using UnityEngine;

public class UIMarchPresetName : MonoBehaviour
{
    public UIInput inputBox;
    public UILabel charsLeftLabel;

    /// <summary>
    /// The count comes from the input's label text, not from its value.
    /// </summary>
    private void UpdateCharsLeftLabel()
    {
        int maxLength = 15;
        maxLength = inputBox.label.text.Length;

        charsLeftLabel.text = string.Format("{0}/15", maxLength);
    }

    public void OnValueChanged()
    {
        UpdateCharsLeftLabel();
    }
}
