/*
 * Exercises the static Translator and SessionTranslationData against resx tables built in memory,
 * so each test fixes its own key/value pairs and checks the exact text that comes back. Resx and
 * Session are the shared builders: Session sets the wanted culture first, then adds the table
 * under session.LookupLanguage, which is the culture that lookups use. DictionaryResourceManager
 * serves application texts from a dictionary. The ManikinUsed and missing-translation-log tests
 * reset those static settings in finally blocks, and the assembly attribute turns off parallel
 * runs because that state is shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Xml.Linq;
using Xunit;

// Translator keeps static state (ManikinUsed, the missing-translation log, application resources).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnifiedTranslation.Tests
{
    public class TranslatorTests
    {
        // A resx holding the given name/value pairs.
        internal static Stream Resx(params string[] pairs)
        {
            // Only the root and data elements are written, with no resheader or schema.
            XElement root = new XElement("root");
            // Pairs are read two at a time, even index as name and odd index as value. For
            // example, ("Greeting", "Hallo") gives one data element named Greeting whose value is
            // Hallo. An odd-length array throws IndexOutOfRangeException on its last name.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                root.Add(new XElement("data", new XAttribute("name", pairs[i]), new XElement("value", pairs[i + 1])));
            }
            // The XML text is encoded as UTF-8 into a new MemoryStream positioned at zero, so a
            // reader starts at the root element.
            return new MemoryStream(Encoding.UTF8.GetBytes(root.ToString()));
        }

        // A session in the given language with a Scenario.<lang>.resx of the given pairs.
        internal static SessionTranslationData Session(string lang, params string[] pairs)
        {
            SessionTranslationData session = new SessionTranslationData();
            // This call must come first: it sets session.LookupLanguage, which the next line reads
            // to decide which culture the table belongs to.
            Translator.SetWantedCultureFromString(session, lang);
            Translator.AddSessionResource(session, session.LookupLanguage, Resx(pairs));
            return session;
        }

        private static Stream Text(string text)
        {
            // Wraps raw text, here event-standard XML, as UTF-8 bytes without making it a resx.
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Overrides only GetString(name, culture), so every text comes from the dictionary and the
        /// culture argument is ignored.
        /// </summary>
        private sealed class DictionaryResourceManager : ResourceManager
        {
            private readonly Dictionary<string, string> texts;
            public DictionaryResourceManager(Dictionary<string, string> texts) { this.texts = texts; }
            public override string GetString(string name, CultureInfo culture)
            {
                string text;
                // A missing name gives null, as ResourceManager.GetString does for an unknown key;
                // ApplicationAndPresentationResources_AreLookedUp then expects the key itself
                // back.
                return texts.TryGetValue(name, out text) ? text : null;
            }
        }

        [Fact]
        public void Translate_FindsBuiltInScenarioModelEnumAndPlainKeys()
        {
            // One German table holds a plain key, a Model_ key and a BasicRhythmEnum_ key, so each
            // assertion below takes a different lookup route.
            SessionTranslationData session = Session("de-DE",
                "Greeting", "Hallo", "Model_HR", "Herzfrequenz", "BasicRhythmEnum_Sinus", "Sinusrhythmus");

            // The one-argument overload needs no session, because the Timer event text comes from
            // a built-in table.
            Assert.Equal("Timer", Translator.Translate("Zalrevel.Event.Special.Timer"));
            Assert.Equal("Hallo", Translator.Translate("Greeting", false, null, session));
            // A leading ¤ becomes the Model_ prefix: ¤HR looks up Model_HR and gives Herzfrequenz,
            // while ¤BP has no entry and gives back the prefixed key Model_BP, not the input.
            Assert.Equal("Herzfrequenz", Translator.Translate("¤HR", false, null, session));
            Assert.Equal("Model_BP", Translator.Translate("¤BP", false, null, session));
            // A bare value such as Sinus is found through its BasicRhythmEnum_ key.
            Assert.Equal("Sinusrhythmus", Translator.Translate("Sinus", false, null, session));
            // The DONT_TRANSLATE: prefix is stripped and the rest is returned unchanged; unknown
            // keys come back as given.
            Assert.Equal("as is", Translator.Translate("DONT_TRANSLATE:as is", false, null, session));
            Assert.Equal("Found.Nowhere", Translator.Translate("Found.Nowhere", false, null, session));

            // TryTranslate reports a miss by returning false and leaves the ref argument as
            // passed, so a caller can preload a default.
            string text = "default";
            Assert.False(session.TryTranslate("Found.Nowhere", null, ref text));
            Assert.Equal("default", text);

            // A session with no wanted culture set still finds a table added from a file name that
            // has no culture suffix.
            SessionTranslationData neutral = new SessionTranslationData();
            neutral.AddTranslationResource(@"C:\S\Scenario.resx", Resx("Greeting", "Hi"));
            Assert.Equal("Hi", Translator.Translate("Greeting", false, null, neutral));
        }

        [Fact]
        public void SetWantedCulture_MapsShortNamesAndFallsBackToEnglish()
        {
            SessionTranslationData session = new SessionTranslationData();

            // The argument beginning with LANG= is picked out and the other entries are ignored.
            // The short name us becomes en-US in LookupLanguage, while the returned string is the
            // lower-case en-us.
            Assert.Equal("en-us", Translator.SetWantedCultureFromStartArgs(session, new[] { "other", "LANG=us" }));
            Assert.Equal("en-US", session.LookupLanguage.Name);
            // zh expands to zh-CN, an empty argument list gives en, and a CultureInfo is used as
            // given.
            Assert.Equal("zh-CN", Translator.SetWantedCultureFromString(session, "zh"));
            Assert.Equal("en", Translator.SetWantedCultureFromStartArgs(session, new string[0]));
            Assert.Equal("fr", Translator.SetWantedCulture(session, new CultureInfo("fr")));

            // Names that are not cultures, x from a string or !! after LANG=, fall back to en, and
            // LookupLanguage is set to en as well.
            Assert.Equal("en", Translator.SetWantedCultureFromString(session, "x"));
            Assert.Equal("en", session.LookupLanguage.Name);
            Assert.Equal("en", Translator.SetWantedCultureFromStartArgs(session, new[] { "lang=!!" }));
        }

        [Fact]
        public void TranslateEvent_UsesEventStandardAliases()
        {
            // Session("de") adds an empty German table, so the event texts below come only from
            // the standard and its translation.
            SessionTranslationData session = Session("de");
            // The standard maps each event id to an alias key. The file's base name, ACLS, is the
            // standard name passed to TranslateEvent below.
            Translator.AddEventStandard(session, @"C:\S\EventStandards\ACLS.xml", Text(
                "<Standard><Event><ZalrevelEventId>Zalrevel.Event.Airway.Intubated</ZalrevelEventId><Alias>Intubated</Alias></Event>" +
                "<Event><ZalrevelEventId>Zalrevel.Event.Airway.Suction</ZalrevelEventId><Alias>Suction</Alias><Definition>d</Definition></Event></Standard>"));
            session.AddEventStandardTranslationResource(@"C:\S\EventStandards\ACLS.de.resx", Resx("Intubated", "Intubiert"));

            // Intubated resolves through its alias to Intubiert. Suction has an alias but no
            // German text, so the alias itself is returned.
            Assert.Equal("Intubiert", Translator.TranslateEvent("Zalrevel.Event.Airway.Intubated", false, "ACLS", session));
            Assert.Equal("Suction", Translator.TranslateEvent("Zalrevel.Event.Airway.Suction", false, "ACLS", session));
        }

        [Fact]
        public void FindFiles_PicksStandardsTheirTranslationsAndScenarioFiles()
        {
            // Only standards inside an EventStandards folder count, so Other\ACLS.xml is skipped.
            // Only translations sharing the standard's base name belong to it, so PALS.de.resx is
            // left out for ACLS.xml. Scenario translations are resx files outside EventStandards,
            // which leaves Scenario.de.resx as the only match.
            string[] tree = {
                @"C:\S\EventStandards\ACLS.xml", @"C:\S\EventStandards\ACLS.de.resx", @"C:\S\EventStandards\PALS.de.resx",
                @"C:\S\Other\ACLS.xml", @"C:\S\Scenario.de.resx", @"C:\S\Scenario.xml" };

            Assert.Equal(new[] { @"C:\S\EventStandards\ACLS.xml" }, SessionTranslationData.FindEventStandardFiles(tree));
            Assert.Equal(new[] { @"C:\S\EventStandards\ACLS.de.resx" }, SessionTranslationData.FindEventStandardTranslations(tree, tree[0]));
            Assert.Equal(new[] { @"C:\S\Scenario.de.resx" }, SessionTranslationData.FindTranslationFiles(tree));
        }

        [Fact]
        public void TranslateEventValue_AddsUnitAndHandlesCustomEvents()
        {
            // The key Zalrevel.Event.Pulse_Weak shows that an event id and its value are joined by
            // an underscore into one lookup key.
            SessionTranslationData session = Session("en", "Zalrevel.Event.Pulse_Weak", "Weak pulse", "Bar", "Translated bar");
            // With a unit registered for an event, a value that has no table entry comes back as
            // value, a space, then the unit, so 5 becomes 5 mg.
            session.AddCustomEventValueUnit("Zalrevel.Event.Dose", "mg");

            Assert.Equal("Weak pulse", Translator.TranslateEventValue("Zalrevel.Event.Pulse", "Weak", false, session));
            Assert.Equal("5 mg", Translator.TranslateEventValue("Zalrevel.Event.Dose", "5", false, session));
            // For ids outside Zalrevel.Event the value is looked up as a plain key. When no text
            // is found, TranslateEvent returns the last dotted segment, Foo.
            Assert.Equal("Translated bar", Translator.TranslateEventValue("Custom.Event.Foo", "Bar", false, session));
            Assert.Equal("Foo", Translator.TranslateEvent("Custom.Event.Foo", false, null, session));
        }

        [Fact]
        public void TranslateResponse_StripsAndRecordsUnitAndAddsTrendText()
        {
            // The HR text ends in a bracketed unit, so the test can check that the unit is split
            // off.
            SessionTranslationData session = Session("en", "Zalrevel.Response.HR", "Heart rate [bpm]", "Zalrevel.Response.SpO2", "SpO2");

            // The bracketed unit is cut from the text and stored in ResponseValueUnits under the
            // response id: Heart rate [bpm] gives Heart rate and records bpm.
            Assert.Equal("Heart rate", Translator.TranslateResponse("Zalrevel.Response.HR", false, session));
            Assert.Equal("bpm", session.ResponseValueUnits["Zalrevel.Response.HR"]);
            // An id ending in TrendMin or TrendMax is translated without that ending, and the
            // built-in trend text is appended, so SpO2TrendMin gives SpO2 Trend min.
            Assert.Equal("SpO2 Trend min", Translator.TranslateResponse("Zalrevel.Response.SpO2TrendMin", false, session));
            Assert.Equal("SpO2 Trend max", Translator.TranslateResponse("Zalrevel.Response.SpO2TrendMax", false, session));
        }

        [Fact]
        public void TranslateResponseValue_FollowsTheResponseType()
        {
            // The table holds one key for each lookup form used below: id plus value, a bare
            // boolean, a bare preset name, Action_ plus a number, PulseEnum_ plus a value, a CTG
            // pattern name, and an id with _Mapping_ plus a value.
            SessionTranslationData session = Session("en",
                "Zalrevel.Response.Airway.FBAO_True", "Blocked", "False", "Off", "Normal", "Normal heart",
                "Action_50", "Half", "PulseEnum_Weak", "Weak", "Acceleration", "Accel", "Zalrevel.Response.X_Mapping_Low", "Low X");
            session.AddCustomResponseValueUnit("Zalrevel.Response.SpO2.Value_Percent", "%");

            // FBAO with True finds its id-specific key. Trismus has no such key, so False falls
            // back to the bare key False.
            Assert.Equal("Blocked", Translator.TranslateResponseValue("Zalrevel.Response.Airway.FBAO", "True", false, session));
            Assert.Equal("Off", Translator.TranslateResponseValue("Zalrevel.Response.Airway.Trismus", "False", false, session));
            Assert.Equal("Normal heart", Translator.TranslateResponseValue("Zalrevel.Response.Auscultation.Heart.PresetName", "Normal", false, session));
            // The registered unit is appended after a space when the boolean argument is false;
            // when it is true, the bare 95 comes back.
            Assert.Equal("95 %", Translator.TranslateResponseValue("Zalrevel.Response.SpO2.Value_Percent", "95", false, session));
            Assert.Equal("95", Translator.TranslateResponseValue("Zalrevel.Response.SpO2.Value_Percent", "95", true, session));
            // StomachDistention.Inflate values are read as Action_ keys (50 gives Action_50),
            // pulse values as PulseEnum_ keys, and the CTG pattern AccelerationServer drops its
            // Server ending to find Acceleration.
            Assert.Equal("Half", Translator.TranslateResponseValue("Zalrevel.Response.Airway.StomachDistention.Inflate", "50", false, session));
            Assert.Equal("Weak", Translator.TranslateResponseValue("Zalrevel.Response.Pulses.Neck", "Weak", false, session));
            Assert.Equal("Accel", Translator.TranslateResponseValue("Zalrevel.Response.CTG.FHR.Pattern", "AccelerationServer", false, session));
            Assert.Equal("Low X", Translator.TranslateResponseMappingEnum("Zalrevel.Response.X", "Low", false, session));
        }

        [Fact]
        public void TranslateDrug_NamesRoutesCategoriesAndStops()
        {
            SessionTranslationData session = Session("en", "DrugName_Adrenaline", "Epinephrine", "DrugCategory_Opioid", "Opioids");

            // Drug names are looked up under DrugName_, so Adrenaline gives Epinephrine through
            // TranslateDrug, TranslateDrugName and the Zalrevel.Drug. prefix alike.
            Assert.Equal("Epinephrine", Translator.TranslateDrug("Adrenaline", false, null, session));
            Assert.Equal("Epinephrine", Translator.TranslateDrugName("Adrenaline", false, null, session));
            Assert.Equal("Epinephrine", Translator.Translate("Zalrevel.Drug.Adrenaline", false, null, session));
            // Route code -1 gives the built-in Any route text without needing a session.
            Assert.Equal("Any route", Translator.TranslateDrugRoute("-1", false));
            Assert.Equal("Opioids", Translator.TranslateDrugCategory("Opioid", false, null, session));
            // The Zalrevel.Drug.Stop. prefix adds the stop-infusion text in brackets after the
            // translated name.
            Assert.Equal("Epinephrine (Stop infusion)", Translator.Translate("Zalrevel.Drug.Stop.Adrenaline", false, null, session));
        }

        [Fact]
        public void TranslateFormattedDrug_FillsTheFormatOfEachCase()
        {
            SessionTranslationData session = Session("en", "DrugName_Adrenaline", "Epinephrine");

            // When the first boolean is true, the name, dose and concentration are joined by
            // commas, followed by started or stopped depending on the second boolean. The integer
            // is a duration in seconds: 0 is left out, 30 shows as 30 s, and 90 as 1:30 min. When
            // the first boolean is false, only the name and route are given.
            Assert.Equal("Epinephrine, 1 mg, 1 mg/ml started",
                Translator.TranslateFormattedDrugWithValue("Adrenaline", "-1", "1 mg", "1 mg/ml", true, true, 0, false, null, session));
            Assert.Equal("Epinephrine, 1, 1 mg/ml stopped",
                Translator.TranslateFormattedDrugWithValue("Adrenaline", "-1", "1", "1 mg/ml", true, false, 0, false, null, session));
            Assert.Equal("Epinephrine, 1, 1 mg/ml, 30 s started",
                Translator.TranslateFormattedDrugWithValue("Adrenaline", "-1", "1", "1 mg/ml", true, true, 30, false, null, session));
            Assert.Equal("Epinephrine, 1, 1 mg/ml, 1:30 min started",
                Translator.TranslateFormattedDrugWithValue("Adrenaline", "-1", "1", "1 mg/ml", true, true, 90, false, null, session));
            Assert.Equal("Epinephrine Any route",
                Translator.TranslateFormattedDrugWithValue("Adrenaline", "-1", "1", "1 mg/ml", false, false, 0, false, null, session));
            // Route, amount, unit and period combine as Any route 500 mg/120 min; a fixed dose
            // gives route, amount and unit, as in Any route 1 mg/kg.
            Assert.Equal("Any route 500 mg/120 min", Translator.TranslateFormattedDrugRouteWithValue("-1", "500", "mg", "120 min", false, session));
            Assert.Equal("Any route 1 mg/kg", Translator.TranslateFormattedDrugRouteWithFixedDose("-1", "1", "mg/kg", false, session));
        }

        [Fact]
        public void ReverseLookup_LoadsTheResourceSetItReads()
        {
            // The manager is new, so none of its resource sets has been read yet; the reverse
            // lookup has to load a set itself to find the key whose text is Any route.
            ResourceManager unloaded = new ResourceManager("UnifiedTranslation.Resources.DrugResources", typeof(Translator).Assembly);

            Assert.Equal("AdminType_ANYROUTE", Translator.ReverseLookup(new List<ZalrevelResourceManager> { new ZalrevelResourceManager(unloaded) }, "Any route"));
            Assert.Equal("AdminType_ANYROUTE", Translator.ReverseLookupDrug("Any route"));
            // A text that matches no key gives null.
            Assert.Null(Translator.ReverseLookupDrug("No such drug"));
        }

        [Fact]
        public void Templates_SubstituteTranslatedArguments()
        {
            SessionTranslationData session = Session("en", "Feedback_1", "Patient has {finding}", "Tachy", "tachycardia");

            // Placeholders are filled from the dictionary and the empty item between two commas is
            // dropped, so {route} {volume}, , {bag} becomes IV 500 ml, RBC.
            Assert.Equal("IV 500 ml, RBC", Translator.FormatWithArgs("{route} {volume}, , {bag}",
                new Dictionary<string, string> { { "route", "IV" }, { "volume", "500 ml" }, { "bag", "RBC" } }));
            // Argument values are translated too: finding=Tachy is filled in as tachycardia.
            Assert.Equal("Patient has tachycardia",
                Translator.TranslateSessionWithArgs("Feedback_1", new Dictionary<string, string> { { "finding", "Tachy" } }, session));
            // A placeholder with no matching argument, {rate}, stays in the text unchanged.
            Assert.Equal("Rate {rate} is 80",
                Translator.TranslateInstructorFeedback("Rate {rate} is {value}", new Dictionary<string, string> { { "value", "80" } }, null));
        }

        [Fact]
        public void TranslateXml_TranslatesTextNodesOfAllOrTheNamedTags()
        {
            SessionTranslationData session = Session("en", "Greeting", "Hello", "Farewell", "Goodbye");
            // The prefixed AA:Info element keeps its namespace declaration in the output. The tag
            // list names it by its local name Info, so the second call translates only that
            // element's text.
            string xml = "<Root><Name>Greeting</Name><AA:Info xmlns:AA=\"urn:a\">Farewell</AA:Info></Root>";

            Assert.Equal("<Root><Name>Hello</Name><AA:Info xmlns:AA=\"urn:a\">Goodbye</AA:Info></Root>", Translator.TranslateXml(xml, null, session));
            Assert.Equal("<Root><Name>Greeting</Name><AA:Info xmlns:AA=\"urn:a\">Goodbye</AA:Info></Root>",
                Translator.TranslateXml(xml, null, session, new List<string> { "Info" }));

            // Text is looked up in unescaped form (Fish & Chips) and escaped again on output, as
            // &amp; and &gt; show; the unescaped > in the input also comes back escaped. Attribute
            // values such as Key="Greeting" are left as they are.
            session = Session("en", "Greeting", "Hello", "Fish & Chips", "Fisch & Pommes", "Less > more", "Weniger > mehr");
            Assert.Equal("<Root><Item Key=\"Greeting\">Hello</Item><Greeting>Hello</Greeting><Dish>Fisch &amp; Pommes</Dish><Note>Weniger &gt; mehr</Note></Root>",
                Translator.TranslateXml("<Root><Item Key=\"Greeting\">Greeting</Item><Greeting>Greeting</Greeting><Dish>Fish &amp; Chips</Dish><Note>Less > more</Note></Root>", null, session));
        }

        [Fact]
        public void TranslatePatient_ReadsPrefixedScenarioKeys()
        {
            // Group, name and short-description keys are looked up by name; Name_, Introduction_,
            // GenLearnObj_ and SpeLearnObj_ keys by id. The verbatim strings hold a literal
            // backslash followed by n or t.
            SessionTranslationData session = Session("en",
                "PatientGroup_Adult", "Adults", "PatientName_Stan", "Stan S.", "Name_12", "Stan", "PatientShortDescription_Fall", "Fell down",
                "Introduction_12", @"One\nTwo", "GenLearnObj_12", @"\tGeneral", "SpeLearnObj_12", "Specific");

            Assert.Equal("Adults", Translator.TranslatePatientGroup("Adult", session));
            Assert.Equal("Stan S.", Translator.TranslatePatientName("Stan", session));
            // Ids are accepted with or without a leading p, so p12 and 12 both read the _12 keys.
            Assert.Equal("Stan", Translator.TranslatePatientNameById("p12", session));
            Assert.Equal("Fell down", Translator.TranslatePatientShortDescription("Fall", session));
            // A literal \n in the stored text becomes Environment.NewLine, and \t becomes a tab.
            Assert.Equal("One" + Environment.NewLine + "Two", Translator.TranslatePatientIntroduction("p12", false, session));
            Assert.Equal("\tGeneral", Translator.TranslatePatientGeneralLearningObjectives("p12", false, session));
            Assert.Equal("Specific", Translator.TranslatePatientSpecificLearningObjectives("12", false, session));
            // A missing patient group gives null, not the key.
            Assert.Null(Translator.TranslatePatientGroup("Child", session));
        }

        [Fact]
        public void ApplicationAndPresentationResources_AreLookedUp()
        {
            // No test removes this table, so its App.Title text stays available to later tests in
            // the same process.
            Translator.AddApplicationResource(new DictionaryResourceManager(new Dictionary<string, string> { { "App.Title", "Simulator" } }));

            Assert.Equal("Simulator", Translator.TranslateApp("App.Title"));
            Assert.Equal("App.Missing", Translator.TranslateApp("App.Missing"));
            // With no session, a key that no presentation table holds comes back as given.
            Assert.Equal("Presentation.Key", Translator.TranslateSession("Presentation.Key", false, null, null));
        }

        [Fact]
        public void ManikinUsed_PrefersTheManikinsOwnText()
        {
            SessionTranslationData session = Session("en", "SimMan_Zalrevel.Response.Pulse", "SimMan pulse",
                "Zalrevel.Response.Pulse", "Pulse", "Zalrevel.Response.Breath", "Breath", "SimMan_Cough", "SimMan cough", "Cough", "Cough");
            Translator.ManikinUsed = "SimMan";
            try
            {
                // With a manikin set, the key prefixed by its name and an underscore is tried
                // first, and the plain key is used when that has no entry, as Breath shows.
                Assert.Equal("SimMan pulse", Translator.TranslateResponse("Zalrevel.Response.Pulse", false, session));
                Assert.Equal("Breath", Translator.TranslateResponse("Zalrevel.Response.Breath", false, session));
                Assert.Equal("SimMan cough", Translator.TranslateManikinDependent("Cough", false, null, session));
                Assert.Equal("Breath", Translator.TranslateManikinDependent("Zalrevel.Response.Breath", false, null, session));
            }
            finally
            {
                Translator.ManikinUsed = "";
            }
            // Once ManikinUsed is empty again, the prefixed text is no longer chosen.
            Assert.Equal("Cough", Translator.TranslateManikinDependent("Cough", false, null, session));
        }

        [Fact]
        public void MissingTranslations_AreLoggedWithoutNumbersOrSingleLetters()
        {
            Translator.EnableLogMissingTranslation = true;
            try
            {
                Translator.Translate("Missing.Key");
                // Keys that parse as numbers, such as 3.5, and single letters are not logged.
                Translator.Translate("3.5");
                Translator.Translate("q");

                Assert.Contains("Missing.Key", Translator.GetMissingTranslation());
                Assert.DoesNotContain("3.5", Translator.GetMissingTranslation());
                Assert.DoesNotContain("q", Translator.GetMissingTranslation());
            }
            finally
            {
                Translator.EnableLogMissingTranslation = false;
            }
            // With logging switched off, GetMissingTranslation returns nothing.
            Assert.Empty(Translator.GetMissingTranslation());
            // A key that was logged as missing still counts as absent, while a built-in event key
            // exists.
            Assert.False(Translator.TranslationExist("Missing.Key"));
            Assert.True(Translator.TranslationExist("Zalrevel.Event.Special.TimeInPhase"));
        }

        [Fact]
        public void ClearSessionData_DropsScenarioTexts()
        {
            SessionTranslationData session = Session("en", "Greeting", "Hello");
            // Clearing drops the scenario table added by Session, so the key comes back
            // untranslated.
            Translator.ClearSessionData(session);

            Assert.Equal("Greeting", Translator.Translate("Greeting", false, null, session));
        }

        [Fact]
        public void PseudoLanguageZu_MarksFoundTexts()
        {
            SessionTranslationData session = Session("zu", "Greeting", "Sawubona");

            // The culture zu marks every text that is found, whether from the scenario or a
            // built-in table, with a leading !, and returns missing keys unmarked.
            Assert.Equal("!Sawubona", Translator.Translate("Greeting", false, null, session));
            Assert.Equal("!Timer", Translator.Translate("Zalrevel.Event.Special.Timer", false, null, session));
            Assert.Equal("Not.Found", Translator.Translate("Not.Found", false, null, session));
        }

        [Fact]
        public void DebugResources_ListTheTableKeys()
        {
            // OrderBy makes the comparison independent of the order in which the table lists its
            // keys.
            Assert.Equal(new[] { "ZalrevelResponse_TrendMax", "ZalrevelResponse_TrendMin" }, Translator.Debug_GetResponseResources().OrderBy(k => k));
            Assert.Empty(Translator.Debug_GetEventResources());
        }
    }
}
