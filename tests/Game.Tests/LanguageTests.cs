using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LanguageTests : EngineTest
{
    static LanguageManager StartIn(string culture)
    {
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        typeof(LanguageManager).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return LanguageManager.Instance;
    }

    [Fact]
    public void StartLanguageAndUsCheckComeFromTheLocale()
    {
        CultureInfo before = CultureInfo.CurrentCulture;
        try
        {
            LanguageManager jp = StartIn("ja-JP");
            Assert.Equal(SystemLanguage.Japanese, jp.inLanguage);
            Assert.False(jp.CheckUSAEnglish());
            LanguageManager us = StartIn("en-US");
            Assert.Equal(SystemLanguage.English, us.inLanguage);
            Assert.True(us.CheckUSAEnglish());
            LanguageManager gb = StartIn("en-GB");
            Assert.True(gb.NotJapaneseLanguage());
            Assert.False(gb.CheckUSAEnglish());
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
            lm.ChangeEnglish();
            Assert.True(lm.IsNotUSA);
            Assert.False(lm.CheckUSAEnglish());
            lm.ChangeEnglish();
            Assert.True(lm.CheckUSAEnglish());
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
