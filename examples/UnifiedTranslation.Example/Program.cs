/*
 * Loads every argument ending in .resx into the session's resources under its lookup language,
 * skips arguments starting with lang=, and treats all other arguments as keys. It prints the
 * translations only after every file is loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnifiedTranslation.Example
{
    /// <summary>
    /// Prints each key with its translation, read from a scenario's resx file:
    /// lang=de Scenario.de.resx key1 key2 ...
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            SessionTranslationData session = SessionTranslationData.Get();
            // Called before the loop, so whatever it changes in the session is in place before
            // session.LookupLanguage is read for each resx file.
            Translator.SetWantedCultureFromStartArgs(session, args);

            List<string> keys = new List<string>();
            foreach (string arg in args)
            {
                if (arg.EndsWith(".resx", StringComparison.OrdinalIgnoreCase))
                {
                    using (Stream resx = File.OpenRead(arg))
                    {
                        Translator.AddSessionResource(session, session.LookupLanguage, resx);
                    }
                }
                else if (!arg.ToLower().StartsWith("lang="))
                {
                    keys.Add(arg);
                }
            }

            foreach (string key in keys)
            {
                Console.WriteLine(key + " = " + Translator.Translate(key, false, null, session));
            }
        }
    }
}
