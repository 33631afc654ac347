/*
 * Tests the drug lookup on a fresh SQLite file per test, seeded with five DRUG rows, asserting on
 * the MasterDrug that FindDrug returns or on null.
 */
using System.IO;
using Agent.DL;
using Agent.Models;
using Microsoft.Data.Sqlite;
using Xunit;

public class PractiDrugStoreTests
{
    /// <summary>
    /// Row 2 has a null name and strength, row 4 a one-character barcode, and row 5 a null DRUGID;
    /// the tests below lean on these rows.
    /// </summary>
    const string Drugs = @"CREATE TABLE DRUG(DRUGID INT, CODE, DNAME, STRENGTH, AUSTR, APNCODE);
INSERT INTO DRUG VALUES (1,'P1','Panadol','500mg','12345','9300001'), (2,'P2',NULL,NULL,'67890','9300002'),
(3,'P3','X','1','7','9300003'), (4,'P4','Y','1','555','9'), (NULL,'P5','Z','1','111','93');";

    static PractiDrugStore Store(string sql = Drugs)
    {
        string path = Path.GetTempFileName();
        using (SqliteConnection c = new SqliteConnection("Data Source=" + path))
        {
            c.Open();
            new SqliteCommand(sql, c).ExecuteNonQuery();
        }
        return new PractiDrugStore("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path, "");
    }

    static MasterDrug Find(string austr, string barcode = null, string sql = Drugs)
    {
        return Store(sql).FindDrug(new Script { AUSTR = austr, Barcode = barcode });
    }

    [Fact]
    public void FindsDrugByAustr()
    {
        // The padded AUSTR is expected to match '12345', so the lookup must trim it.
        MasterDrug md = Find(" 12345 ");
        Assert.Equal((1, "P1", "Panadol", "500mg", "12345", "9300001"),
            (md.ID, md.DrugCode, md.DrugName, md.Strength, md.AUSTR, md.Barcode));
    }

    [Fact]
    public void CreateAndTruncateLeaveDrugTable()
    {
        PractiDrugStore store = Store();
        Assert.NotNull(store.CreateTable());
        Assert.NotNull(store.TruncateTable());
        Assert.Equal(1, store.FindDrug(new Script { AUSTR = "12345" }).ID);
    }

    [Fact]
    public void FindsByBarcodeLeavingNullColumnsNull()
    {
        // AUSTR 999 matches no row, so row 2 is expected to come from the barcode.
        MasterDrug md = Find("999", "9300002");
        Assert.Equal(2, md.ID);
        Assert.Null(md.DrugName);
        Assert.Null(md.Strength);
    }

    [Theory]
    [InlineData(null, null)]
    [InlineData(null, "9300001")]
    [InlineData(" 12 ", "9300001")]
    [InlineData("555", null)]
    [InlineData("abc", "9300003")]
    public void NoAustrOrShortCodeGivesNull(string austr, string barcode)
    {
        Assert.Null(Find(austr, barcode));
    }

    [Fact]
    public void FailingQueryGivesNull()
    {
        // A missing DRUG table is expected to give null rather than an exception.
        Assert.Null(Find("12345", null, "CREATE TABLE OTHER(ID)"));
        PractiDrugStore store = Store();
        // Row 5's null DRUGID is also expected to give null, and the same store must still find
        // row 1 next.
        Assert.Null(store.FindDrug(new Script { AUSTR = "111" }));
        Assert.NotNull(store.FindDrug(new Script { AUSTR = "12345" }));
    }
}
