// Stand-in for I2 Localization's LocalizationManager (outside library that can't be had here).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		public static List<LanguageSource> Sources = new List<LanguageSource>();
		public static bool IsRight2Left;

		private static string m_CurrentLanguage = "English";
		private static bool m_ChangeCultureInfo;
		private static readonly string[] m_RightToLeft = { "Arabic", "Hebrew", "Persian", "Farsi", "Urdu", "Pashto", "Yiddish" };

		public static string CurrentLanguage
		{
			get { return m_CurrentLanguage; }
			set
			{
				m_CurrentLanguage = value ?? string.Empty;
				string name = BaseName(m_CurrentLanguage);
				IsRight2Left = Array.Exists(m_RightToLeft, x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
				if (m_ChangeCultureInfo)
				{
					ApplyCultureInfo();
				}
			}
		}

		// As the library does, the language source shipped in Resources (I2Languages) is loaded when none is registered.
		public static void UpdateSources()
		{
			Sources.RemoveAll(x => x == null);
			m_SourcesLoaded = true;
			string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.json");
			if (Sources.Count > 0 || !System.IO.File.Exists(file))
			{
				return;
			}
			LanguageSource source = new LanguageSource();
			using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(file)))
			{
				foreach (System.Text.Json.JsonElement language in doc.RootElement.GetProperty("mLanguages").EnumerateArray())
				{
					source.mLanguages.Add(language.GetString());
				}
				foreach (System.Text.Json.JsonProperty term in doc.RootElement.GetProperty("mTerms").EnumerateObject())
				{
					List<string> translations = new List<string>();
					foreach (System.Text.Json.JsonElement translation in term.Value.EnumerateArray())
					{
						translations.Add(translation.GetString());
					}
					source.mTerms[term.Name] = translations;
				}
			}
			Sources.Add(source);
		}

		private static bool m_SourcesLoaded;

		private static void EnsureSources()
		{
			if (!m_SourcesLoaded)
			{
				UpdateSources();
			}
		}

		/// <summary>
		/// SkipDisabled is ignored, so every language of every source is listed, disabled or not.
		/// </summary>
		public static List<string> GetAllLanguages(bool SkipDisabled = true)
		{
			EnsureSources();
			List<string> languages = new List<string>();
			foreach (LanguageSource source in Sources)
			{
				foreach (string language in source.mLanguages)
				{
					if (!languages.Contains(language))
					{
						languages.Add(language);
					}
				}
			}
			return languages;
		}

		public static bool HasLanguage(string Language, bool AllowDiscartingRegion = true, bool Initialize = true, bool SkipDisabled = true)
		{
			foreach (string language in GetAllLanguages(SkipDisabled))
			{
				if (language == Language || (AllowDiscartingRegion && BaseName(language) == BaseName(Language)))
				{
					return true;
				}
			}
			return false;
		}

		public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true)
		{
			EnsureSources();
			foreach (LanguageSource source in Sources)
			{
				string translation = source.GetTranslation(Term, m_CurrentLanguage);
				if (!string.IsNullOrEmpty(translation))
				{
					return FixForRTL && IsRight2Left ? ApplyRTLfix(translation, maxLineLengthForRTL, ignoreRTLnumbers) : translation;
				}
			}
			return Term;
		}

		/// <summary>
		/// The body is empty, so the text comes back unchanged, where I2 fills in its parameter
		/// placeholders from registered parameter managers.
		/// </summary>
		public static void ApplyLocalizationParams(ref string translation, GameObject root = null)
		{
		}

		public static string ApplyRTLfix(string line)
		{
			return ApplyRTLfix(line, 0, true);
		}

		/// <summary>
		/// Returns the line untouched, with none of the letter shaping, reversal or line wrapping
		/// I2 does for right-to-left scripts.
		/// </summary>
		public static string ApplyRTLfix(string line, int maxCharacters, bool ignoreNumbers = true)
		{
			return line;
		}

		public static void EnableChangingCultureInfo(bool bEnable)
		{
			m_ChangeCultureInfo = bEnable;
			if (bEnable)
			{
				ApplyCultureInfo();
			}
		}

		private static void ApplyCultureInfo()
		{
			string name = BaseName(m_CurrentLanguage);
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
			{
				if (culture.Name.Length > 0 && (culture.EnglishName == name || culture.NativeName == name))
				{
					CultureInfo.CurrentCulture = culture;
					return;
				}
			}
		}

		private static string BaseName(string language)
		{
			if (language == null)
			{
				return string.Empty;
			}
			int cut = language.IndexOfAny(new char[] { '(', '[' });
			return (cut < 0 ? language : language.Substring(0, cut)).Trim();
		}
	}
}
