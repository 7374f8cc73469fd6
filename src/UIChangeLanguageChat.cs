/*
 * Rebuilds the chat-language button list each time it is enabled, with one stretched row per
 * language name, and destroys every row when it is disabled.
 */
using UnityEngine;
using I2.Loc;
using DG.Tweening;

public class UIChangeLanguageChat : MonoBehaviour {

    public UIGrid languageGrid;
    public GameObject languageButtonPrefab;

    void OnEnable()
    {
        // Each button's label shows the localized name, while realLanguage keeps the raw name,
        // which is what selection and the active-language check compare.
        foreach (var language in Game.Instance.LanguageChatNames)
        {
            var _obj = NGUITools.AddChild(languageGrid.gameObject, languageButtonPrefab);
            var _widget = _obj.GetComponent<UIWidget>();

            var builder = _obj.GetComponent<UIChangeLanguageChatButton>();

            _obj.name = language;

            builder.languageName.text = ScriptLocalization.Get(language);
            builder.realLanguage = language;

            // Anchoring left and right to this object with zero offsets stretches each row to this
            // panel's width.
            _widget.leftAnchor.target = gameObject.transform;
            _widget.leftAnchor.absolute = 0;
            _widget.rightAnchor.target = gameObject.transform;
            _widget.rightAnchor.absolute = 0;
            _widget.ResetAnchors();
            _widget.UpdateAnchors();
        }

        languageGrid.Reposition();
    }


    void OnDisable()
    {
        // Rows are left alone during shutdown. Otherwise all of them are removed, so the next
        // OnEnable does not add duplicates.
        if (!GameManager.isShuttingDown)
        {
            while (languageGrid.gameObject.transform.childCount > 0)
            {
                NGUITools.Destroy(languageGrid.gameObject.transform.GetChild(0).gameObject);
            } 
        }
    }
}
