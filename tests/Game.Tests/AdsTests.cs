using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : PlayerTest
{
    [Fact]
    public void ShopAdEndsInGuanggaoEndWhichGivesHundredGold()
    {
        Engine.build(() =>
        {
            var kept = new GameObject("GameData");
            kept.AddComponent<GameData>();
            kept.AddComponent<MyTips>();
            var shop = new GameObject("Shop").AddComponent<Shop>();
            shop.parent = shop.transform;
            shop.rexiao = new GameObject[0];
            shop.guanggao = new GameObject("guanggao");
            new GameObject("Gold").AddComponent<Gold>().text = new GameObject("text").AddComponent<Text>();
        });
        Assert.NotNull(UnityAdscontrol.ads);
        GameData.gold = 20;

        GameData.Instance.openGuanggao(3);
        run(0.5f);
        Assert.Equal(20, GameData.gold);
        run(1);
        Assert.Equal(120, GameData.gold);
    }
}
