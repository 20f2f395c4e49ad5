/*
 * Sets CurrentCulture and then clears LanguageManager's private static mInstance by reflection, so
 * that the next Instance read builds a new manager from that culture. Each test saves the culture
 * first and restores it in finally by starting a manager again, so later tests see the previous
 * language. The second test drives one manager through ChangeEnglish and ChangeLanguage and checks
 * how the US flag follows.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LanguageTests : EngineTest
{
    static LanguageManager StartIn(string culture)
    {
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        // The culture has to be set before this reset, or Instance would be rebuilt from the old
        // locale.
        typeof(LanguageManager).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return LanguageManager.Instance;
    }

    [Fact]
    public void StartLanguageAndUsCheckComeFromTheLocale()
    {
        CultureInfo before = CultureInfo.CurrentCulture;
        try
        {
            Assert.Equal(SystemLanguage.Japanese, StartIn("ja-JP").inLanguage);
            // Any other system language starts in English; the device's plugin tells a US player.
            LanguageManager fr = StartIn("fr-FR");
            Assert.Equal(SystemLanguage.English, fr.inLanguage);
            Assert.False(fr.CheckUSAEnglish());
            Assert.True(StartIn("en-US").CheckUSAEnglish());
        }
        finally { StartIn(before.Name); }
    }

    [Fact]
    public void ChangeLanguageTogglesAndChangeEnglishFlipsTheUsFlag()
    {
        CultureInfo before = CultureInfo.CurrentCulture;
        try
        {
            LanguageManager lm = StartIn("en-US");
            // ChangeEnglish toggles IsNotUSA: once turns the US check off, twice turns it back on.
            lm.ChangeEnglish();
            Assert.True(lm.IsNotUSA);
            Assert.False(lm.CheckUSAEnglish());
            lm.ChangeEnglish();
            Assert.True(lm.CheckUSAEnglish());
            // In Japanese the US check reads false. Switching back to English reports US again,
            // because IsNotUSA was left false.
            lm.ChangeLanguage();
            Assert.True(lm.ActiveJapaneseLanguage());
            Assert.False(lm.CheckUSAEnglish());
            lm.ChangeLanguage();
            Assert.Equal(SystemLanguage.English, lm.inLanguage);
            Assert.True(lm.CheckUSAEnglish());
        }
        finally { StartIn(before.Name); }
    }
}
