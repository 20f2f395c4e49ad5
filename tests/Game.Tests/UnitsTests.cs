/*
 * Checks that table lookups convert weights and lengths to US units only under US English, and
 * that a value with no table row gives -1 and logs an error. The fixture saves the language and
 * the US flag when it is built and restores them in Dispose, so the settings it changes do not
 * carry over.
 */
using UnityEngine;
using Xunit;

public class UnitsTests : EngineTest
{
    readonly SystemLanguage mLanguage = LanguageManager.Instance.inLanguage;
    readonly bool mNotUSA = LanguageManager.Instance.IsNotUSA;

    static void UseUSEnglish(bool us)
    {
        LanguageManager.Instance.SetLanguage(SystemLanguage.English);
        // ChangeEnglish is called only when the US flag differs from the one wanted, since the
        // code treats it as a toggle.
        if (LanguageManager.Instance.CheckUSAEnglish() != us) LanguageManager.Instance.ChangeEnglish();
    }

    public override void Dispose()
    {
        LanguageManager.Instance.SetLanguage(mLanguage);
        if (LanguageManager.Instance.IsNotUSA != mNotUSA) LanguageManager.Instance.ChangeEnglish();
        base.Dispose();
    }

    [Fact]
    public void OnlyUsEnglishConvertsAndAMissingRowGivesMinusOne()
    {
        LocalizeInfoData data = Resources.Load<LocalizeInfoData>("Data/LocalizeInfo");
        TackleStatus rod = Resources.Load<PlayerInfoData>("Data/PlayerInfo").TackleStatus[0];
        // English outside the US keeps the metric values, even for values with no row.
        UseUSEnglish(false);
        Assert.Equal(7f, data.GetLbsToGlamb(7));
        Assert.Equal(45f, data.GetFtToLength(45, true));
        Assert.Equal(40f, rod.CastLength);
        Assert.Empty(Logs);

        UseUSEnglish(true);
        // Under US English, 100 reads 220.5 from the table, and the rod's cast length of 40 reads
        // as 131.
        Assert.Equal(220.5f, data.GetLbsToGlamb(100));
        Assert.Equal(79f, data.GetFtToLength(200));
        Assert.Equal(131f, rod.CastLength);
        Assert.Equal(492f, rod.LineLength);
        // 7 and 45 have no rows, so each lookup gives -1 and adds one error log, in the order
        // asserted below.
        Assert.Equal(-1f, data.GetLbsToGlamb(7));
        Assert.Equal(-1f, data.GetFtToLength(45, true));
        Assert.Equal(new[] { "Error: 重量が存在しません:7kg", "Error: 長さが存在しません:45cm" }, Logs);
    }
}
