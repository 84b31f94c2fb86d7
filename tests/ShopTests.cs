/*
 * Opens the diamond shop, the coin exchange, the rate dialog and the free-diamonds panel by
 * sending Show messages, then taps their buttons and checks labels, balances, saved values and the
 * resulting state. Purchases are answered on a later frame and pay only after PayNextPurchase, so
 * each paid tap is preceded by that call.
 */
using OnePF;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
    /// <summary>
    /// Waits 7 seconds so each test starts with the scene past its opening.
    /// </summary>
    public ShopTests() { Run("wait 7"); }

    static string Label(string item, int line) { return GameObject.Find(item).transform.GetChild(line).GetComponent<tk2dTextMesh>().text; }

    [Fact]
    public void DiamondShopSellsOnlyWhatBillingAnswersPaid()
    {
        Run("send IAP ShowIAP");
        Assert.Equal(MainGame._STATE_IAP_CASH, State);
        Assert.Equal(new[] { "0,9$", "30 Diamond", "1,500 Diamond" }, new[] { Label("IAP_CASH0", 0), Label("IAP_CASH0", 1), Label("IAP_CASH3", 1) });
        // Without PayNextPurchase the purchase fails and no diamonds are added.
        Assert.Contains("purchaseFailedEvent", Run("tap IAP_CASH0", "wait 1"));
        Assert.Equal(0, Game._Diamond.Get());

        OpenIAB.PayNextPurchase();
        string printed = Run("tap IAP_CASH1", "wait 1");
        // IAP_CASH1 pays 150 diamonds, which are saved and shown on TextDiamond, and the purchase
        // is then consumed.
        Assert.Contains("Thank you for your buy Item!. Get 150 Diamond", printed);
        Assert.Contains("consumePurchaseSucceededEvent", printed);
        Assert.Equal(150, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal("150", Text("TextDiamond"));

        OpenIAB.PayNextPurchase();
        OpenIAB.purchaseProduct("sku_other", "");
        // A paid purchase of an unrecognised SKU is reported and changes nothing.
        Assert.Contains("Unknown SKU: sku_other", Run("wait 0.1"));
        Assert.Equal(150, Game._Diamond.Get());
    }

    [Fact]
    public void ExchangeShopTradesDiamondsOrSendsToTheDiamondShop()
    {
        Game._Diamond.Set(20);
        Run("send IAP_COIN1 ShowIAP");
        Assert.Equal(new[] { "10", "1,000 Coin", "1,000 E" }, new[] { Label("IAP_COIN0", 0), Label("IAP_COIN0", 1), Label("IAP_COIN2", 1) });
        Run("tap IAP_COIN0", "tap IAP_COIN2");
        // The two taps spend all 20 diamonds and give 1,000 coin and 1,000 E, and the E is saved.
        Assert.Equal(new[] { 0, 1000, 1000 }, new[] { Game._Diamond.Get(), Game._Coin.Get(), Game._E.Get() });
        Assert.Equal(1000, PlayerPrefs.GetInt("E"));

        // With no diamonds left, the exchange shows a message, closes and opens the diamond shop;
        // the message stays up for about 3 seconds.
        Assert.Contains("You don't have enough Diamond!", Run("tap IAP_COIN0"));
        Assert.Equal(1000, Game._Coin.Get());
        Assert.False(IAP_COIN1.instance.gameObject.activeSelf);
        Assert.Equal(MainGame._STATE_IAP_CASH, State);
        Run("wait 2.9");
        Assert.True(GameObject.Find("TextDialog"));
        Run("wait 0.2");
        Assert.False(GameObject.Find("TextDialog"));
    }

    [Theory]
    [InlineData("IAP")]
    [InlineData("IAP_COIN1")]
    public void ShopsCloseToGameplayAndOpenFreeDiamonds(string shop)
    {
        // From either shop, FreeDia opens the free-diamonds panel and hides the shop; IconCloseIAP
        // returns to gameplay both from that panel and from the shop.
        Run("send " + shop + " ShowIAP", "tap FreeDia");
        Assert.Equal(MainGame._STATE_MYADS, State);
        Assert.False(GameObject.Find(shop));
        Run("tap IconCloseIAP", "send " + shop + " ShowIAP", "tap IconCloseIAP");
        Assert.Equal(MainGame._STATE_GAMEPLAY, State);
        Assert.False(GameObject.Find(shop));
    }

    [Theory]
    [InlineData("Rate", "open https://play.google.com/store/apps/details?id=com.example.empiredefense")]
    [InlineData("Contact", "open mailto:feedback@studio.example?subject=FEEDBACK%2FSUGGESTION&body=Please%20Enter%20your%20message%20here%0A")]
    [InlineData("NoRate", "")]
    public void RateButtonsReturnToLevelSelection(string button, string opened)
    {
        Run("send RateDialog Show");
        Assert.Equal(MainGame._STATE_RATING, State);
        string printed = Run("tap " + button);
        Assert.Contains(opened, printed);
        // Counts the opens printed: one each for Rate and Contact, none for NoRate; every button
        // returns to level selection.
        Assert.Equal(opened == "" ? 0 : 1, printed.Split("open ").Length - 1);
        Assert.Equal(MainGame._STATE_SELECTLEVEL, State);
        Assert.False(GameObject.Find("RateDialog"));
    }

    [Fact]
    public void FreeDiamondsShareOnceThenOnlyTheVideo()
    {
        Run("send MyAds Show");
        Assert.True(GameObject.Find("FBShare"));
        // The first share pays 15 diamonds, after which the share button is hidden and the video
        // button centred; the video then adds 15 more for a saved total of 30.
        Assert.Contains("Got free :15", Run("tap FBShare", "wait 0.1"));
        Assert.Equal(15, Game._Diamond.Get());
        Assert.False(facebookAds.Instance.isFirstShare());
        Assert.Equal(0f, GameObject.Find("AdsVideo").transform.localPosition.x);
        Run("tap IconCloseIAP", "send MyAds Show");
        Assert.False(GameObject.Find("FBShare"));
        Run("tap AdsVideo", "wait 0.1");
        Assert.Equal(30, PlayerPrefs.GetInt("Diamond"));
        Run("tap IconCloseIAP");
        Assert.Equal(MainGame._STATE_GAMEPLAY, State);
    }
}
