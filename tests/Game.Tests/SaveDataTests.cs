/*
 * Checks that SaveData.read, run on an empty save, resets GameData to the declared defaults, and
 * that the second counters follow the engine clock and stop when timeScale is 0.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests : PlayerTest
{
    [Fact]
    public void ReadWithoutASaveGivesTheDeclaredDefaults()
    {
        GameData.pifu[2] = 1;
        GameData.gold = 50;
        SaveData.read();
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0 }, GameData.pifu);
        Assert.Equal(0, GameData.gold);
        Assert.Equal("01/01/2016", GameData.severTime);
    }

    [Fact]
    public void MiaoCountsSecondsOnTheEngineClock()
    {
        SaveData.read();
        SaveData.miao = 10;
        SaveData.kanguanggaoMiao = 0;
        // Running 3.01 s rather than 3 s makes the float steps cover three whole seconds.
        run(3.01f);
        Assert.Equal(13, SaveData.miao);
        Assert.Equal(3, SaveData.kanguanggaoMiao);
        Time.timeScale = 0;
        run(2);
        Assert.Equal(13, SaveData.miao);
    }
}
