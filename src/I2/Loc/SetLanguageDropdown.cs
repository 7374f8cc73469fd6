/*
 * Each time the component is enabled it refills the Dropdown on the same GameObject with the names
 * from LocalizationManager.GetAllLanguages, selects the current language, and attaches a handler
 * that sets CurrentLanguage to the text of whichever option the user picks. The handler is
 * attached only in OnEnable, so selection changes have no effect until that has run. Without a
 * Dropdown component, OnEnable returns before doing anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

namespace I2.Loc
{
    // I2.Loc.SetLanguageDropdown
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    
    [AddComponentMenu("I2/Localization/SetLanguage Dropdown")]
    public class SetLanguageDropdown : MonoBehaviour
    {
        
        // Methods

        private void OnEnable()
        {
            Dropdown dropdown = this.GetComponent<Dropdown>();
            if(dropdown == null)
            {
                    return;
            }
            
            // Read before the options are rebuilt, then used to find the matching entry in the new
            // list.
            string currentLanguage = LocalizationManager.CurrentLanguage;
            // If no sources are loaded yet, UpdateSources is called first so that GetAllLanguages
            // has sources to read from.
            if(LocalizationManager.Sources.Count == 0)
            {
                    LocalizationManager.UpdateSources();
            }
            
            List<string> languages = LocalizationManager.GetAllLanguages(true);
            dropdown.ClearOptions();
            dropdown.AddOptions(languages);
            // IndexOf returns -1 when the current name is not in the list; OnValueChanged treats a
            // negative index as 0.
            dropdown.value = languages.IndexOf(currentLanguage);
            // Removing before adding keeps a single subscription when the component is disabled
            // and enabled again, instead of stacking one handler per enable.
            dropdown.onValueChanged.RemoveListener(new UnityAction<int>(this.OnValueChanged));
            dropdown.onValueChanged.AddListener(new UnityAction<int>(this.OnValueChanged));
        }
        private void OnValueChanged(int index)
        {
            Dropdown dropdown = this.GetComponent<Dropdown>();
            // A negative index is reset to 0 and written back to the dropdown; for example -1
            // becomes 0 and selects the first option.
            if(index < 0)
            {
                    index = 0;
                dropdown.value = index;
            }
            
            // The option text is used directly as the language name, so the options must hold the
            // names GetAllLanguages returned.
            LocalizationManager.CurrentLanguage = dropdown.options[index].text;
        }
    
    }

}
