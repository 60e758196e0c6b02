using System.Globalization;
using System.Resources;

namespace UnifiedTranslation
{
    /// <summary>
    /// Wraps one of the built-in resource tables for the Translator.
    /// </summary>
    public class ZalrevelResourceManager
    {
        public ZalrevelResourceManager(ResourceManager manager)
        {
            Manager = manager;
        }

        public ResourceManager Manager { get; private set; }

        /// <summary>
        /// Returns the text of the key in the culture, or null when the key is missing.
        /// </summary>
        public string GetString(string key, CultureInfo culture)
        {
            return Manager.GetString(key, culture);
        }
    }
}
