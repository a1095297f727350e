/*
 * Takes a new player through the shop: prices are read from the buttons' labels, a gold pack and
 * the XP boost tapped while Store.Pays is false grant nothing, and tapped again with Pays true
 * they are granted and written to the local save and to GSBackend.Record. A reopened menu must
 * still show the boost bought, and one NoAds tap must ask the store exactly once.
 */
using GameSparks.Core;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    [Fact]
    public void PricesFromTheStoreAndPurchasesGrantedOnlyWhenPaid()
    {
        World.OpenMenu();
        Assert.True(World.Active("TopBar/Shop"));
        Engine.Click("TopBar/Shop");
        Assert.Equal("$4.99", World.Get<Text>("FeaturedBuy/Price/Label").text);
        Engine.Click("ShopGold");
        Assert.Equal("$2.99", World.Get<Text>("G2/Price/Label").text);

        Assert.True(Engine.Click("G2"));
        Engine.Click("Back");
        Engine.Click("ShopItems");
        Assert.True(Engine.Click("XPBoostBuy"));
        Engine.Frame();
        // Nothing was paid, so gold stays at the starting 50 and the boost at 0.
        Assert.Equal(50, H.D.gold);
        Assert.Equal(0, H.XPBoost);
        Assert.True(World.Active("XPBoostBuy") && !World.Active("XPBoostBought"));

        Store.Pays = true;
        Engine.Click("XPBoostBuy");
        Engine.Click("Back");
        Engine.Click("ShopGold");
        Assert.True(Engine.Click("G2"));
        Engine.Frame();
        // Paid this time, gold rises from 50 to 225, and the server record holds the same count as
        // a long.
        Assert.Equal(225, H.D.gold);
        Assert.Equal(225L, GSBackend.Record["pGold"]);
        Assert.Equal(1, H.XPBoost);
        Assert.Equal(1, ES2.Load<int>("pXPBoost"));
        Assert.Equal(1L, GSBackend.Record["pXPBoost"]);

        // Back in the menu later: the boost still shows bought, and one tap buys once.
        World.ReopenMenu();
        Engine.Click("TopBar/Shop");
        Engine.Click("ShopItems");
        Assert.True(!World.Active("XPBoostBuy") && World.Active("XPBoostBought"));
        Store.Asked.Clear();
        Engine.Click("NoAdsBuy");
        Engine.Frame();
        Assert.Single(Store.Asked);
        Assert.True(H.NoAds);
        Assert.True(World.Active("NoAdsBought"));
    }
}
