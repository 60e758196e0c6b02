using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

namespace UnifiedTranslation
{
    public class SessionTranslationData
    {
        private static SessionTranslationData instance; //The singleton instance given out to require consumers.
        /// <summary>
        /// Obtain the singleton instance of this class
        /// </summary>
        public static SessionTranslationData Get()
        {
            // The instance is created on the first call and the same object is returned
            // afterwards.
            if ( instance == null )
            {
                instance = new SessionTranslationData();
            }
            return instance;
        }
            
        protected Dictionary<string, string> _responseValueUnits = new Dictionary<string, string>(); //Tracks units of measurement for responses the client sends to scenario.
        protected Dictionary<string, string> _eventValueUnits = new Dictionary<string, string>(); //Tracks units of measurement for variable event values.
        
        public CultureInfo LookupLanguage { get { return lookupLanguage; } set{ lookupLanguage = value; } }

        private CultureInfo lookupLanguage = CultureInfo.InvariantCulture;

        //tracks localized custom text indexed by culture by response id
        private Dictionary<string, Dictionary<string, string>> scenarioResources = new Dictionary<string, Dictionary< string, string>>();

        private Dictionary<string, EventStandardTranslations> eventStandards = new Dictionary<string, EventStandardTranslations>();

        private Dictionary<string, string> aliases = new Dictionary<string, string>();


        /// <summary>
        /// Gets the custom unit, if any, explicitly set for a response.
        /// The unit could still be set to NULL in the dictionary.
        /// </summary>
        public Dictionary<string, string> ResponseValueUnits
        {
            get { return _responseValueUnits; }
        }

        /// <summary>
        /// Gets the custom unit, if any, explicitly set for a variable event.
        /// The unit could still be set to NULL in the dictionary.
        /// </summary>
        public Dictionary<string, string> EventValueUnits
        {
            get { return _eventValueUnits; }
        }

        /// <summary>
        /// Sets the custom unit to use for a response.
        /// </summary>
        /// <param name="responseToUnitMap"></param>
        public void SetResponseValueUnits(Dictionary<string, string> responseToUnitMap)
        {
            // The caller's dictionary itself becomes the stored map, so later changes on either
            // side are shared.
            _responseValueUnits = responseToUnitMap;
        }

        /// <summary>
        /// Sets the custom unit to use for a variable event.
        /// </summary>
        /// <param name="eventToUnitMap"></param>
        public void SetEventValueUnits(Dictionary<string, string> eventToUnitMap)
        {
            this._eventValueUnits = eventToUnitMap;
        }

        /// <summary>
        /// Sets the custom unit to use for an event.
        /// eventToUnitMap -> { responseId | eventId : unitString}
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="unit"></param>
        public void AddCustomEventValueUnit(string eventId, string unit)
        {
            // Setting an id again replaces its unit. A null unit is kept as an entry.
            _eventValueUnits[eventId] = unit;
        }

        /// <summary>
        /// Sets the custom unit to use for an response.
        /// eventToUnitMap -> { responseId : unitString}
        /// </summary>
        /// <param name="responseId"></param>
        /// <param name="unit"></param>
        public void AddCustomResponseValueUnit(string responseId, string unit)
        {
            _responseValueUnits[responseId] = unit;
        }

        /// <summary name="AddEventStandardTranslationResource">
        /// Tracks translation files for an event standard.
        /// </summary>
        /// <param name="localizedStandardFile"></param>
        /// <param name="resxFileStream"></param>
        public void AddEventStandardTranslationResource(string localizedStandardFile, Stream resxFileStream)
        {
            string noExt = GetFileNameWithoutExtension(localizedStandardFile); 

            // The name must carry a culture suffix after its last dot. For example,
            // "Triage.de.resx" gives noExt "Triage.de", standard "Triage" and culture "de". A name
            // without a dot makes noExt null or the Substring length -1, and either one throws.
            int dot = noExt.LastIndexOf('.');
            string standard = noExt.Substring(0, dot);
            string cultureName = noExt.Substring(dot + 1);
            CultureInfo culture = new CultureInfo(cultureName);

            // The standard must already be loaded by AddEventStandardFromStream. If it is not,
            // this indexer throws KeyNotFoundException and no translations are stored for it.
            EventStandardTranslations translationsForStandard = eventStandards[standard];

            //adds a stream to the event's culture mappings
            translationsForStandard.AddTranslationResource(culture, resxFileStream);
        }

        public void AddEventStandardFromStream(string standardFileName, Stream stream)
        {
            string standard = GetFileNameWithoutExtension(standardFileName);
            // Loading the same standard again reuses its existing translations object and adds its
            // aliases to it.
            if(!eventStandards.ContainsKey(standard))
            {
                eventStandards[standard] = new EventStandardTranslations();
            }
            eventStandards[standard].LoadAliasesFromStream(stream);
        }

        public void SetEventAlias(string eventId, string alias)
        {
            aliases[eventId] = alias;
        }

        public void AddTranslationResource(string fileName, Stream resxFileStream)
        {
            string noExt = GetFileNameWithoutExtension(fileName);
            int dot = noExt.LastIndexOf('.');
            
            // "Scenario.fr-FR.resx" gives the culture "fr-FR". A name with no suffix gives "",
            // which is the invariant culture.
            string cultureName = dot < 0 ? "" : noExt.Substring( dot + 1); //no culture suffix: the neutral file
            CultureInfo culture = new CultureInfo( cultureName );

            Dictionary<string, string> translations = new Dictionary<string, string>();
            string elementName = null, name = null, dataValue = null;
            using( XmlReader reader = XmlReader.Create( resxFileStream ) )
            {
                // A text node counts only when it follows a value element that sits after a data
                // element with a name. Any other element resets matched, so text under elements
                // such as comment is never stored.
                bool matched = false;
                while ( reader.Read() )
                {
                    switch ( reader.NodeType )
                    {
                        case XmlNodeType.Element:
                            elementName = reader.Name;
                            if (elementName.Equals( "data", StringComparison.CurrentCultureIgnoreCase ) )
                            {
                                name = reader.GetAttribute("name");
                                dataValue = null;
                            }
                            else if( elementName.Equals("value", StringComparison.CurrentCultureIgnoreCase ) && name != null && !matched )
                            {
                                matched = true;
                            }
                            else
                            {
                                //the text of a comment is no translation
                                matched = false;
                            }
                            break;
                        case XmlNodeType.Text:
                            if(name != null)
                            {
                                if(matched)
                                {
                                    dataValue = reader.Value;
                                    translations[name] = dataValue;
                                    // Clearing name keeps later text nodes in the same data entry
                                    // from overwriting the value. A value element with no text
                                    // adds no entry, and a repeated name keeps the last value
                                    // read.
                                    name = null;
                                    dataValue = null;
                                    matched = false;
                                }
                            }
                            break;
                    }
                }
            }
            // Files are keyed by the two-letter language only, so "fr-FR" and "fr-CA" share the
            // key "fr" and the file loaded last replaces the other. The invariant file is stored
            // under "iv", which matches the default lookupLanguage.
            scenarioResources[culture.TwoLetterISOLanguageName] = translations;
        }

        /// <summary>
        /// Only loaded translations are dropped. Units, event aliases and LookupLanguage are kept.
        /// </summary>
        public void Clear()
        {
            scenarioResources.Clear();
            eventStandards.Clear();
        }

        /// <summary>
        /// On input eventNameAlias holds a standard name. On success it is replaced by the mapped
        /// event name and eventStandardName receives that standard name. On false, both ref
        /// arguments are left unchanged.
        /// </summary>
        public bool TryGetEventStandardsAlias(string eventId, ref string eventNameAlias, ref string eventStandardName)
        {
            //first, determine if event alias maps at all to a standard file, because we prefer that lookup if the result is not BLANK
            if(eventNameAlias != null && eventStandards.ContainsKey(eventNameAlias))
            {
                EventStandardTranslations standard = eventStandards[eventNameAlias];
                string mappedName = standard.GetEventAlias(eventId);
                if(mappedName != null)
                {
                    eventStandardName = eventNameAlias;
                    eventNameAlias = mappedName;
                    return true;
                }
            }
            return false;
        }
        
        /// <summary name="TryTranslateEvent">
        /// Tries to translate the event through an alias and eventstandard mapping, or else from the culture resx file.
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="eventStandardName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool TryTranslateEvent(string eventId, string eventStandardName, ref string value, CultureInfo culture = null)
        {
            return TryTranslate(eventId, eventStandardName, ref value, culture);
        }

        /// <summary>
        /// A null culture falls back to LookupLanguage. The event standard is tried before the
        /// scenario files, so the standard's text wins when both have the key. On false, value is
        /// left unchanged.
        /// </summary>
        public bool TryTranslate(string key, string eventStandardName , ref string value, CultureInfo culture = null)
        {
            if (culture == null)
                culture = lookupLanguage;

            //get the mapping named by alias and standard and return the alias if it is in the dictionary
            if(eventStandardName != null && eventStandards.ContainsKey(eventStandardName))
            {
                EventStandardTranslations standard = eventStandards[eventStandardName];
                string localizedText = standard.Translate(key, culture);
                if (localizedText != null)
                {
                    value = localizedText;
                    return true;
                }
            }
            
            //get the scenario localized, translations for responses or custom events.
            if (scenarioResources.ContainsKey(culture.TwoLetterISOLanguageName))
            {
                Dictionary<string, string> fileTranslations = scenarioResources[culture.TwoLetterISOLanguageName];
                string fileTranslation;
                if (fileTranslations.TryGetValue(key, out fileTranslation))
                {
                    value = fileTranslation;
                    return true;
                }
            }
            return false;
        }

        public static List<string> FindEventStandardFiles(String[] directoryTree)
        {
            List<string> standardFiles = new List<string>();
            foreach(string file in directoryTree)
            {
                if (GetLastDirectory(file).Equals("EventStandards", StringComparison.CurrentCultureIgnoreCase) && file.EndsWith(".xml", StringComparison.CurrentCultureIgnoreCase) )
                {
                    standardFiles.Add(file);
                }
            }
            return standardFiles;
        }

        public static List<string> FindEventStandardTranslations(String[] directoryTree, string eventStandardFile)
        {
            List<string> translationFiles = new List<string>();
            foreach(string file in directoryTree)
            {
                if(GetLastDirectory(file).Equals("EventStandards", StringComparison.CurrentCultureIgnoreCase) && file.EndsWith(".resx", StringComparison.CurrentCultureIgnoreCase))
                {
                    string noExt = GetFileNameWithoutExtension( eventStandardFile );
                    string resxNoExt = GetFileNameWithoutExtension( file );
                    // The length check leaves out the standard's own neutral file. "Triage.resx"
                    // ("Triage") is skipped for "Triage.xml", and "Triage.de.resx" is taken.
                    if(resxNoExt.Length > noExt.Length && resxNoExt.StartsWith( noExt, StringComparison.CurrentCultureIgnoreCase ) )
                    {
                        translationFiles.Add( file );
                    }
                }
            }
            return translationFiles;
        }

        public static List<string> FindTranslationFiles( String[] directoryTree )
        {
            List<string> eventFiles = new List<string>();
            foreach (string file in directoryTree)
            {
                string filename = GetFileName(file); 
                if (filename.StartsWith("Scenario.",StringComparison.CurrentCultureIgnoreCase) && filename.EndsWith(".resx", StringComparison.CurrentCultureIgnoreCase))
                {
                    eventFiles.Add(file);
                }
            }
            return eventFiles;
        }

        private static string GetFileName(string file)
        {
            // Paths are split on backslashes only. A path using '/' is returned whole.
            string[] separated = file.Split(new char[]{'\\'});
            if(separated.Length - 1 >= 0)
                return separated.Last();
            else
                return null;
        }
        private static string GetFileNameWithoutExtension(string file)
        {
            string noPath = GetFileName(file);
            if (noPath == null)
                return null;
            // Only the last extension is removed: "Triage.de.resx" becomes "Triage.de". A name
            // with no dot gives null.
            int dot = noPath.LastIndexOf('.');
            if (dot < 0)
                return null;
            return noPath.Substring(0, dot);
        }

        private static string GetLastDirectory(string file)
        {
            string[] separated = file.Split(new char[] { '\\' });
            // Gives the directory that directly holds the file, or null when the path has no
            // backslash.
            if(separated.Length - 2 >= 0)
                return separated[separated.Length - 2];
            else
                return null;
        }
    }
}
