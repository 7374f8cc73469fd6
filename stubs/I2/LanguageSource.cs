// Stand-in for I2 Localization's LanguageSource, a table of terms by language (outside library that can't be had here).
using System.Collections.Generic;

namespace I2.Loc
{
	public class LanguageSource
	{
		public List<string> mLanguages = new List<string>();
		public Dictionary<string, List<string>> mTerms = new Dictionary<string, List<string>>();

		public string GetTranslation(string term, string language)
		{
			List<string> translations;
			int index = mLanguages.IndexOf(language);
			if (index < 0 || term == null || !mTerms.TryGetValue(term, out translations) || index >= translations.Count)
			{
				return null;
			}
			return translations[index];
		}
	}
}
