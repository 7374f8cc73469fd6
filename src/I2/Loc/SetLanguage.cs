/*
 * A component that sets LocalizationManager.CurrentLanguage to the name stored in _Language, and
 * only when LocalizationManager.HasLanguage accepts that name.
 */
using UnityEngine;

namespace I2.Loc
{
    // I2.Loc.SetLanguage
    using UnityEngine;
    
    [AddComponentMenu("I2/Localization/SetLanguage Button")]
    public class SetLanguage : MonoBehaviour
    {
        
        // Fields
        public string _Language;
        
        // Methods

        private void OnClick()
        {
            this.ApplyLanguage();
        }

        public void ApplyLanguage()
        {
            // When the check fails the method returns early and the current language stays as it
            // was.
            bool hasLanguage =  LocalizationManager.HasLanguage(this._Language, true, true, true);
            if(hasLanguage == false)
            {
                    return;
            }
            
            LocalizationManager.CurrentLanguage = this._Language;
        }
    
    }

}
