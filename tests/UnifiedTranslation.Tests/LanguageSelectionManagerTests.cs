/*
 * Checks how LanguageSelectionManager turns comma-separated culture lists into LanguageItem
 * objects, picks one item from such a list, and sorts items. The tests call only static helpers
 * and the LanguageSelectionEntry constructor, so they share no state.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using LanguageItem = UnifiedTranslation.LanguageSelectionManager.LanguageItem;

namespace UnifiedTranslation.Tests
{
    public class LanguageSelectionManagerTests
    {
        [Fact]
        public void Entry_ParsesSupportedDefaultAndSelectedLanguages()
        {
            // Arguments are application name, supported list, default and an empty selection; the
            // supported list keeps its input order.
            LanguageSelectionManager.LanguageSelectionEntry entry =
                new LanguageSelectionManager.LanguageSelectionEntry("Instructor Application", "nb-NO,en-US,de-DE", "en-US", "");

            Assert.Equal("LLEAP", entry.ApplicationName);
            Assert.Equal(new[] { "nb-NO", "en-US", "de-DE" }, entry.SupportedLanguages.Select(l => l.Culture.Name));
            Assert.Equal("en-US", entry.DefaultLanguage.Culture.Name);
            // An empty selection resolves to the default item itself, not to an equal copy.
            Assert.Same(entry.DefaultLanguage, entry.SelectedLanguage);
            // The first name is expected to be rewritten; other names pass through.
            Assert.Equal("Other", new LanguageSelectionManager.LanguageSelectionEntry("Other", "en-US", "", "").ApplicationName);
        }

        [Fact]
        public void GetLanguage_FallsBackToTheDefaultWhenEmptyOrUnsupported()
        {
            List<LanguageItem> supported = LanguageSelectionManager.GetSupportedLanguages("en-US,de-DE");

            // Matching ignores case. An empty name gives the NoLanguageSelected item, and an
            // unsupported one gives the fallback passed as the third argument.
            Assert.Same(supported[1], LanguageSelectionManager.GetLanguage("de-de", supported));
            Assert.Same(LanguageItem.NoLanguageSelected, LanguageSelectionManager.GetLanguage("", supported));
            Assert.Same(supported[0], LanguageSelectionManager.GetLanguage("fr-FR", supported, supported[0]));
        }

        [Fact]
        public void LanguageItems_SortByCultureName()
        {
            List<LanguageItem> supported = LanguageSelectionManager.GetSupportedLanguages("nb-NO,en-US,de-DE");
            // Sort orders items by culture name, so nb-NO moves last.
            supported.Sort();

            Assert.Equal(new[] { "de-DE", "en-US", "nb-NO" }, supported.Select(l => l.Culture.Name));
        }
    }
}
