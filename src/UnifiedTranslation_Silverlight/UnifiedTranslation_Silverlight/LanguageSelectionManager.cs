/*
 * Turns comma-separated lists of culture names, read as registry values, into display items and
 * resolves the default and selected language against that list. GetSupportedLanguages builds the
 * items, GetLanguage looks one name up among them and falls back to a supplied item, and
 * LanguageSelectionEntry chains these: the default resolves to the no-selection item when absent,
 * and the selected value then falls back to that default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace UnifiedTranslation
{
    public class LanguageSelectionManager
    {
        public const string RegistryValue_Supported = "Supported";
        public const string RegistryValue_Selected = "Selected";
        public const string RegistryValue_Default = "Default";
        public const string RegistryKey = "Languages";
        public const string RegistryValue_Supported_Separator = ",";


        /// <summary>
        /// Each comma-separated part is passed unchanged to the CultureInfo constructor, so
        /// surrounding spaces are kept and an unknown name throws. A null argument fails at Split.
        /// </summary>
        public static List<LanguageItem> GetSupportedLanguages(string registryValue_supported)
        {
            string[] supported = registryValue_supported.Split(RegistryValue_Supported_Separator.ToCharArray());
            var SupportedLanguages = new List<LanguageItem>();
            // Example: "en-US,nb-NO" yields two items in that order, each labelled with its
            // culture's DisplayName.
            for (int i = 0; i < supported.Count(); i++)
            {
                CultureInfo culture = new CultureInfo(supported[i]);
                LanguageItem item = new LanguageItem(GetCultureDisplayName(culture), culture);
                SupportedLanguages.Add(item);
            }
            return SupportedLanguages;
        }

        public static string GetCultureDisplayName(CultureInfo info)
        {
            return info.DisplayName;
        }

        /// <summary>
        /// Uses NoLanguageSelected as the fallback.
        /// </summary>
        public static LanguageItem GetLanguage(string registryValue, List<LanguageItem> SupportedLanguages)
        {
            return GetLanguage(registryValue, SupportedLanguages, LanguageItem.NoLanguageSelected);
        }

        /// <summary>
        /// Empty or null input returns the fallback without constructing a culture.
        /// </summary>
        public static LanguageItem GetLanguage(string registryValue, List<LanguageItem> SupportedLanguages, LanguageItem defaultValue)
        {
            if (registryValue == null || registryValue == "")
            {
                return defaultValue;
            }

            CultureInfo selected = new CultureInfo(registryValue);

            foreach (LanguageItem item in SupportedLanguages)
            {
                // Matching goes through the constructed culture's Name rather than the raw string,
                // and the first matching item in list order wins if names repeat.
                if (item.Culture.Name == selected.Name)
                {
                    return item;
                }
            }

            return defaultValue;
        }

        public class LanguageItem : IComparable
        {

            public LanguageItem()
            {

            }

            public LanguageItem(string aDisplayName, CultureInfo aCulture)
            {
                Culture = aCulture;
                DisplayName = aDisplayName;
            }
            /// <summary>
            /// Starts as the invariant culture, but the two-argument constructor overwrites it,
            /// even with null.
            /// </summary>
            public CultureInfo Culture = CultureInfo.InvariantCulture;
            public string DisplayName { get; set; }

            /// <summary>
            /// One shared instance with an empty label and a null Culture.
            /// </summary>
            public static LanguageItem NoLanguageSelected = new LanguageItem("", null);

            public override string ToString()
            {
                return DisplayName;
            }


            #region IComparable Members

            /// <summary>
            /// Orders items by culture name using the current culture's string comparison.
            /// </summary>
            public int CompareTo(object obj)
            {
                return Culture.Name.CompareTo((obj as LanguageItem).Culture.Name);
            }

            #endregion
        }

        public class LanguageSelectionEntry
        {
            public string ApplicationId { get; set; }
            public string ApplicationName { get; set; }
            public List<LanguageItem> SupportedLanguages { get; set; }
            public LanguageItem DefaultLanguage { get; set; }
            public LanguageItem SelectedLanguage { get; set; }

            public LanguageSelectionEntry()
            {

            }

            /// <summary>
            /// Example: with supported "en-US,nb-NO", default "en-US" and selected "",
            /// SelectedLanguage becomes the en-US item.
            /// </summary>
            public LanguageSelectionEntry(string anApplicationId, string registryValue_Supported, string registryValue_Default, string registryValue_Selected)
            {
                ApplicationId = anApplicationId;
                List<LanguageItem> supported = GetSupportedLanguages(registryValue_Supported);
                DefaultLanguage = GetLanguage(registryValue_Default, supported);
                SelectedLanguage = GetLanguage(registryValue_Selected, supported, DefaultLanguage);

                ApplicationName = anApplicationId;
                // For this one fixed id, ApplicationName is replaced by a fixed label; otherwise
                // it equals the id.
                if (ApplicationId == "Instructor Application")
                    ApplicationName = "LLEAP";

                // A new list holding the same item objects that the default and selected lookups
                // returned.
                SupportedLanguages = new List<LanguageItem>();
                foreach(var item in supported)
                {
                    SupportedLanguages.Add(item);
                }
                
                
            }
        }
    }
}
