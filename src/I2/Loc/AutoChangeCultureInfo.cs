/*
 * On Start, each instance of this component calls LocalizationManager.EnableChangingCultureInfo
 * with true.
 */
using UnityEngine;

namespace I2.Loc
{
    // I2.Loc.AutoChangeCultureInfo
    
    public class AutoChangeCultureInfo : MonoBehaviour
    {
        
        // Methods

        public void Start()
        {
            LocalizationManager.EnableChangingCultureInfo(true);
        }
    
    }

}
