/*
 * Lets the player rename a hero preset slot. SetDetails must supply the slot and its label before
 * the modal is enabled, because OnEnable prefills the input from that label. Submitting strips
 * NGUI symbols, updates the label and stores the name under LocalEquipmentPresetsNames, where
 * UIHeroPresetItem finds it as an unsaved name. A Timer of 0.5 then hides all modals.
 */
using UnityEngine;

public class UIModalChangePresetName : MonoBehaviour
{
    public UIInput nameInput;
    public UILabel presetNameLabel;
    public UILabel charsLeftLabel;

    private int _slotIndex = default(int);
    private Timer closeModal;
    private string strippedText;

    public void SetDetails(int slotIndex, UILabel label)
    {
        presetNameLabel = label;
        _slotIndex = slotIndex;
    }

    private void OnEnable()
    {
        nameInput.defaultText = presetNameLabel.text;
        nameInput.value = presetNameLabel.text;
        nameInput.isSelected = true;
    }

    private void UpdateCharsLeftLabel()
    {
        int maxLength = 15;
        maxLength = nameInput.label.text.Length;

        charsLeftLabel.text = string.Format("{0}/15", maxLength);
    }

    public void OnValueChanged()
    {
        UpdateCharsLeftLabel();
    }

    /// <summary>
    /// Stops a pending close timer so it does not hide modals after this one is gone.
    /// </summary>
    void OnDisable()
    {
        if (closeModal != null)
        {
            closeModal.Stop();
        }
    }

    public void SubmitPresetName()
    {
        strippedText = NGUIText.StripSymbols(nameInput.value);
        presetNameLabel.text = strippedText;
        Game.Instance.HeroPresets.LocalEquipmentPresetsNames[_slotIndex] = strippedText;
        
        closeModal = new Timer(0.5f, false, () =>
        {
            UIModal.Instance.HideAll();
        });

        StartCoroutine(closeModal.Start());
    }
}
