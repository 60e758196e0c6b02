using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.IO;
using System.Text;

namespace UnifiedTranslation
{


    public class Translator
    {

        /// <summary>
        /// TrendMin and TrendMax are cut out of response ids wherever they appear; see
        /// TranslateResponse_.
        /// </summary>
        public static readonly string TrendMin = "TrendMin";
        public static readonly string TrendMax = "TrendMax";
        /// <summary>
        /// ZalrevelEventSpecial and ZalrevelInfusionStopDrug extend ZalrevelEvent and ZalrevelDrug,
        /// so telling them apart needs the longer prefix tested first.
        /// </summary>
        public static readonly string ZalrevelEvent = "Zalrevel.Event.";
        public static readonly string ZalrevelEventSpecial = "Zalrevel.Event.Special.";
        public static readonly string ZalrevelDrug = "Zalrevel.Drug.";
        public static readonly string ZalrevelInfusionStopDrug = "Zalrevel.Drug.Stop.";

        /// <summary>
        /// Shared by all callers in the process. An empty string turns off the manikin-specific
        /// lookups in TranslateManikinDependent and TranslateResponse.
        /// </summary>
        public static String ManikinUsed = "";

        #region PUBLIC INTERFACE


        /// <summary>
        /// Searched in list order, so a key in the event resources hides the same key in the
        /// default and custom actions.
        /// </summary>
        static List<ZalrevelResourceManager> eventResources = new List<ZalrevelResourceManager>()
        {
            new ZalrevelResourceManager(UnifiedTranslation.Resources.ZalrevelEventResources.ResourceManager),
            new ZalrevelResourceManager(UnifiedTranslation.Resources.ZalrevelDefaultAction.ResourceManager),
            new ZalrevelResourceManager(UnifiedTranslation.Resources.ZalrevelCustomAction.ResourceManager),
        };
        static List<ZalrevelResourceManager> specialEventResources = new List<ZalrevelResourceManager>()
        {
            new ZalrevelResourceManager(UnifiedTranslation.Resources.SpecialEventResources.ResourceManager)
        };
        static List<ZalrevelResourceManager> responseResources = new List<ZalrevelResourceManager>()
        {
            new ZalrevelResourceManager(UnifiedTranslation.Resources.ZalrevelResponses.ResourceManager)
        };
        static List<ZalrevelResourceManager> executerResources = new List<ZalrevelResourceManager>()
        {
            new ZalrevelResourceManager(UnifiedTranslation.Resources.ExecuterResources.ResourceManager)
        };
        static List<ZalrevelResourceManager> drugResources = new List<ZalrevelResourceManager>()
        {
            new ZalrevelResourceManager(UnifiedTranslation.Resources.DrugResources.ResourceManager)
        };
        static List<ZalrevelResourceManager> patientResources = new List<ZalrevelResourceManager>()
        {
            new ZalrevelResourceManager(UnifiedTranslation.Resources.PatientResources.ResourceManager)
        };
        static List<ZalrevelResourceManager> loggingAndPresentationResources = new List<ZalrevelResourceManager>()
        {
            new ZalrevelResourceManager(UnifiedTranslation.Resources.LoggingAndPresentationResources.ResourceManager),
        };
        static List<ZalrevelResourceManager> modelResources = new List<ZalrevelResourceManager>()
        {
            new ZalrevelResourceManager(UnifiedTranslation.Resources.ModelResources.ResourceManager)
        };
        /// <summary>
        /// Empty until AddApplicationResource is called. The list is static, so additions affect
        /// every later lookup in the process.
        /// </summary>
        static List<ZalrevelResourceManager> applicationResources = new List<ZalrevelResourceManager>()
        {
        };

        private static bool enableLogMissingTranslation = false;
        private static HashSet<string> missingTranslation = new HashSet<string>();

        static Translator()
        {
            UsePatientResources = false;
            // Lookups in the default-action and response resources ignore key case; the other
            // resource managers keep their own setting.
            UnifiedTranslation.Resources.ZalrevelDefaultAction.ResourceManager.IgnoreCase = true;
            UnifiedTranslation.Resources.ZalrevelResponses.ResourceManager.IgnoreCase = true;
        }

        public static List<string> Debug_GetEventResources()
        {
            return Debug_GetAllResourceKeys(typeof(UnifiedTranslation.Resources.ZalrevelEventResources));
        }
        public static List<string> Debug_GetResponseResources()
        {
            return Debug_GetAllResourceKeys(typeof(UnifiedTranslation.Resources.ZalrevelResponses));
        }

        private static List<string> Debug_GetAllResourceKeys(Type resourceType)
        {
            List<string> res = new List<string>();
            // A generated resource class exposes each string entry as a non-public static string
            // property, so the property names are the keys; the type test drops properties such as
            // ResourceManager and Culture.
            PropertyInfo[] props = resourceType.GetProperties(BindingFlags.Static | BindingFlags.NonPublic);
            foreach (PropertyInfo prop in props)
            {
                Type propType = prop.PropertyType;
                if (propType == typeof(System.String))
                {
                    res.Add(prop.Name);
                }
            }
            return res;
        }


        #region Workarounds

        public static bool UsePatientResources { get; set; }
        #endregion

        #region Custom resource addition methods

        public static void AddApplicationResource(ResourceManager rm)
        {
            applicationResources.Add(new ZalrevelResourceManager(rm));
        }

        // How to add a new language resource.
        public static void AddSessionResource(SessionTranslationData session, CultureInfo language, Stream resxFileStream)
        {
            if (session != null)
            {
                // Stored as "Scenario.<two-letter code>.resx", so "en-US" and "en-GB" both map to
                // "Scenario.en.resx".
                session.AddTranslationResource("Scenario." + language.TwoLetterISOLanguageName + ".resx", resxFileStream);
            }
        }

        // How to add a new standard.
        public static void AddEventStandard(
            SessionTranslationData scenarioTranslations, 
            string standardName, 
            Stream standardFile
            )
        {
            if (scenarioTranslations != null)
            {
                scenarioTranslations.AddEventStandardFromStream(standardName, standardFile);
            }
        }

        public static void ClearSessionData(SessionTranslationData scenarioTranslations)
        {
            if (scenarioTranslations != null)
            {
                scenarioTranslations.Clear();
            }
        }


        #endregion

        #region Language setting methods

        public static string SetWantedCultureFromStartArgs(SessionTranslationData scenarioTranslations, string[] args)
        {
            // The first argument starting with "lang=", in any case, wins; its value keeps its
            // case until SetWantedCultureFromString lowercases it. With no such argument lang
            // stays "" and becomes "en".
            string lang = "";

            // Go through start arguments to try to find a lnguage setting.
            foreach (string arg in args)
            {
                // The argument 'lang=' must be present to at all be checked.
                if (arg.ToLower().StartsWith("lang="))
                {
                    // Get the value after the '=' sign.
                    lang = arg.Substring(5);
                    break;
                }
            }
            // Try to set the language.
            return SetWantedCultureFromString(scenarioTranslations, lang);
        }

        /// <summary>
        /// Sometimes one has gotten a CultureInfo anyway, this handles that.
        /// </summary>
        public static string SetWantedCulture(SessionTranslationData scenarioTranslations, CultureInfo languageToUse)
        {
            // languageToUse must not be null; its Name is returned even when there is no session.
            if (scenarioTranslations != null)
            {
                scenarioTranslations.LookupLanguage = languageToUse;
            }
            return languageToUse.Name;
        }

        /// <summary>
        /// Returns the lowercased name used, except that "zh" and "zh-cn" become "zh-CN", "us"
        /// becomes "en-us" and an empty string becomes "en". A null argument, or an unknown name
        /// when there is a session, ends in the catch and yields "en". Without a session the name
        /// is returned unchecked, since the CultureInfo is only built when there is one.
        /// </summary>
        public static string SetWantedCultureFromString(SessionTranslationData scenarioTranslations, string languageToUse)
        {
            // Set a default language if nothing was found.
            try
            {
                if (languageToUse.Length == 0)
                {
                    languageToUse = "en";
                }
                languageToUse = languageToUse.ToLower();
                switch (languageToUse)
                {
                    case "us":
                        languageToUse = "en-us";
                        break;
                    case "zh":
                    case "zh-cn":
                        languageToUse = "zh-CN";
                        break;
                        // If we find the 'lang' setting, we'll use that.
                        // If a faulty language setting was entered, we'll fall to the catch, and use English.
                }
                if (scenarioTranslations != null)
                {
                    scenarioTranslations.LookupLanguage = new System.Globalization.CultureInfo(languageToUse);
                }
            }
            catch (Exception)
            {
                // If we have any exception whatsoever, use English.
                languageToUse = "en";
                if (scenarioTranslations != null)
                {
                    scenarioTranslations.LookupLanguage = new System.Globalization.CultureInfo(languageToUse);
                }
            }

            // Return the language that was finally set.
            return languageToUse;
        }
        #endregion

        #region Translating methods

        // OH.. This is nasty. I've tried to comment it.
        public static string TranslateXml(string originalXmlData, string alias = null, SessionTranslationData session = null, List<string> tags = null)
        {
            // Translates the text content of XML elements in place and returns the whole document
            // as a string, leaving markup and untranslated text exactly as written. Only Text
            // nodes are touched; attributes, CDATA and whitespace nodes stay as they are. When
            // tags is null every element's text is translated, otherwise only elements whose name,
            // without an "AA:" prefix, is in the list.
            string currentTag = null;

            // Position in translatedXmlData of the latest element name. It only moves forward, so
            // each replacement lands after the element it belongs to.
            int index = 0;

            // This is the variable that will contain the wanted translations.
            string translatedXmlData = originalXmlData;

            // The reader walks the untouched original while edits go into translatedXmlData;
            // positions are found by searching the edited copy, never taken from the reader.
            using (XmlReader reader = XmlReader.Create(new MemoryStream(Encoding.UTF8.GetBytes(originalXmlData))))
            {
                // Each node in the XML.
                // We will translate the original document node by node. 
                // Since we traverse the nodes linearly, we can use the 'index' variable to find the NEXT time the node is mentioned.
                // We then extrate the rest of the document, translate it, and merge it again.
                // This is heavily inefficient - we can do it more efficient if we need to.
                while (reader.Read())
                {

                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // This is a node.
                            currentTag = reader.Name;
                            // The prefix is dropped for the tags filter and for the name search
                            // below; "Name" is still found inside "AA:Name".
                            if (currentTag.StartsWith("AA:"))
                            {
                                // Remove unneccessary namespaces in tags.
                                currentTag = currentTag.Substring("AA:".Length);
                            }

                            // Each element replaces alias with its own Alias attribute, or null
                            // when it has none, so the alias argument only lasts until the first
                            // element is read. The name search then starts one character after the
                            // previous position.
                            alias = reader.GetAttribute("Alias");

                            // Save the index where this node is located.
                            index = translatedXmlData.IndexOf(currentTag, index + 1);
                            break;

                        case XmlNodeType.Text:
                            // This is the content of a node.
                            // We'll have the 'currentTag' set to the node before. That's the node with this text, and we can look it up.
                            if (currentTag != null && reader.Value != null)
                            {
                                // Either the tag is not specified, or we'll translate it if we match it.
                                if (tags == null || tags.Contains(currentTag) == true)
                                {
                                    // The text is translated with the current element's alias and
                                    // escaped again below before it goes back into the document.
                                    string translation = Translate(reader.Value, false, alias, session);

                                    // Select from the 'index' to the end of the document.
                                    string toConvertString = translatedXmlData.Substring(index);

                                    // In that string, replace the first original, as written (escaped) after the end of the tag, with the translation. 
                                    string original = new System.Xml.Linq.XText(reader.Value).ToString();
                                    // XText escapes '&', '<' and '>', so the original is searched
                                    // for and the translation inserted in escaped form; for the
                                    // text "a < b" the search is for "a &lt; b".
                                    string translated = new System.Xml.Linq.XText(translation).ToString();
                                    // Starts after the first '>' following the element name, so
                                    // the name and its attributes cannot match as text. When no
                                    // '>' follows, IndexOf gives -1 and the search starts at the
                                    // element name.
                                    int textStart = toConvertString.IndexOf('>') + 1;
                                    int textIndex = toConvertString.IndexOf(original, textStart);
                                    // The second try escapes only '&' and '<', matching text whose
                                    // '>' was left raw.
                                    if (textIndex < 0)
                                    {
                                        // Written by hand, with '>' not escaped.
                                        original = reader.Value.Replace("&", "&amp;").Replace("<", "&lt;");
                                        textIndex = toConvertString.IndexOf(original, textStart);
                                    }
                                    // Text found in neither form stays untranslated. This break
                                    // leaves only the switch, so reading goes on and index does
                                    // not move.
                                    if (textIndex < 0)
                                    {
                                        break;
                                    }
                                    // With index 40, textIndex 7 and the translation "Hej" (3
                                    // characters), index becomes 40 + 7 + 3 - 1 = 49, the last
                                    // inserted character; the next element search starts at 50.
                                    string newString = toConvertString.Substring(0, textIndex) + translated + toConvertString.Substring(textIndex + original.Length);

                                    // Put it back into the document.
                                    translatedXmlData = translatedXmlData.Substring(0, index) + newString;

                                    // Go on after the translation.
                                    index += textIndex + translated.Length - 1;
                                }
                            }
                            break;
                    }
                }
            }

            // Finally done!
            return translatedXmlData;
        }

        /// <summary>
        /// Tries, in order: model text for keys starting with "¤", event and drug keys by prefix,
        /// the general resources, the drug resources, each enum prefix in enumsToTry, and last a
        /// reverse lookup of the key as a drug display value. A complete miss returns the key, or
        /// the alias when one is given.
        /// </summary>
        public static string Translate(string key, bool shortVersion = false, string alias = null, SessionTranslationData session = null)
        {
            if (key.StartsWith("¤"))
            {
                return TranslateModelText(key, session);
            }

            // Event and drug keys return from here, so their misses never reach the enum or
            // reverse-lookup fallbacks below.
            if (key.StartsWith(ZalrevelEvent) || key.StartsWith(ZalrevelEventSpecial))
            {
                return TranslateEvent(key, shortVersion, alias, session);
            }
            else if (key.StartsWith(ZalrevelDrug) || key.StartsWith(ZalrevelInfusionStopDrug))
            {
                return TranslateDrug(key, shortVersion, alias, session);
            }

            string res = Translate_(FixShort(key, shortVersion), alias, session);
            // Both null and "" count as a miss, since TranslateResponse_ returns "" on a miss
            // while the other lookups return null.
            if (res == null || res == "")
            {
                // Try the drug resources too.
                res = TranslateDrug_(FixShort(key, shortVersion), alias, session);
            }

            if (res == null || res == "")
            {
                string[] enumsToTry = {
                                    "StandardPresets",
                                    "VocalSound",
                                    "UrineFlowEnum",
                                    "ConvulsionTypeEnum",
                                    "BoggyUterusEnum",
                                    "BleedingTypeEnum",
                                    "PneumothoraxEnum",
                                    "BasicRhythmEnum",
                                    "BreathingPatternEnum",
                                    "BowelSoundEnum",
                                    "ExtraSystoleEnum",
                                    "EyeBlinkRateEnum",
                                    "EyelidStatusEnum",
                                    "EyeLightSensitivityEnum",
                                    "EyePupilSizeEnum",
                                    "HeartSoundEnum",
                                    "LungSoundEnum",
                                    "MuscleToneTypeEnum",
                                    "BirthingPositionEnum",
                                    "PulseEnum",
                                    "ChestRiseEnum",
                                    "StomachDistentionEnum",
                                    "MediaSizeEnum",
                                    "Zalrevel.Response.TorsoMotion_Percent_Mapping"
            };

                foreach (string enumName in enumsToTry)
                {
                    // Each try is the enum name, an underscore and the raw key, without "_Short";
                    // for the key "Absent" the first try is "StandardPresets_Absent". The first
                    // non-empty hit wins, so list order decides between enums that share a value
                    // name.
                    res = TranslateResponse_(enumName + "_" + key, session);

                    // If we hit on any, break out.
                    if (res != null && res != "")
                    {
                        break;
                    }
                }
            }

            // Try to see if the 'key' is a drug name (not the full key).
            if (res == null || res == "")
            {
                // Matches the key exactly and case-sensitively against the invariant-culture drug
                // values, then translates the resource key found. A drug display name given as key
                // thus comes back in the lookup language.
                string drugKey = ReverseLookup(drugResources, key);
                if (drugKey != null)
                {
                    res = TranslateDrug(drugKey, shortVersion, alias, session);
                }
            }

            return FinalTranslation(res, key, alias, session);
        }

        /// <summary>
        /// Prefers the entry "&lt;ManikinUsed&gt;_&lt;key&gt;" and falls back to the plain key. A
        /// miss shows up as an empty result or one equal to the prefixed key, because Translate
        /// returns the key itself when nothing is found.
        /// </summary>
        public static string TranslateManikinDependent(string key, bool shortVersion = false, string alias = null, SessionTranslationData session = null)
        {
            string translated = "";
            string manikinKey = ManikinUsed + "_" + key;
            if (ManikinUsed.Length > 0)
            {
                translated = Translate(manikinKey, shortVersion, alias, session);
            }
            if ((translated.Length == 0) || translated == manikinKey)
            {
                translated = Translate(key, shortVersion, alias, session);
            }
            return translated;
        }

        #region Model
        public static string TranslateModelText(string modelText, SessionTranslationData session = null)
        {
            // "¤Foo" becomes "Model_Foo", looked up only in the model resources.
            if (modelText.StartsWith("¤"))
            {
                // The ¤ character is replaced by the "Model_" prefix.
                modelText = "Model_" + modelText.Substring(1);
            }
            return FinalTranslation(TranslateModelText_(modelText, session), modelText, null, session);
        }
        #endregion


         #region EVENTS
        public static string TranslateEvent(string eventId, bool shortVersion = false, string alias = null, SessionTranslationData session = null)
        {
            // Custom events skip the resource files and are translated from the session only; a
            // miss shows the id without "Custom.Event.".
            if (eventId.StartsWith("Custom.Event."))
            {
                // A custom event. Just get the name.
                return TranslateSession(eventId, shortVersion, alias, session);
            }
            return FinalTranslation(TranslateEvent_(FixShort(eventId, shortVersion), alias, session), eventId, alias, session);
        }

        /// <summary>
        /// Custom events are translated by value from the session only. Otherwise
        /// "&lt;eventId&gt;_&lt;value&gt;" is tried before the value alone, and a miss shows the
        /// value itself. A session unit for the event id is appended after a space.
        /// </summary>
        public static string TranslateEventValue(string eventId, string eventValue, bool shortVersion = false, SessionTranslationData session = null)
        {
            if (eventId.StartsWith("Custom.Event."))
            {
                return TranslateSession(eventValue, shortVersion, null, session);
            }
            string eventKey = eventId + "_" + eventValue;

            // First try with both the event and the value to get content based on them, like enums.
            string translationString = Translate_(FixShort(eventKey, shortVersion), null, session);

            // If we didnt figure it out, 
            if (translationString == null || translationString == "")
            {
                translationString = Translate_(FixShort(eventValue, shortVersion), null, session);
            }

            string res = FinalTranslation(translationString, eventValue, eventValue, session);

            string unit = TranslateEventValueUnit(eventId, session);
            if (unit != null && unit != "")
            {
                res += " " + unit;
            }
            return res;
        }

        public static string TranslateEventValueUnit(string eventId, SessionTranslationData session = null)
        {
            // Units come only from the session; with no session or no entry the result is "",
            // never null.
            string res = "";

            // Check the session first
            if (session != null)
            {
                if (session.EventValueUnits != null)
                {
                    // Does the session have a unit?
                    if (session.EventValueUnits.TryGetValue(eventId, out res))
                    {
                        // That's the unit we'll use.
                        return res;
                    }
                }
            }

            return "";
        }
        #endregion

        #region RESPONSES


        public static string TranslateResponseValueUnit(string responseId, SessionTranslationData session = null)
        {
            // Units come only from the session; with no session or no entry the result is "",
            // never null.
            string res = "";

            // Check the session first
            if (session != null)
            {
                if (session.ResponseValueUnits != null)
                {
                    // Does the session have a unit?
                    if (session.ResponseValueUnits.TryGetValue(responseId, out res))
                    {
                        // That's the unit we'll use.
                        return res;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Looks up the manikin-specific response first, then the plain one, and removes any
        /// "[unit]" part from the text; no unit is appended here. When the session has no unit for
        /// the key, the bracket content is recorded on the session as the unit for that key.
        /// </summary>
        public static string TranslateResponse(string key, bool shortVersion = false, SessionTranslationData session = null)
        {
            string translated = "";
            if (ManikinUsed.Length > 0)
            {
                translated = FinalTranslation(TranslateResponse_(FixShort(ManikinUsed + "_" + key, shortVersion), session), key, null, session);
            }
            // FinalTranslation falls back to the key, so a result equal to key means the
            // manikin-specific lookup missed.
            if ((translated.Length == 0) || translated == key)
            {
                translated = FinalTranslation(TranslateResponse_(FixShort(key, shortVersion), session), key, null, session);
            }

            string unit = TranslateResponseValueUnit(key, session);
            // Only the first '[' and first ']' are used, and a '[' at position 0 is not read as a
            // unit.
            int idxStart = translated.IndexOf("[");
            int idxEnd = translated.IndexOf("]");
            if (unit != null && unit != "")
            {
                // If we have a unit, use it, and strip the unit information from the translation.
                if (idxStart > 0 && idxEnd > idxStart)
                {
                    // Removing the bracket can leave two spaces between words or a trailing space;
                    // Replace and Trim close them.
                    translated = translated.Remove(idxStart, idxEnd - idxStart + 1).Replace("  ", " ").Trim();
                }
            }
            else
            {
                // If we don't have a unit, try to see if we can find it in the translation itself.
                if (idxStart > 0 && idxEnd > idxStart)
                {
                    // For "Heart rate [bpm]" idxStart is 11 and idxEnd 15, so the unit is "bpm"
                    // and the text after Remove and Trim is "Heart rate".
                    unit = translated.Substring(idxStart + 1, idxEnd - idxStart - 1);
                    if (session != null)
                    {
                        session.AddCustomResponseValueUnit(key, unit);
                    }
                    translated = translated.Remove(idxStart, idxEnd - idxStart + 1).Replace("  ", " ").Trim();
                }
            }

            return translated;
        }

        public static string TranslateResponseMappingEnum(string responseId, string mappingEnum, bool shortVersion = false, SessionTranslationData session = null)
        {
            string key = responseId + "_Mapping_" + mappingEnum;
            return FinalTranslation(TranslateResponse_(key, session), key, null, session);
        }

        // Here we convert the responses we get back into something that makes sense in the instructor.
        public static string TranslateResponseValue(string responseId, string responseValue, bool shortVersion = false, SessionTranslationData session = null)
        {

            // Try to find the response in the supported responses.
            string typeString = null;

            // Ids not in responseTypes are used as their own type name, so they take the default
            // branch and look up "<responseId>_<value>".
            if (responseTypes.ContainsKey(responseId))
            {
                // Supported!
                typeString = responseTypes[responseId];
            }
            else
            {
                // NOT Supported!
                typeString = responseId;
            }

            string translated = "";

            switch (typeString)
            {
                // A specific "<responseId>_<value>" entry wins. Only when Translate hands that
                // same string back, its miss value, is the bare value translated instead.
                case "Bool":
                    // true/false becomes "Active/Inactive".
                    translated = Translate(responseId + "_" + responseValue, shortVersion, null, session);
                    if (translated != null)
                    {
                        if (translated != responseId + "_" + responseValue)
                        {
                            // We found the handcrafted translation.
                            break;
                        }
                    }
                    translated = Translate(responseValue, shortVersion, null, session);
                    break;

                case "String":
                    // Non-enum.
                    // We'll try to look up the responseValue in the Resources.
                    translated = Translate(responseValue, shortVersion, null, session);
                    break;

                // Numbers are returned unchanged; a unit, if the session has one, is appended
                // after the switch.
                case "Double":
                case "Integer":
                    // We add unit etc elsewhere.
                    translated = responseValue;
                    break;

                // Looks up "Action_<value>"; a miss shows the value itself.
                case "Action":
                    // This type of response is a trigger action, and the number tells how much (perecent) of the action to take.
                    typeString = "Action_" + responseValue;
                    translated = FinalTranslation(TranslateResponse_(FixShort(typeString, shortVersion), session), responseValue, null, session);
                    break;

                // For the type "PulseEnum" and the value "V" the lookup is "PulseEnum_V"; a miss
                // shows the value itself.
                default:
                    // So, this is a generic enum response type. We'll ho ahead with the regular look-up.
                    typeString = typeString + "_" + responseValue;
                    translated = FinalTranslation(TranslateResponse_(FixShort(typeString, shortVersion), session), responseValue, null, session);
                    break;
            }

            // Replace the response key with what we can translate it into.

            string unit = TranslateResponseValueUnit(responseId, session);

            switch (responseId)
            {
                // For these four ids the suffix is cut and the shorter value translated again,
                // replacing what the switch above produced; "FooLocal" is looked up as "Foo".
                // Values without one of the three suffixes keep the earlier result.
                case "Zalrevel.Response.CTG.FHR.Pattern":
                case "Zalrevel.Response.CTG.UA.Pattern":
                case "Zalrevel.Response.CTG.BV.Pattern":
                case "Zalrevel.Response.CTG.Combined.Pattern":
                    // In these cases, the translation can apend a 'Local', 'Simulation' or 'Server' to describe *which* CTG is used.
                    // We'll just cut these off.
                    if (responseValue.EndsWith("Local"))
                    {
                        responseValue = responseValue.Substring(0, responseValue.Length - "Local".Length);
                        translated = Translate(responseValue, shortVersion, null, session);
                    }
                    else if (responseValue.EndsWith("Simulation"))
                    {
                        responseValue = responseValue.Substring(0, responseValue.Length - "Simulation".Length);
                        translated = Translate(responseValue, shortVersion, null, session);
                    }
                    else if (responseValue.EndsWith("Server"))
                    {
                        responseValue = responseValue.Substring(0, responseValue.Length - "Server".Length);
                        translated = Translate(responseValue, shortVersion, null, session);
                    }
                    break;
            }

            // The unit is added only to the long form.
            if (unit != null && unit != "" && !shortVersion)
            {
                translated += " " + unit;
            }

            return translated;
        }
        #endregion

        /// <summary>
        /// An empty resource list makes TranslateSession ask only the session, so key and argument
        /// values come from session data alone. With a null session the English presentation
        /// resources are used instead.
        /// </summary>
        public static string TranslateSessionWithArgs(string key, Dictionary<string, string> arguments, SessionTranslationData session)
        {
            return TranslateWithArgs(key, arguments, false, session, new List<ZalrevelResourceManager>());
        }

        /// <summary>
        /// Executer resources are searched together with the session.
        /// </summary>
        public static string TranslateInstructorFeedback(string key, Dictionary<string, string> arguments, SessionTranslationData session)
        {
            return TranslateWithArgs(key, arguments, false, session, executerResources);
        }


        /// <summary>
        /// Translates an alias key, substituting all of the occurences of non-translated keywords/strings in @arguments. 
        /// This is used for legacy instructor feedback in Ultrasound, where {feedback:4444:5555}, where 4444 and 5555 are
        /// aliases for other things like {response}, {event} etc. {feedback:4444:5555} means that 5555 should be translated
        /// and substituted in the translation of 4444.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="arguments"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        // This is suboptimal, but it works.
        protected static string TranslateWithArgs(string key, Dictionary<string, string> arguments, bool shortVersion, SessionTranslationData session, List<ZalrevelResourceManager> resources)
        {
            // Translate the key which might be an alias, and might contain substitutions in {}.
            string translated = TranslateSession(key, shortVersion, null, session, resources);

            // See if we want to make a feedback substitution into the translation.
            if (arguments != null)
            {
                // Build a List we can sort by length. Otherwise it might be %something that is negated by a
                // longer possibility like the unit %allocated_rbc_volume_ml%
                List<Tuple<string, string>> keyLengthList = new List<Tuple<string, string>>();
                foreach (string keyToSubstitute in arguments.Keys)
                {
                    keyLengthList.Add(new Tuple<string, string>(keyToSubstitute, arguments[keyToSubstitute]));
                }
                // Longest key first, so a key that is part of a longer one is substituted after
                // it.
                keyLengthList.Sort(new LengthComparer());

                // Loop through the strings we'd like to insert into the translated key.
                foreach (Tuple<string, string> keyToSubstitute in keyLengthList)
                {
                    // This will be {rbc_allocation_bags} or somethgin similar.
                    string substitutionKeyBrackets = "{" + keyToSubstitute.Item1 + "}"; 
                    if (translated.Contains(substitutionKeyBrackets))
                    {
                        // Each argument value is translated through the same resources and session
                        // as the key. Replacements apply to text already substituted, so a value
                        // that itself contains "{name}" for a key later in the order is replaced
                        // too.
                        translated = translated.Replace(substitutionKeyBrackets, TranslateSession(keyToSubstitute.Item2, shortVersion, null, session, resources));
                    }
                }
            }

            return translated;
        }

        /// <summary>
        /// Formats a translation with fully translated strings.
        /// "{bag}{routeData, ,}" + "{route, ,}, {bagData, ,}"  sends in
        /// "route" => "IV",
        /// "bag" => "RBC",
        /// "routeData" => "500 ml",
        /// "bagData" => "500 ml",
        /// into
        /// "RBC" + "IV" + "500 ml, 500 ml"
        /// giving
        /// "RBC IV 500 ml, 500 ml"
        /// NOTE, we blend with comma ','. It is already in the string.
        /// </summary>
        /// <returns></returns>
        public static string FormatWithArgs(string formatting, Dictionary<string, string> arguments)
        {
            // See if we want to make a feedback substitution into the parts
            if (arguments != null)
            {
                // Build a List we can sort by length. Otherwise it might be %something that is negated by a
                // longer possibility like the unit %allocated_rbc_volume_ml%
                List<Tuple<string, string>> keyLengthList = new List<Tuple<string, string>>();
                foreach (string keyToSubstitute in arguments.Keys)
                {
                    keyLengthList.Add(new Tuple<string, string>(keyToSubstitute, arguments[keyToSubstitute]));
                }
                // Same longest-first order as TranslateWithArgs; here argument values are inserted
                // as given, without translation.
                keyLengthList.Sort(new LengthComparer());

                // Loop through the strings we'd like to insert into the translated key.
                foreach (Tuple<string, string> keyToSubstitute in keyLengthList)
                {
                    // This will be {rbc_allocation_bags} or somethgin similar.
                    string substitutionKeyBrackets = "{" + keyToSubstitute.Item1 + "}";
                    if (formatting.Contains(substitutionKeyBrackets))
                    {
                        formatting = formatting.Replace(substitutionKeyBrackets, keyToSubstitute.Item2);
                    }
                }
            }
            // Placeholders whose value was empty leave ", ," behind, so "Adrenaline, , started"
            // becomes "Adrenaline, started". Placeholders with no matching argument stay in the
            // text unchanged.
            return formatting.Replace(", ,", ","); // If we left empties in the blending, clean them up.
        }

        /// <summary>
        /// Translates the route and blends it, together with the concentration, dividend and divisor,
        /// into the translated version of the key "FORMAT_ROUTE_DATA".
        /// </summary>
        /// <param name="routeId"></param>
        /// <param name="concentration"></param>
        /// <param name="dividend"></param>
        /// <param name="divisor"></param>
        /// <param name="shortVersion"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public static string TranslateFormattedDrugRouteWithValue(string routeId, string concentration, string dividend, string divisor, bool shortVersion = false, SessionTranslationData session = null)
        {
            // We have the drug id.

            // Firstly, find the sensible string for the route.
            string route = TranslateDrugRoute(routeId, shortVersion, session);

            // Next, create the dosage string.
            Dictionary<string, string> args = new Dictionary<string, string>();
            args["route"] = route;
            args["concentration"] = concentration;
            // The key is spelled "divident", so the FORMAT_ROUTE_DATA text must use "{divident}"
            // for the dividend to appear.
            args["divident"] = dividend;
            args["divisor"] = divisor;

            // Translate the definite sentence format "%s IV 500 mg/120 min".
            string formattingFormat = TranslateDrug("FORMAT_ROUTE_DATA", shortVersion, null, session);

            // Add the route, concentration and other data.
            return FormatWithArgs(formattingFormat, args);
        }

        /// <summary>
        /// Where the dose is fixed for the route. Like Rocuronium IV, always 1 mg/kg bodyweight.
        /// 
        /// Translates the route and the dividend, and blends them with the dose
        /// into the translated version of the key "FORMAT_FIXED_DOSE_ROUTE_DATA".
        /// </summary>
        /// <param name="routeId"></param>
        /// <param name="dose"></param>
        /// <param name="dividend"></param>
        /// <param name="shortVersion"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public static string TranslateFormattedDrugRouteWithFixedDose(string routeId, string dose, string dividend, bool shortVersion = false, SessionTranslationData session = null)
        {
            // We have the drug id.
                    
            // Firstly, find the sensible string for the route.
            string route = TranslateDrugRoute(routeId, shortVersion, session);

            // The dividend goes through drug translation; a miss leaves it unchanged. It is
            // inserted under "{divident}".
            string dividend_filled = TranslateDrug(dividend, shortVersion, null, session);

            // Next, create the dosage string.
            Dictionary<string, string> args = new Dictionary<string, string>();
            args["route"] = route;
            args["dose"] = dose;
            args["divident"] = dividend_filled;

            // Translate the definite sentence format "%s IV 500 mg/120 min".
            string formattingFormat = TranslateDrug("FORMAT_FIXED_DOSE_ROUTE_DATA", shortVersion, null, session);

            // Add the route, concentration and other data.
            return FormatWithArgs(formattingFormat, args);
        }

        /// <summary>
        /// Wrapper for tranlating a drug route.
        /// </summary>
        /// <param name="routeId"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public static string TranslateDrugRoute(string routeId, SessionTranslationData session = null)
        {
            return TranslateDrugRoute(routeId, false, session);
        }

        /// <summary>
        /// Translates a drug with "capitalized" values, including route, dose and concentration.
        /// </summary>
        /// <param name="drugId"></param>
        /// <param name="routeId"></param>
        /// <param name="dose"></param>
        /// <param name="concentration"></param>
        /// <param name="isStartedValid"></param>
        /// <param name="hasStarted"></param>
        /// <param name="capTotal"></param>
        /// <param name="shortVersion"></param>
        /// <param name="alias"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public static string TranslateFormattedDrugWithValue(string drugId, string routeId, string dose, string concentration, bool isStartedValid = false, bool hasStarted = false, int capTotal = 0, bool shortVersion = false, string alias = null, SessionTranslationData session = null)
        {
            // Check if the incoming dose is empty or a number. If it is a number, do nothing. If it is not, give it to the FinalTranslation,
            // placing it in the "%content" section at the end. For example "45 √" "No effect" would end up as "No effect √" if failed.
            double dose_num;
            // double.TryParse follows the current culture, so whether a value such as "1.5" counts
            // as a number depends on it. A non-numeric dose is looked up in the presentation
            // resources first and then through Translate below; a miss in either leaves the text
            // as it was.
            if (!double.TryParse(dose, out dose_num))
            {
                dose = TranslateSession(dose, shortVersion, null, session, loggingAndPresentationResources);
            }
            
            // We have the drug id.
            // Firstly, find the sensible string for the route.
            string route = TranslateDrugRoute(routeId, shortVersion, session);

            // Numeric doses also pass through Translate and come back unchanged, and the
            // missing-translation log skips them.
            string dose_filled = Translate(dose, shortVersion, null, session); /* Translate it again, as we might have gotten an Enum string here and need to fix it*/

            // Find its translation. Feasibly, if this does not translate, we might need to tell the instructor.
            string drug = TranslateDrug(drugId, shortVersion, alias, session);

            // Next, create the dosage string.
            Dictionary<string, string> args = new Dictionary<string, string>();
            args["route"] = route;
            args["dose"] = dose_filled;
            args["concentration"] = concentration;
            args["drug"] = drug;

            // Values below 60 are given as they are, larger ones as minutes and seconds.
            if (capTotal < 60)
            {
                // Also taken for 0 and negative values, printed as plain numbers.
                args["capTotal"] = capTotal + "";
            }
            else
            {
                // 125 becomes "2:05"; seconds always have two digits.
                args["capTotal"] = string.Format("{0}:{1:00}", capTotal / 60, capTotal % 60);
            }

            // We now have either one of the following strings
            // FORMAT_DRUG_STARTED 		                    {drug}, {dose}, {concentration} 	        ”%s, %dose, %concentration started”
            //                                                                                          Blended to "Adrenaline, 1mg, 1mg/ml started" 
            // FORMAT_DRUG_STOPPED 		                    {drug}, {dose}, {concentration} 	        ”%s, %dose, %concentration stopped”
            //                                                                                          Blended to "Adrenaline, 1mg, 1mg/ml stopped" 
            // FORMAT_DRUG_STARTED_CAPTOTAL 		        {drug}, {dose}, {concentration}, {capTotal} ”%s, %dose, %concentration started”
            //                                                                                          Blended to "Adrenaline, 1mg, 1mg/ml started" 
            // FORMAT_DRUG_STARTED_CAPTOTAL_MINSEC  	    {drug}, {dose}, {concentration}, {capTotal} ”%s, %dose, %concentration started”
            //                                                                                          Blended to "Adrenaline, 1mg, 1mg/ml started" 
            // FORMAT_DRUG_EVENT		                    {drug}, {route}                             ”%s %route”.
            //                                                                                          Blended to "Adrenaline IV"
            string formattingFormat = "FORMAT_DRUG_STARTED";
            // Without isStartedValid the result is FORMAT_DRUG_EVENT. Otherwise it is stopped,
            // started, or started with capTotal, switching to the minutes:seconds form from 60 up
            // to match the capTotal text above.
            if (isStartedValid)
            {
                // It was a started/stopped event.
                if (!hasStarted)
                {
                    formattingFormat = "FORMAT_DRUG_STOPPED";
                }
                else if (capTotal == 0)
                {
                    formattingFormat = "FORMAT_DRUG_STARTED";
                }
                else if (capTotal < 60)
                {
                    formattingFormat = "FORMAT_DRUG_STARTED_CAPTOTAL";
                }
                else
                {
                    formattingFormat = "FORMAT_DRUG_STARTED_CAPTOTAL_MINSEC";
                }
            }
            else
            {
                // It was a plain drug event.
                formattingFormat = "FORMAT_DRUG_EVENT";
            }

            // Translate into the definite sentence format.
            formattingFormat = TranslateDrug(formattingFormat, shortVersion, null, session);

            // Add the route, concentration and other data.
            return FormatWithArgs(formattingFormat, args);
        }


        /// <summary>
        /// For pure drugs only, no drug route.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="shortVersion"></param>
        /// <param name="alias"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public static string TranslateDrug(string key, bool shortVersion = false, string alias = null, SessionTranslationData session = null)
        {
            string fixedShort = FixShort(key, shortVersion); // Fix shortcuts
            return FinalTranslation(TranslateDrug_(fixedShort, alias, session), key, alias, session);
        }

        // "DrugName_{data}"
        public static string TranslateDrugName(string key, bool shortVersion = false, string alias = null, SessionTranslationData session = null)
        {
            // A miss shows the key without the "DrugName_" prefix.
            string fixedShort = FixShort("DrugName_" + key, shortVersion); // Fix shortcuts
            return FinalTranslation(TranslateAliasedString_(drugResources, fixedShort, alias, session), key, alias, session);
        }

        // "DrugRoute_{data}"
        public static string TranslateDrugRoute(string key, bool shortVersion = false, SessionTranslationData session = null)
        {
            // NOTE, the "ANYROUTE" === "-1".
            if (key == "-1")
            {
                key = "ANYROUTE";
            }

            // Looks up "AdminType_<id>", so "-1" is looked up as "AdminType_ANYROUTE". A miss
            // shows the bare id, or "ANYROUTE" for -1.
            string fixedShort = FixShort("AdminType_" + key, shortVersion); // Fix shortcuts
            return FinalTranslation(TranslateAliasedString_(drugResources, fixedShort, null, session), key, null, session);
        }

        // "DrugCategory_{data}"
        public static string TranslateDrugCategory(string key, bool shortVersion = false, string alias = null, SessionTranslationData session = null)
        {
            string fixedShortKey = FixShort("DrugCategory_" + key, shortVersion); // Fix shortcuts
            return FinalTranslation(TranslateAliasedString_(drugResources, fixedShortKey, alias, session), key, alias, session);
        }

        public static string TranslateApp(string key, bool shortVersion = false, SessionTranslationData session = null)
        {
            string fixedShortKey = FixShort(key, shortVersion); // Fix shortcuts
            // Only application resources and the session are searched. The key is also passed as
            // alias, so on a miss a standard alias for it is used when the session has one.
            return FinalTranslation(TranslateAliasedString_(applicationResources, fixedShortKey, null, session), key, key, session);
        }

        /// <summary>
        /// Without a session the key is looked up only in the English presentation resources and
        /// returned unchanged on a miss; alias, shortVersion and extraResources are not used then.
        /// With a session an empty extraResources list gets a null entry added in place, so the
        /// lookup asks the session alone.
        /// </summary>
        public static string TranslateSession(string key, bool shortVersion, string alias, SessionTranslationData session, List<ZalrevelResourceManager> extraResources = null)
        {
            if (extraResources == null)
            {
                extraResources = new List<ZalrevelResourceManager>();
            }

            if (session == null)
            {
                return TranslatePresentation(key, new CultureInfo("en"));
            }

            if (extraResources.Count == 0)
            {
                extraResources.Add(null); // This will make TranslateAliasedStringWithCulture check the Session and print that
            }
            return FinalTranslation(TranslateAliasedString_(extraResources, FixShort(key, shortVersion), alias, session), key, alias, session);
        }



        /// <summary>
        /// Takes an explicit culture and goes around the session and FinalTranslation, so misses
        /// are neither logged nor replaced by an alias.
        /// </summary>
        public static string TranslatePresentation(string key, CultureInfo specificCulture)
        {
            foreach (ZalrevelResourceManager resource in loggingAndPresentationResources)
            {
                string translation = resource.GetString(key, specificCulture);
                if (translation != null)
                {
                    return translation;
                }
            }
            return key;
        }

        public static string TranslatePatientGroup(string group, SessionTranslationData session = null)
        {
            // FinalTranslation gets a null key, so a miss returns null rather than the key.
            string unfinished = TranslateAliasedString_(patientResources, "PatientGroup_" + group, null, session);
            string finished = FinalTranslation(unfinished, null, null, session);
            return finished;
        }
        public static string TranslatePatientName(string name, SessionTranslationData session = null)
        {
            string unfinished = TranslateAliasedString_(patientResources, "PatientName_" + name, null, session);
            string finished = FinalTranslation(unfinished, null, null, session);
            return finished;
        }
        public static string TranslatePatientNameById(string id, SessionTranslationData session = null)
        {
            // Only one leading "p" is removed: "p12" is looked up as "Name_12".
            if (id.StartsWith("p"))
            {
                id = id.Substring(1); // Skip the leading "p".
            }
            string unfinished = TranslateAliasedString_(patientResources, "Name_" + id, null, session);
            string finished = FinalTranslation(unfinished, null, null, session);
            return finished;
        }
        public static string TranslatePatientShortDescription(string shortDescription, SessionTranslationData session = null)
        {
            string unfinished = TranslateAliasedString_(patientResources, "PatientShortDescription_" + shortDescription, null, session);
            string finished = FinalTranslation(unfinished, null, null, session);
            return finished;
        }

        public static string TranslatePatientIntroduction(string key, bool shortVersion = false, SessionTranslationData session = null)
        {
            if (key.StartsWith("p"))
            {
                key = key.Substring(1); // Skip the leading "p".
            }
            string intro_name = "Introduction_" + key;
            string unfinished = TranslateAliasedString_(patientResources, FixShort(intro_name, shortVersion), null, session);
            string finished = FinalTranslation(unfinished, null, null, session);
            // Resource text stores line breaks and tabs as the two-character sequences \n and \t,
            // expanded here. The null check is needed because a miss returns null.
            return finished == null ? null : finished.Replace("\\n", System.Environment.NewLine).Replace("\\t", "\t");
        }

        public static string TranslatePatientGeneralLearningObjectives(string key, bool shortVersion = false, SessionTranslationData session = null)
        {
            if (key.StartsWith("p"))
            {
                key = key.Substring(1); // Skip the leading "p".
            }
            string objective_name = "GenLearnObj_" + key;

            string unfinished = TranslateAliasedString_(patientResources, FixShort(objective_name, shortVersion), null, session);
            string finished = FinalTranslation(unfinished, null, null, session);
            return finished == null ? null : finished.Replace("\\n", System.Environment.NewLine).Replace("\\t", "\t");
        }

        public static string TranslatePatientSpecificLearningObjectives(string key, bool shortVersion = false, SessionTranslationData session = null)
        {
            if (key.StartsWith("p"))
            {
                key = key.Substring(1); // Skip the leading "p".
            }
            string objective_name = "SpeLearnObj_" + key;

            string unfinished = TranslateAliasedString_(patientResources, FixShort(objective_name, shortVersion), null, session);
            string finished = FinalTranslation(unfinished, null, null, session);
            return finished == null ? null : finished.Replace("\\n", System.Environment.NewLine).Replace("\\t", "\t");
        }


        #endregion

        public static bool TranslationExist(string key, bool shortVersion = false, string alias = null, SessionTranslationData session = null)
        {
            // Checks only the general resources and the session through Translate_. Keys found
            // only through the enum, drug or reverse fallbacks in Translate count as missing, and
            // "DONT_TRANSLATE:" keys always count as present.
            return Translate_(FixShort(key, shortVersion), alias, session) != null;
        }

        #region Internal methods

        // Context the generic Translation function.
        private static string Translate_(string key, string alias = null, SessionTranslationData session = null)
        {
            // Try to find the key in the event resources, and return it if it exists.
            List<ZalrevelResourceManager> resources = new List<ZalrevelResourceManager>();
            // Searched in this order within each culture pass, so an earlier list hides a later
            // one that has the same key.
            resources.AddRange(eventResources);
            resources.AddRange(specialEventResources);
            resources.AddRange(responseResources);
            resources.AddRange(loggingAndPresentationResources);
            resources.AddRange(executerResources);
            resources.AddRange(drugResources);
            resources.AddRange(modelResources);
            resources.AddRange(applicationResources);

            // Workaround when we're still using patient-based names/IDs instead of levels/gender/ID based ones (also, those might remain as GUIDs, as they are).
            if (UsePatientResources)
            {
                // Patient resources come last and so never hide entries in the others.
                resources.AddRange(patientResources);
            }
            string res = TranslateAliasedString_(resources, key, alias, session);

            return res;
        }

        // This function tries to find a given key in the indicated resource with the indicated culture.
        private static string TranslateAliasedStringWithCulture_(ZalrevelResourceManager resource, string eventId, string eventStandard, SessionTranslationData scenarioTranslations, CultureInfo culture)
        {
            // Session translations win over the resource file for the same culture. A null session
            // or null resource skips that source; null means neither had the key.
            string aliasHandcrafted = "";
            if (scenarioTranslations != null)
            {
                if (scenarioTranslations.TryTranslateEvent(eventId, eventStandard, ref aliasHandcrafted, culture))
                {
                    return aliasHandcrafted;
                }
            }
            if (resource != null)
            {
                aliasHandcrafted = resource.GetString(eventId, culture);
                if (aliasHandcrafted != null)
                {
                    return aliasHandcrafted;
                }
            }
            return null;
        }

        private static string TranslateModelText_(string modelText, SessionTranslationData session)
        {
            return TranslateAliasedString_(modelResources, modelText, null, session);
        }

        /// <summary>
        /// Special events look only in the special resources, drug keys go to TranslateDrug_, and
        /// everything else searches the event resources in list order.
        /// </summary>
        private static string TranslateEvent_(string eventId, string alias, SessionTranslationData session)
        {
            if (eventId.StartsWith(ZalrevelEventSpecial))
            {
                return TranslateAliasedString_(specialEventResources, eventId, alias, session);
            }
            else if (eventId.StartsWith(ZalrevelInfusionStopDrug) || eventId.StartsWith(ZalrevelDrug))
            {
                // If it's a drug, look in the drug resource.
                return TranslateDrug_(eventId, alias, session);
            }
            else
            {
                return TranslateAliasedString_(eventResources, eventId, alias, session);
            }
        }

        /// <summary>
        /// Looks a key up across the given resources in four culture passes and returns the first
        /// hit, or null when nothing matches. Keys starting with "DONT_TRANSLATE:" skip every
        /// lookup and return the rest of the key as is, so "DONT_TRANSLATE:12 ml" yields "12 ml". A
        /// null entry in resources is allowed and means only the session is asked for that slot.
        /// </summary>
        private static string TranslateAliasedString_(List<ZalrevelResourceManager> resources, string key, string alias, SessionTranslationData session)
        {
            string translation = "";
            string currentEventStandard = null;
            if (key.StartsWith("DONT_TRANSLATE:"))
            {
                // This is a special case, we want to directly show the remainder of the string..
                return key.Substring("DONT_TRANSLATE:".Length);
            }

            // With a session and a non-empty alias the key is always replaced: by the standard's
            // alias when the session finds one, otherwise by the alias itself. The original key is
            // not tried after that.
            if (session != null)
            {
                if (alias != null && alias != "")
                {
                    // Check if there are any aliases in the session setup in the current standard
                    string lookupAlias = alias;
                    if (session.TryGetEventStandardsAlias(key, ref lookupAlias, ref currentEventStandard))
                    {
                        key = lookupAlias;
                    }
                    else
                    {
                        key = alias; // If there wasn't any alias to find, set the key equal to what we want.
                    }
                }
            }

            if (resources != null)
            {
                /* Try to find a translation in this order, checking the session only once per pass:
                 * 
                 *  1. The session's LookupLanguage.
                 *  2. The parent culture of the session's LookupLanguage.
                 *  3. The current UI culture, also with the "Zalrevel.Event." prefix on the key.
                 *  4. The invariant culture.
                 */

                SessionTranslationData ssn = session;
                // The session is asked only on the first resource of each pass; every later
                // resource is asked with a null session. Reordering resources changes which one
                // wins, not how often the session is asked.
                foreach (ZalrevelResourceManager resource in resources)
                {
                    // Without a session this pass and the parent pass do nothing, and lookup
                    // starts at the UI culture.
                    if (session != null)
                    {
                        translation = TranslateAliasedStringWithCulture_(resource, key, currentEventStandard, ssn, session.LookupLanguage);
                        ssn = null; // Next lookup must fail because of this. The session shall only be checked once.

                        if (translation != null)
                        {
                            return translation;
                        }
                    }
                }
                ssn = session;
                foreach (ZalrevelResourceManager resource in resources)
                {
                    // The invariant culture is its own parent, so without the comparison a neutral
                    // or invariant lookup language would search the same culture twice. For
                    // "en-US" this pass asks "en".
                    if (session != null && session.LookupLanguage.Parent != null && session.LookupLanguage.Parent != session.LookupLanguage)
                    {
                        translation = TranslateAliasedStringWithCulture_(resource, key, currentEventStandard, ssn, session.LookupLanguage.Parent);
                        ssn = null; // Next lookup must fail because of this. The session shall only be checked once.

                        if (translation != null)
                        {
                            return translation;
                        }
                    }
                }
                ssn = session;
                foreach (ZalrevelResourceManager resource in resources)
                {
                    // Runs with or without a session, so callers passing null still get the UI
                    // culture and then the invariant culture.
                    translation = TranslateAliasedStringWithCulture_(resource, key, currentEventStandard, ssn, Thread.CurrentThread.CurrentUICulture);
                    ssn = null; // Next lookup must fail because of this. The session shall only be checked once.

                    if (translation != null)
                    {
                        return translation;
                    }
                    // Retries the key with the "Zalrevel.Event." prefix, so "Foo" is also tried as
                    // "Zalrevel.Event.Foo". ssn is already null here, so the prefixed key is
                    // looked up in the resource only, never in the session.
                    translation = TranslateAliasedStringWithCulture_(resource, ZalrevelEvent + key, currentEventStandard, ssn, Thread.CurrentThread.CurrentUICulture);

                    if (translation != null)
                    {
                        return translation;
                    }
                }
                ssn = session;
                foreach (ZalrevelResourceManager resource in resources)
                {
                    // Last pass; a miss here makes the method return null, which FinalTranslation
                    // turns into the key or alias.
                    translation = TranslateAliasedStringWithCulture_(resource, key, currentEventStandard, ssn, CultureInfo.InvariantCulture);
                    ssn = null; // Next lookup must fail because of this. The session shall only be checked once.

                    if (translation != null)
                    {
                        return translation;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns "" rather than null on a miss. "TrendMin" or "TrendMax" anywhere in the id is
        /// removed and the translated marker appended: "X.ValueTrendMin_Percent" is looked up as
        /// "X.Value_Percent" followed by a space and the TrendMin text. If the marker has no
        /// translation only a trailing space is added. TrendMin is checked first when both appear.
        /// </summary>
        private static string TranslateResponse_(string responseId, SessionTranslationData session)
        {
            string extraInfo = "";
            if (responseId.Contains(TrendMin))
            {
                responseId = responseId.Replace(TrendMin, "");
                extraInfo = " " + TranslateAliasedString_(responseResources, "ZalrevelResponse_TrendMin", null, session);
            }
            else if (responseId.Contains(TrendMax))
            {
                responseId = responseId.Replace(TrendMax, "");
                extraInfo = " " + TranslateAliasedString_(responseResources, "ZalrevelResponse_TrendMax", null, session);
            }

            string firstTranslation = TranslateAliasedString_(responseResources, responseId, null, session);

            if (firstTranslation == null)
            {
                return "";
            }
            return firstTranslation + extraInfo;

        }

        /// <summary>
        /// Stop-infusion keys give the drug name plus the translated stop description in
        /// parentheses. "Zalrevel.Drug." keys try the key, then "DrugName_&lt;name&gt;", and
        /// return. Any other key is tried as is and then with "DrugName_", "DrugCategory_" and
        /// "AdminType_" in front, first hit winning.
        /// </summary>
        private static string TranslateDrug_(string key, string alias, SessionTranslationData session)
        {
            string translation = null;

            // Check for mistakes from the old code.
            if (key.StartsWith("DrugCategoryEnum_"))
            {
                // Older keys are renamed before lookup, so "AdminTypeEnum_X" is looked up as
                // "AdminType_X".
                key = key.Replace("DrugCategoryEnum_", "DrugCategory_");
            }

            // Check for mistakes from the old code.
            if (key.StartsWith("AdminTypeEnum_"))
            {
                key = key.Replace("AdminTypeEnum_", "AdminType_");
            }

            // Figure out if the alias is in the set alias.
            // The alias is like the "rocuronium" that is defined on the drug.
            if (key.StartsWith(ZalrevelInfusionStopDrug))
            {
                // This is the special Zalrevel.Drug.Stop... route.
                if (translation == null)
                {
                    // ZalrevelInfusionStopDrug begins with ZalrevelDrug, so this branch must be
                    // tested before the plain drug branch or stop keys would be treated as plain
                    // drugs.
                    translation = TranslateAliasedString_(drugResources, key, alias, session);
                }

                // We want to have the name version of the drug, not the event version.
                string eventDrugName = key.Replace(ZalrevelInfusionStopDrug, ZalrevelDrug);

                // We only want the name, not the "Zalrevel.Drug"-prefix.
                eventDrugName = eventDrugName.Substring(ZalrevelDrug.Length);

                if (translation == null)
                {
                    // "Zalrevel.Drug.Stop.Adrenaline" is tried here as "DrugName_Adrenaline".
                    translation = TranslateAliasedString_(drugResources, "DrugName_" + eventDrugName, alias, session);
                }

                if (translation != null)
                {
                    // When the stop description has no translation, the result ends in " ()".
                    translation = translation + " (" + TranslateAliasedString_(drugResources, "Drug_StopInfusionDescription", null, session) + ")";
                }
            }
            else if (key.StartsWith(ZalrevelDrug))
            {
                // Either the drugs name, route of administration or dosage.
                translation = TranslateAliasedString_(drugResources, key, alias, session);

                string eventDrugName = key.Substring(ZalrevelDrug.Length);

                if (eventDrugName.StartsWith("Stop."))
                {
                    eventDrugName = eventDrugName.Substring("Stop.".Length);
                }

                if (translation == null)
                {
                    translation = TranslateAliasedString_(drugResources, "DrugName_" + eventDrugName, alias, session);
                }

                return translation;
            }

            // Try generic drugs IFF no alias search results.
            if (translation == null)
            {
                // Reached by stop keys that found nothing, with the full key, and by keys without
                // a drug prefix; the alias is no longer used from here on.
                translation = TranslateAliasedString_(drugResources, key, null, session);
            }

            if (translation == null)
            {
                translation = TranslateAliasedString_(drugResources, "DrugName_" + key, null, session);
            }

            if (translation == null)
            {
                translation = TranslateAliasedString_(drugResources, "DrugCategory_" + key, null, session);
            }

            if (translation == null)
            {
                translation = TranslateAliasedString_(drugResources, "AdminType_" + key, null, session);
            }

            return translation;
        }

        private static string TranslateFromResources(string key, List<ZalrevelResourceManager> resources, CultureInfo wantedCulture)
        {
            // First non-null hit in list order wins; no session or culture fallback is used.
            foreach (ZalrevelResourceManager resource in resources)
            {
                string translation = resource.GetString(key, wantedCulture);
                if (translation != null)
                {
                    return translation;
                }
            }
            return null;
        }

        private static string FixShort(string key, bool getShortVersion)
        {
            if (getShortVersion)
            {
                return key + "_Short";
            }
            return key;
        }

        /// <summary>
        /// On a miss returns, by preference, the alias as mapped by the session's standard, the
        /// alias itself, or the key without a "Custom.Event." prefix; a null key with a null alias
        /// gives null. A hit comes back unchanged except under a "zu" culture, where a leading "!"
        /// marks text that came from resources.
        /// </summary>
        private static string FinalTranslation(string translation, string key, string alias, SessionTranslationData session)
        {
            // Couldnt find it!
            if (translation == null || translation == "")
            {
                // Logging sees the key before the prefix is stripped or the alias substituted.
                LogMissingTranslation(key);

                // Let's take the key.
                translation = key;

                //  If the key is the custom event identifier, strip that first.
                if (translation != null && translation.StartsWith("Custom.Event."))
                {
                    translation = translation.Substring("Custom.Event.".Length);
                }

                // Check if the the aliases contain anything for the key, that's what we'll need in the instructor.
                if (alias != null)
                {
                    translation = alias;
                    if (session != null)
                    {
                        // We're also adding standard checking here, in case the current standard has an alias for this.
                        string lookupAlias = alias;
                        string currentEventStandard = null;
                        if (session.TryGetEventStandardsAlias(key, ref lookupAlias, ref currentEventStandard))
                        {
                            translation = lookupAlias;
                        }
                    }
                }
            }
            else
            {
                // DUdding the word we're looking for if we're using the "pseudolocalization" debugging feature.
                if (session != null && session.LookupLanguage.TwoLetterISOLanguageName == "zu" || System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zu")
                {
                    translation = "!" + translation;
                }
            }
            return translation; // As long as we have returned key somewhere here, the instructor will always lok for translation to be non-null.
        }

        public static bool EnableLogMissingTranslation
        {
            get
            {
                return enableLogMissingTranslation;
            }
            set
            {
                enableLogMissingTranslation = value;
                if (!enableLogMissingTranslation)
                {
                    // Also clear the cache if disabled.
                    missingTranslation.Clear();
                }
            }
        }

        private static void LogMissingTranslation(string key)
        {
            if (!EnableLogMissingTranslation)
            {
                return;
            }

            if (key == null)
            {
                return;
            }

            // Some stuff isn't translateable at all, like all numbers "32", "0.3545345"

            double number;

            if (key == "" || double.TryParse(key, out number))
            {
                return;
            }

            // Ignore very short strings.
            if (key.Length == 1)
            {
                return;
            }

            // Keeps one entry per key; the set is cleared when logging is switched off.
            missingTranslation.Add(key);
        }

        public static HashSet<string> GetMissingTranslation()
        {
            // Returns the live set, not a copy.
            return missingTranslation;
        }

        #region Statics and constants
        /// <summary>
        /// Maps each response id to how TranslateResponseValue renders its value. "Bool", "String",
        /// "Double", "Integer" and "Action" have their own branches; any other type name is an enum
        /// prefix looked up as "&lt;type&gt;_&lt;value&gt;".
        /// </summary>
        static Dictionary<string, string> responseTypes = new Dictionary<string, string>
            {
                // Using previous naming schemes mixed with new.
                { "Zalrevel.Response.AGT.inAGT_Percent",                        "Double" },
                { "Zalrevel.Response.AGT.etAGT_Percent",                        "Double" },
                { "Zalrevel.Response.AGT.inAGTetAGTTrendMin_Percent",           "Double" },
                { "Zalrevel.Response.AGT.inAGTetAGTTrendMax_Percent",           "Double" },
                { "Zalrevel.Response.Airway.AirFlowBlocked",                    "Bool" },
                { "Zalrevel.Response.Airway.LungResistanceRight_Percent",       "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Airway.LungResistanceLeft_Percent",        "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Airway.LungCompliance_Percent",            "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Airway.LungComplianceRight_Percent",       "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Airway.LungComplianceLeft_Percent",        "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Airway.StomachDistension",                 "Bool" },
                { "Zalrevel.Response.Airway.StomachDistentionVer2",             "StomachDistentionEnum"}, // Ver2!!!!
                { "Zalrevel.Response.Airway.StomachDistention.ReleaseAir",      "Action"},
                { "Zalrevel.Response.Airway.StomachDistention.Inflate",         "Action"},
                { "Zalrevel.Response.Airway.StomachDistention.Enabled",         "Bool"},
                { "Zalrevel.Response.Airway.TongueFallback",                    "Bool" },
                { "Zalrevel.Response.Airway.TongueEdema_Percent",               "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Airway.PneumothoraxRight",                 "Bool" },
                { "Zalrevel.Response.Airway.PneumothoraxLeft",                  "Bool" },
                { "Zalrevel.Response.Airway.PneumothoraxRightVer2",             "PneumothoraxEnum"}, // Ver2!!!!
                { "Zalrevel.Response.Airway.PneumothoraxLeftVer2",              "PneumothoraxEnum"}, // Ver2!!!!
                { "Zalrevel.Response.Airway.Laryngospasm",                      "Bool" },
                { "Zalrevel.Response.Airway.Laryngospasm_Percent",              "Integer"   },
                { "Zalrevel.Response.Airway.PharyngealObstruction",             "Bool" },
                { "Zalrevel.Response.Airway.DecreasedCervicalMotion",           "Bool" },
                { "Zalrevel.Response.Airway.Trismus",                           "Bool" },
                { "Zalrevel.Response.Airway.FBAO",                              "Bool" },
                { "Zalrevel.Response.Airway.OpenBreaths.MinNrOKVentsPhase1",    "Integer"   },
                { "Zalrevel.Response.Airway.OpenBreaths.MinNrOKVentsPhase2",    "Integer"   },
                { "Zalrevel.Response.Airway.TracheostomaOpening_Percent",       "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Auscultation.Heart.PresetName",            "String"},
                { "Zalrevel.Response.Auscultation.Heart.Whole",                 "HeartSoundEnum" },
                { "Zalrevel.Response.Auscultation.Heart.WholeVolume_Percent",   "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Auscultation.Heart.Aortic",                "HeartSoundEnum" },
                { "Zalrevel.Response.Auscultation.Heart.AorticVolume_Percent",  "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Auscultation.Heart.Pulmonary",             "HeartSoundEnum" },
                { "Zalrevel.Response.Auscultation.Heart.PulmonaryVolume_Percent", "Integer" },   // Integer!!!!
                { "Zalrevel.Response.Auscultation.Heart.Tricuspid",             "HeartSoundEnum" },
                { "Zalrevel.Response.Auscultation.Heart.TricuspidVolume_Percent", "Integer" },   // Integer!!!!
                { "Zalrevel.Response.Auscultation.Heart.Mitral",                "HeartSoundEnum" },
                { "Zalrevel.Response.Auscultation.Heart.MitralVolume_Percent",  "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Auscultation.LungLeft.PresetName",         "String"},
                { "Zalrevel.Response.Auscultation.LungLeft.Whole",              "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungLeft.WholeVolume_Percent", "Integer"},     // Integer!!!!
                { "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpper",      "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpperVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungLeft.AnteriorLower",      "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungLeft.AnteriorLowerVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungLeft.AnteriorWhole",      "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungLeft.AnteriorWholeVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpper",     "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpperVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungLeft.PosteriorLower",     "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungLeft.PosteriorLowerVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungLeft.PosteriorWhole",     "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungLeft.PosteriorWholeVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungRight.PresetName",        "String"},
                { "Zalrevel.Response.Auscultation.LungRight.Whole",             "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungRight.WholeVolume_Percent", "Integer"},    // Integer!!!!
                { "Zalrevel.Response.Auscultation.LungRight.AnteriorUpper",     "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungRight.AnteriorUpperVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddle",    "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddleVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungRight.AnteriorLower",     "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungRight.AnteriorLowerVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungRight.AnteriorWhole",     "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungRight.AnteriorWholeVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungRight.PosteriorUpper",    "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungRight.PosteriorUpperVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungRight.PosteriorLower",    "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungRight.PosteriorLowerVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.LungRight.PosteriorWhole",    "LungSoundEnum" },
                { "Zalrevel.Response.Auscultation.LungRight.PosteriorWholeVolume_Percent", "Integer" },
                { "Zalrevel.Response.Auscultation.Bowel.PresetName",            "String"},
                { "Zalrevel.Response.Auscultation.Bowel.Whole",                 "BowelSoundEnum" },
                { "Zalrevel.Response.Auscultation.Bowel.WholeVolume_Percent",   "Integer"   },   // Integer!!!!
                { "Zalrevel.Response.Auscultation.Bowel.LeftUpperVolume_Percent", "Integer" },   // Integer!!!!
                { "Zalrevel.Response.Auscultation.Bowel.LeftUpper",             "BowelSoundEnum" },
                { "Zalrevel.Response.Auscultation.Bowel.LeftLowerVolume_Percent", "Integer" },   // Integer!!!!
                { "Zalrevel.Response.Auscultation.Bowel.LeftLower",             "BowelSoundEnum" },
                { "Zalrevel.Response.Auscultation.Bowel.RightUpperVolume_Percent", "Integer" },  // Integer!!!!
                { "Zalrevel.Response.Auscultation.Bowel.RightUpper",            "BowelSoundEnum" },
                { "Zalrevel.Response.Auscultation.Bowel.RightLowerVolume_Percent", "Integer" },  // Integer!!!!
                { "Zalrevel.Response.Auscultation.Bowel.RightLower",            "BowelSoundEnum" },
                { "Zalrevel.Response.Bleeding.UpperPortEnabled",                "Bool" },
                { "Zalrevel.Response.Bleeding.UpperPortRate_Percent",           "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Bleeding.UpperPortIsVenous",               "Bool" },
                { "Zalrevel.Response.Bleeding.UpperPortBleedingType",           "BleedingTypeEnum" },
                { "Zalrevel.Response.Bleeding.LowerPortEnabled",                "Bool" },
                { "Zalrevel.Response.Bleeding.LowerPortRate_Percent",           "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Bleeding.LowerPortIsVenous",               "Bool" },
                { "Zalrevel.Response.Bleeding.LowerPortBleedingType",           "BleedingTypeEnum" },
                { "Zalrevel.Response.BloodPressure.Systolic_mmHg",              "Integer"   },   // Integer!!!!
                { "Zalrevel.Response.BloodPressure.SystolicTrendMin_mmHg",      "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.BloodPressure.SystolicTrendMax_mmHg",      "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.BloodPressure.Diastolic_mmHg",             "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.BloodPressure.DiastolicTrendMin_mmHg",     "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.BloodPressure.DiastolicTrendMax_mmHg",     "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.BloodPressure.MeanArterial_mmHg",          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.BloodPressure.KorotkoffVolume",            "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.BloodPressure.AuscultationGap",            "Bool" },
                { "Zalrevel.Response.BloodPressure.FlatLine",                   "Bool" },
                { "Zalrevel.Response.CardiacOutput.Value_LiterPerMinute",       "Double" },
                { "Zalrevel.Response.CardiacOutput.ValueTrendMin_LiterPerMinute", "Double" },
                { "Zalrevel.Response.CardiacOutput.ValueTrendMax_LiterPerMinute", "Double" },
                { "Zalrevel.Response.Convulsions.Type",                         "ConvulsionTypeEnum" },
                { "Zalrevel.Response.MuscleTone.Type",                          "MuscleToneTypeEnum" },
                { "Zalrevel.Response.SeizureIntensity_Percent",                 "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.TorsoMotion_Percent",                      "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.HeadSeizure",                              "Bool" },
                { "Zalrevel.Response.HeadLimp",                                 "Bool" },
                { "Zalrevel.Response.CVP.Value_mmHg",                           "Double" },
                { "Zalrevel.Response.CVP.ValueTrendMin_mmHg",                   "Double" },
                { "Zalrevel.Response.CVP.ValueTrendMax_mmHg",                   "Double" },
                { "Zalrevel.Response.CVP.FlatLine",                             "Bool" },
                { "Zalrevel.Response.Ecg.BasicRhythm",                          "BasicRhythmEnum" },
                { "Zalrevel.Response.Ecg.Extrasystole",                         "ExtraSystoleEnum" },
                { "Zalrevel.Response.Ecg.ExtrasystoleFrequency",                "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Ecg.HeartRate_bpm",                        "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Ecg.HeartRateTrendMin_bpm",                "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Ecg.HeartRateTrendMax_bpm",                "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Ecg.Severity",                             "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Ecg.PEA",                                  "Bool" },
                { "Zalrevel.Response.Ecg.MuscularArtefacts",                    "Bool" },
                { "Zalrevel.Response.Ecg.ElectricalArtefacts",                  "Bool" },
                { "Zalrevel.Response.Ecg.PacingRate_bpm",                       "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Ecg.Pulse_bpm",                            "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.etCO2.Value_mmHg",                         "Double" },
                { "Zalrevel.Response.etCO2.ValueTrendMin_mmHg",                 "Double" },
                { "Zalrevel.Response.etCO2.ValueTrendMax_mmHg",                 "Double" },
                { "Zalrevel.Response.etCO2.FlatLine",                           "Bool" },
                { "Zalrevel.Response.etCO2.ExpirationSlope_Percent",            "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.etCO2.InspirationSlope_Percent",           "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.inCO2.Value_mmHg",                         "Double" },
                { "Zalrevel.Response.Eyes.PupilSizeRight",                      "EyePupilSizeEnum" },
                { "Zalrevel.Response.Eyes.PupilSizeLeft",                       "EyePupilSizeEnum" },
                { "Zalrevel.Response.Eyes.EyelidStatus",                        "EyelidStatusEnum" },
                { "Zalrevel.Response.Eyes.BlinkRate",                           "EyeBlinkRateEnum" },
                { "Zalrevel.Response.Eyes.LightSensitivity",                    "EyeLightSensitivityEnum" },
                { "Zalrevel.Response.Fontanelle.IsFull",                        "Bool" },
                { "Zalrevel.Response.Liver.IsEnlarged",                         "Bool" },
                { "Zalrevel.Response.CapillaryRefillTime.Enabled",              "Bool" },
                { "Zalrevel.Response.CapillaryRefillTime.Sternum_Seconds",      "Double" },
                { "Zalrevel.Response.CapillaryRefillTime.LeftHand_Seconds",     "Double" },
                { "Zalrevel.Response.ICP_mmHg",                                 "Double" },
                { "Zalrevel.Response.ICPTrendMin_mmHg",                         "Double" },
                { "Zalrevel.Response.ICPTrendMax_mmHg",                         "Double" },
                { "Zalrevel.Response.N2O.inN2O_Percent",                        "Integer"   },
                { "Zalrevel.Response.N2O.etN2O_Percent",                        "Integer"   },
                { "Zalrevel.Response.N2O.inN2OetN2OTrendMin_Percent",           "Integer"   },
                { "Zalrevel.Response.N2O.inN2OetN2OTrendMax_Percent",           "Integer"   },
                { "Zalrevel.Response.O2.inO2_Percent",                          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.O2.etO2_Percent",                          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.O2.inO2etO2TrendMin_Percent",              "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.O2.inO2etO2TrendMax_Percent",              "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Pacing.Enabled",                           "Bool" },
                { "Zalrevel.Response.Pacing.Threshold_mA",                      "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.Systolic_mmHg",                        "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.SystolicTrendMin_mmHg",                "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.SystolicTrendMax_mmHg",                "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.Diastolic_mmHg",                       "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.DiastolicTrendMin_mmHg",               "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.DiastolicTrendMax_mmHg",               "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.Wedge_mmHg",                           "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.WedgeTrendMin_mmHg",                   "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.WedgeTrendMax_mmHg",                   "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PAP.FlatLine",                             "Bool" },
                { "Zalrevel.Response.PerfusionStop",                            "Bool" },
                { "Zalrevel.Response.pH",                                       "Double" },
                { "Zalrevel.Response.pHTrendMin",                               "Double" },
                { "Zalrevel.Response.pHTrendMax",                               "Double" },
                { "Zalrevel.Response.PTC",                                      "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PTCTrendMin",                              "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.PTCTrendMax",                              "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Pulses.Silence",                           "Bool" },
                { "Zalrevel.Response.Pulses.EnablePulseRules",                  "Bool" },
                { "Zalrevel.Response.Pulses.Central",                           "PulseEnum" },
                { "Zalrevel.Response.Pulses.Central.Limited",                   "PulseEnum" },
                { "Zalrevel.Response.Pulses.RightLeg",                          "PulseEnum" },
                { "Zalrevel.Response.Pulses.RightLeg.Limited",                  "PulseEnum" },
                { "Zalrevel.Response.Pulses.LeftLeg",                           "PulseEnum" },
                { "Zalrevel.Response.Pulses.LeftLeg.Limited",                   "PulseEnum" },
                { "Zalrevel.Response.Pulses.RightFoot",                         "PulseEnum" },
                { "Zalrevel.Response.Pulses.RightFoot.Limited",                 "PulseEnum" },
                { "Zalrevel.Response.Pulses.LeftFoot",                          "PulseEnum" },
                { "Zalrevel.Response.Pulses.LeftFoot.Limited",                  "PulseEnum" },
                { "Zalrevel.Response.Pulses.RightArm",                          "PulseEnum" },
                { "Zalrevel.Response.Pulses.RightArm.Limited",                  "PulseEnum" },
                { "Zalrevel.Response.Pulses.LeftArm",                           "PulseEnum" },
                { "Zalrevel.Response.Pulses.LeftArm.Limited",                   "PulseEnum" },
                { "Zalrevel.Response.Pulses.RightHand",                         "PulseEnum" },
                { "Zalrevel.Response.Pulses.RightHand.Limited",                 "PulseEnum" },
                { "Zalrevel.Response.Pulses.LeftHand",                          "PulseEnum" },
                { "Zalrevel.Response.Pulses.LeftHand.Limited",                  "PulseEnum" },
                { "Zalrevel.Response.Pulses.Femoral",                           "PulseEnum" },
                { "Zalrevel.Response.Pulses.Femoral.Limited",                   "PulseEnum" },
                { "Zalrevel.Response.Pulses.Neck",                              "PulseEnum" },
                { "Zalrevel.Response.Pulses.Neck.Limited",                      "PulseEnum" },
                { "Zalrevel.Response.Pulses.Umbilical",                         "PulseEnum" },
                { "Zalrevel.Response.Pulses.Umbilical.Limited",                 "PulseEnum" },
                { "Zalrevel.Response.Respiration.awRR_BreathsPerMinute",        "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Respiration.RR_BreathsPerMinute",          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Respiration.RRTrendMin_BreathsPerMinute",  "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Respiration.RRTrendMax_BreathsPerMinute",  "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Respiration.CO2Exhalation",                "Bool" },
                { "Zalrevel.Response.Respiration.ChestRise",                    "ChestRiseEnum" },
                { "Zalrevel.Response.Respiration.BreathingPattern",             "BreathingPatternEnum" },
                { "Zalrevel.Response.Scenario.Pause",                           "Bool" },
                { "Zalrevel.Response.Scenario.Stop",                            "Bool" },
                { "Zalrevel.Response.Secretions.Sweat",                         "Bool" },
                { "Zalrevel.Response.Secretions.Ears",                          "Bool" },
                { "Zalrevel.Response.Secretions.Eyes",                          "Bool" },
                { "Zalrevel.Response.Secretions.Nose",                          "Bool" },
                { "Zalrevel.Response.Secretions.Mouth",                         "Bool" },
                { "Zalrevel.Response.Secretions.Urine",                         "UrineFlowEnum" },
                { "Zalrevel.Response.Secretions.Froth",                         "Bool" },
                { "Zalrevel.Response.Shock.Threshold_Joule",                    "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.SpO2.Value_Percent",                       "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.SpO2.ValueTrendMin_Percent",               "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.SpO2.ValueTrendMax_Percent",               "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.SpO2.CyanosisThreshold_Percent",           "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Temp.TBlood_Celcius",                      "Double" },
                { "Zalrevel.Response.Temp.TBloodTrendMin_Celcius",              "Double" },
                { "Zalrevel.Response.Temp.TBloodTrendMax_Celcius",              "Double" },
                { "Zalrevel.Response.Temp.TPeri_Celcius",                       "Double" },
                { "Zalrevel.Response.Temp.TPeriTrendMin_Celcius",               "Double" },
                { "Zalrevel.Response.Temp.TPeriTrendMax_Celcius",               "Double" },
                { "Zalrevel.Response.TOF.Count",                                "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.TOF.CountTrendMin",                        "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.TOF.CountTrendMax",                        "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.TOF.Percent",                              "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.TOF.PercentTrendMin",                      "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.TOF.PercentTrendMax",                      "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.VocalSoundPossible",                       "Bool" },
                { "Zalrevel.Response.Pregnant.ContractionPhase",                "ContractionPhaseEnum" },
                { "Zalrevel.Response.Pregnant.IsDelivering",                    "Bool" },
                { "Zalrevel.Response.Pregnant.PauseDelivering",                 "Bool" },
                { "Zalrevel.Response.Pregnant.ShoulderDystociaResolved",        "Bool" },
                { "Zalrevel.Response.Pregnant.DeliverInXContractions",          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Pregnant.ContinuousPushing",               "Bool" },
                { "Zalrevel.Response.Pregnant.ForceFinalPush",                  "Bool" },
                { "Zalrevel.Response.Pregnant.BoggyUterus",                     "BoggyUterusEnum" },
                { "Zalrevel.Response.Pregnant.UterusPressure_Percent",          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.FHR.Pattern",                          "String"},
                { "Zalrevel.Response.CTG.UA.Pattern",                           "String"},
                { "Zalrevel.Response.CTG.BV.Pattern",                           "String"},
                { "Zalrevel.Response.CTG.Combined.Pattern",                     "String"},
                { "Zalrevel.Response.CTG.FHR.Baseline",                         "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.FHR.BaselineTrendMin",                 "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.FHR.BaselineTrendMax",                 "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.FHR.Offset",                           "Double" },
                { "Zalrevel.Response.CTG.FHR.Acceleration",                     "Double" },
                { "Zalrevel.Response.CTG.FHR.EarlyDeceleration",                "Double" },
                { "Zalrevel.Response.CTG.FHR.LateDeceleration",                 "Double" },
                { "Zalrevel.Response.CTG.FHR.VariableDeceleration",             "Double" },
                { "Zalrevel.Response.CTG.FHR.SynchedDeceleration",              "Double" },
                { "Zalrevel.Response.CTG.FHR.Sinusoid",                         "Bool" },
                { "Zalrevel.Response.CTG.FHR.Rate",                             "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.BV.LTVGain",                           "Double" },
                { "Zalrevel.Response.CTG.BV.LTVGainTrendMin",                   "Double" },
                { "Zalrevel.Response.CTG.BV.LTVGainTrendMax",                   "Double" },
                { "Zalrevel.Response.CTG.BV.LTVFreq",                           "Double" },
                { "Zalrevel.Response.CTG.BV.LTVFreqTrendMin",                   "Double" },
                { "Zalrevel.Response.CTG.BV.LTVFreqTrendMax",                   "Double" },
                { "Zalrevel.Response.CTG.BV.STVGain",                           "Double" },
                { "Zalrevel.Response.CTG.BV.STVGainTrendMin",                   "Double" },
                { "Zalrevel.Response.CTG.BV.STVGainTrendMax",                   "Double" },
                { "Zalrevel.Response.CTG.UA.Pressure",                          "Double" },
                { "Zalrevel.Response.CTG.UA.Baseline",                          "Double" },
                { "Zalrevel.Response.CTG.UA.Offset",                            "Double" },
                { "Zalrevel.Response.CTG.UA.Interval",                          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.UA.IntervalTrendMin",                  "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.UA.IntervalTrendMax",                  "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.UA.Duration",                          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.UA.DurationTrendMin",                  "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.UA.DurationTrendMax",                  "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.CTG.UA.ContractionHeight",                 "Double" },
                { "Zalrevel.Response.Config.BirthingPosition",                  "BirthingPositionEnum" },
                { "Zalrevel.Response.Config.UpperPortBleeding",                 "BleedingConfigurationEnum" },
                { "Zalrevel.Response.Config.LowerPortBleeding",                 "BleedingConfigurationEnum" },
                { "Zalrevel.Response.QCPR.TotalScore_Percent",                  "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionScore_Percent",            "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionTotalHandPosOK_Percent",   "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionLatestHandPosOK",          "Bool" },
                { "Zalrevel.Response.QCPR.CompressionLatestDepth_mm",           "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionLatestReleaseDepth_mm",    "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionTotalAverageDepth_mm",     "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionTotalAverageReleaseDepth_mm", "Integer" },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionMovingAverageRate_cpm",    "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionTotalAverageRate_cpm",     "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionCyclesCount",              "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionTotalCount",               "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.CompressionTimeSinceLast_Seconds",    "Double" },
                { "Zalrevel.Response.QCPR.VentilationScore_Percent",            "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.VentilationDuringCompression",        "Bool" },
                { "Zalrevel.Response.QCPR.VentilationMovingAverageRate_vpm",    "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.VentilationTotalAverageRate_vpm",     "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.VentilationLatestVolume_ml",          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.VentilationTotalAverageVolume_ml",    "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.VentilationLatestInflationTime_ms",   "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.VentilationTotalAverageInflationTime_ms", "Integer" }, // Integer!!!!
                { "Zalrevel.Response.QCPR.VentilationCyclesCount",              "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.VentilationTotalCount",               "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.NoFlowTotalAverageTime_Seconds",      "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.QCPR.NoFlowTotalFraction_Percent",         "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Simulation.Compression.IsON",              "Bool" },
                { "Zalrevel.Response.Simulation.Compression.Rate_cpm",          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Simulation.Compression.Depth_mm",          "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Simulation.Compression.ReleaseDepth_mm",   "Integer"   },  // Integer!!!!
                { "Zalrevel.Response.Simulation.Compression.HandPosOK_Percent", "Integer"   },  // Integer!!!!
        };

        #endregion // Statics and constants




        public static string ReverseLookupDrug(string drugDisplayName, CultureInfo culture = null)
        {
            return ReverseLookup(drugResources, drugDisplayName, culture);
        }

        public static string ReverseLookup(List<ZalrevelResourceManager> resources, string value, CultureInfo culture = null)
        {
            if (culture == null)
            {
                culture = CultureInfo.InvariantCulture;
            }

            // Find a language resource that we can use
            foreach (ZalrevelResourceManager res in resources)
            {
                // Reads only the resources of exactly this culture, with no parent fallback,
                // creating the set if needed. The first entry whose value equals the given string
                // case-sensitively wins, and enumeration order decides between duplicates; no
                // match gives null.
                ResourceSet resSet = res.Manager.GetResourceSet(culture, true, false);
                if (resSet != null)
                {
                    // LOOK THROUGH ALL OF THEM FOR the value
                    IDictionaryEnumerator enumerator = resSet.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Value.ToString() == value)
                        {
                            return enumerator.Key.ToString();
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #endregion
        // This sorts a list of tuples with regards to string length (Item1, the Item2 is the replacement string element)
        sealed class LengthComparer : IComparer<Tuple<string, string>>
        {
            /// <summary>
            /// The parameters are in reverse order, so the sort is by descending length of Item1,
            /// with equal lengths in reverse string order. For "dose", "drug", "route", "capTotal"
            /// and "concentration" the order is "concentration", "capTotal", "route", "drug",
            /// "dose".
            /// </summary>
            public int Compare(Tuple<string, string> y, Tuple<string, string> x)
            {
                int len = x.Item1.Length.CompareTo(y.Item1.Length);
                if (len == 0)
                {
                    return x.Item1.CompareTo(y.Item1);
                }
                return len;
            }
        }
    }
}
