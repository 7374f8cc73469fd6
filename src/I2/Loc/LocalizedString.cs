/*
 * Holds a term key plus three right-to-left options and turns them into text through
 * LocalizationManager only when converted; the implicit operators let it be assigned from a plain
 * string and used wherever one is expected.
 */
using System;

namespace I2.Loc
{
    // I2.Loc.LocalizedString
    using System;
    
    [Serializable]
    public struct LocalizedString
    {
        
        // Fields
        public string mTerm;
        public bool mRTL_IgnoreArabicFix;
        public int mRTL_MaxLineLength;
        public bool mRTL_ConvertNumbers;
        
        // Methods

        public static implicit operator string (LocalizedString s)
        {
            // The struct stores no text, so every conversion runs ToString and its lookup again.
            return s.ToString();
        }

        public static implicit operator LocalizedString (string term)
        {
            // Only mTerm is set, so the three options keep their defaults of false, 0 and false.
            LocalizedString localizedString = new LocalizedString();
            localizedString.mTerm = term;
            return localizedString;
        }
        public override string ToString()
        {
            // Both booleans are inverted before the call, so a default struct passes true, 0 and
            // true; setting mRTL_IgnoreArabicFix or mRTL_ConvertNumbers makes the matching
            // argument false.
            string translation = LocalizationManager.GetTermTranslation(this.mTerm, !this.mRTL_IgnoreArabicFix, this.mRTL_MaxLineLength, !this.mRTL_ConvertNumbers);
            LocalizationManager.ApplyLocalizationParams(ref translation, null);
            return translation;
        }
    
    }

}
