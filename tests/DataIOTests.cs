/*
 * Checks that DataIO holds added values until DataSave writes them, and that reads see only what
 * was written. The base class clears PlayerPrefs and DataIO first, so no test sees another's
 * values.
 */
using Xunit;

public class DataIOTests : SceneTest
{
    [Fact]
    public void OnlySavedValuesAreRead()
    {
        DataIO.AddInt("goals", 3);
        // Not saved yet, so the read falls back to 0.
        Assert.Equal(0, DataIO.ReadDataInt("goals"));
        DataIO.DataSave();
        Assert.Equal(3, DataIO.ReadDataInt("goals"));
    }

    [Fact]
    public void AddingAgainOverwrites()
    {
        DataIO.AddStr("rate", "later");
        DataIO.AddStr("rate", "never");
        DataIO.DataSave();
        Assert.Equal("never", DataIO.ReadDataStr("rate"));
    }

    [Fact]
    public void EmptyKeysAndNullStringsAreSkipped()
    {
        // An empty or null key and a null string are dropped, so nothing is saved and the string
        // reads as empty.
        DataIO.AddInt(string.Empty, 1);
        DataIO.AddInt(null, 1);
        DataIO.AddStr("rate", null);
        DataIO.DataSave();
        Assert.Equal(0, DataIO.ReadDataInt(string.Empty));
        Assert.Equal(string.Empty, DataIO.ReadDataStr("rate"));
    }

    [Fact]
    public void DeletedEntriesAreNotSaved()
    {
        DataIO.AddInt("goals", 3);
        DataIO.AddStr("rate", "yes");
        // DataDel is given the type, so each pending entry is removed from its own table before
        // the save.
        DataIO.DataDel("goals", DataType.Int);
        DataIO.DataDel("rate", DataType.Str);
        DataIO.DataSave();
        Assert.Equal(0, DataIO.ReadDataInt("goals"));
        Assert.Equal(string.Empty, DataIO.ReadDataStr("rate"));
    }
}
