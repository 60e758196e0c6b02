/*
 * Keeps two in-memory lookups, translated event texts per language and event aliases per event id,
 * and answers queries from them. AddTranslationResource reads a resx-style XML stream, pairs each
 * data element's name attribute with the text of its value child, and replaces whatever table that
 * language had before. LoadAliasesFromStream empties the aliases first, then reads Event records,
 * keeping each record's ZalrevelEventId and Alias text. Translate and GetEventAlias return null
 * when nothing matches, and Clear empties both lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Globalization;

namespace UnifiedTranslation
{
    /// <summary>
    /// This class provides access to translations performed according to an event standard.
    /// </summary>
	public class EventStandardTranslations
	{
		public EventStandardTranslations()
		{
		}

        /// <summary>
        /// The outer key is a two-letter ISO language name; the inner dictionary maps a data
        /// element's name to its translated text.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> translationResources = new Dictionary<string, Dictionary<string, string>>();


        /// <summary>
        /// Get the event alias
        /// </summary>
        public string GetEventAlias(string eventId)
        {
            // A missing id gives null rather than an exception, but a null eventId makes the
            // dictionary lookup throw.
            if (aliases.ContainsKey(eventId))
            {
                return aliases[eventId];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Translate the eventId in the given language. 
        /// </summary>
        public string Translate(string eventId, CultureInfo language)
        {
            // Tables are keyed only by TwoLetterISOLanguageName, so en-US and en-GB both read the
            // "en" table.
            if(translationResources.ContainsKey(language.TwoLetterISOLanguageName))
            {
                Dictionary<string, string> translations = translationResources[language.TwoLetterISOLanguageName];
                string translated = null;
                // TryGetValue leaves translated null when the id is absent, so an unknown id and
                // an unknown language both give null.
                translations.TryGetValue(eventId, out translated);
                return translated;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Removes all translations that has been loaded previously
        /// </summary>
        public void Clear()
        {
            translationResources.Clear();
            aliases.Clear();
        }

        /// <summary>
        /// Add a translations file containing translations of all supported events according to the given standard
        /// </summary>
        public void AddTranslationResource(CultureInfo language, Stream resxFileStream)
        {
            // The table is built in full before it is stored, so if the XML fails to parse, the
            // table already stored for this language stays in place.
            Dictionary<string, string> translations = new Dictionary<string, string>();

            string currentName = null;
            bool hasReadValueTag = false;
            string currentValue = null;
            using (XmlReader reader = XmlReader.Create(resxFileStream))
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:                            
                            // Element names are matched case-insensitively here, unlike in the
                            // alias parser.
                            if(reader.Name.Equals("data", StringComparison.OrdinalIgnoreCase))
                            {
                                //new translation
                                currentName = reader.GetAttribute("name");
                                currentValue = null;
                                hasReadValueTag = false;
                            }
                            else if (reader.Name.Equals("value", StringComparison.OrdinalIgnoreCase) && currentName != null && !hasReadValueTag)
                            {
                                // The flag is set only inside a named data element, and only once.
                                // Any other element, such as a comment, clears it, so its text is
                                // not taken as a translation.
                                hasReadValueTag = true;
                            }                                                        
                            else
                            {
                                //the text of a comment is no translation
                                hasReadValueTag = false;
                            }
                            break;                        
                        
                        case XmlNodeType.Text:
                            if(currentName != null)
                            {
                                if (hasReadValueTag)
                                {
                                    // For example, <data name="E1"><value>Alarm</value></data>
                                    // stores translations["E1"] = "Alarm". Resetting the state
                                    // afterwards means only the first text node counts, and a
                                    // later data element with the same name overwrites the earlier
                                    // one.
                                    currentValue = reader.Value;
                                    translations[currentName] = currentValue;

                                    currentName = null;
                                    currentValue = null;
                                    hasReadValueTag = false;
                                    
                                }
                            }                            
                            break;

                    }
                }
            }

            //overwrite existing            
            translationResources[language.TwoLetterISOLanguageName] = translations;
        }




        /// <summary>
        /// Maps an event id to its alias text; filled by LoadAliasesFromStream and read by
        /// GetEventAlias.
        /// </summary>
        Dictionary<string, string> aliases = new Dictionary<string, string>();


        /// <summary>
        /// Loads aliases from the given file stream. All previously loaded
        /// aliases are removed first.
        /// </summary>
        public void LoadAliasesFromStream(Stream stream)
        {            
            // The aliases are emptied up front, so a parse error partway through leaves only the
            // records stored before the error.
            aliases.Clear();

            string currentField = "";
            string currentEventId = null;
            string aliasInCurrentLanguage = null;
            string currentDefinition = null;
            using (XmlReader reader = XmlReader.Create(stream))
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (reader.Name.Equals("Event"))
                            {
                                // The previous record is written out only when the next Event
                                // element opens, because it has no other end marker.
                                if (currentEventId != null)
                                {
                                    StoreAlias(currentEventId, aliasInCurrentLanguage, currentDefinition);
                                }

                                currentEventId = null;
                                aliasInCurrentLanguage = null;
                                currentDefinition = null;
                            }

                            // Every element name is recorded, so each text node is attributed to
                            // the element that was opened most recently.
                            currentField = reader.Name;

                            break;                        
                        
                        case XmlNodeType.Text:
                            // For example, <ZalrevelEventId>42</ZalrevelEventId><Alias>Door
                            // open</Alias> sets currentEventId "42" and the alias "Door open".
                            if(currentField.Equals("ZalrevelEventId"))
                            {
                                currentEventId = reader.Value;
                            }
                            if (currentField.Equals("Alias"))
                            {
                                aliasInCurrentLanguage = reader.Value;
                            }
                            if(currentField.Equals("Definition"))
                            {
                                currentDefinition = reader.Value;
                            }
                            break;

                    }

                    
                }
                // The last record has no Event element after it, so it is written out here.
                if (currentEventId != null)
                {
                    StoreAlias(currentEventId, aliasInCurrentLanguage, currentDefinition);
                }

                

            }
            
        }

        private void StoreAlias(string eventId, string alias, string definition)
        {
            // The indexer overwrites, so a repeated event id keeps its last alias; the alias is
            // null if the record had no Alias element.
            aliases[eventId] = alias;
        }

    }
}
