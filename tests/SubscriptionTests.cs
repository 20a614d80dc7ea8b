/*
 * Checks the subscription popup: its texts filled with fallback wording or store prices, the open
 * and close events raised on UIEvents, and its buttons. Both ways out, the close button and
 * NoadsFinished, raise the same closed event, which the counters prove.
 */
using System.Linq;
using Core.Utils;
using Kanga.Market;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SubscriptionTests : GameTest
{
    [Fact]
    public void SubscriptionPopupFillsItsTextsAndClosesThroughTheSharedPath()
    {
        // Counters rather than flags, so a double raise on open or close would fail the counts.
        int opened = 0, closed = 0;
        UIEvents.SubscriptionOpened += () => opened++;
        UIEvents.SubscriptionClosed += () => closed++;
        PopUpSubscription popup = PopupBase.ShowPopup<PopUpSubscription>(PopUpSubscription.PREFAB_NAME);
        Assert.StartsWith("Payment is charged to your Google Play account.", Field<Text>(popup, "m_smallPrint").text);
        Assert.Equal(1, opened);
        Transform benefits = Field<VerticalLayoutGroup>(popup, "m_listItems").transform;
        // Three children are added to the benefit list before the next frame, and their order must
        // be kept.
        for (int i = 0; i < 3; i++)
        {
            new GameObject("Benefit" + i).transform.SetParent(benefits);
        }
        EngineHost.Frame();
        // With no store prices set, the popup shows these fallback texts;
        // StorePricesReplaceTheFallbackTexts shows store prices taking their place.
        Assert.Equal("3 days free, then the weekly price", Field<Text>(popup, "m_priceString").text);
        Assert.Equal("Weekly price shown in the store", Field<Text>(popup, "pricetext").text);
        Assert.Equal("Privacy Policy, Terms of Use >", Field<Text>(popup, "m_termsAndPrivacyLink").text);
        Assert.Equal(new[] { "Benefit0", "Benefit1", "Benefit2" }, Enumerable.Range(0, 3).Select(i => benefits.GetChild(i).name));

        // Subscribe plays confirm but leaves the popup open.
        Assert.Contains("Sound: AUDIO_SFX_CONFIRM", Run("press PopUpSubscription.OnSubscribePressed"));
        Assert.NotNull(Live<PopUpSubscription>());
        Run("press PopUpSubscription.OnPrivacyPolicyPressed");
        Assert.Equal("http://games.example/en/PrivacyPolicy.html", Application.lastOpenedURL);
        Assert.Contains("Sound: AUDIO_SFX_NOT_NOW", Run("press PopUpSubscription.OnClosePressed"));
        Assert.Equal(1, closed);
        Assert.Null(Live<PopUpSubscription>());

        // NoadsFinished closes the banner, opens the prize box popup and closes the subscription
        // popup, raising the closed event a second time.
        Assert.Contains("Ads: banner closed", Run("show PopUpSubscription", "press PopUpSubscription.NoadsFinished"));
        Assert.NotNull(Live<PrizeBoxCollectPopup>());
        Assert.Null(Live<PopUpSubscription>());
        Assert.Equal(2, closed);
    }

    [Fact]
    public void StorePricesReplaceTheFallbackTexts()
    {
        // Prices are set before the popup is shown, and the popup reads them when it opens. price1
        // fills the sentence after "3 days free, then", and price2 stands alone.
        ProductManager.Instance.price1 = "$1.99 a week";
        ProductManager.Instance.price2 = "$39.99 a year";
        Run("show PopUpSubscription");
        Assert.Equal("3 days free, then $1.99 a week", Field<Text>(Live<PopUpSubscription>(), "m_priceString").text);
        Assert.Equal("$39.99 a year", Field<Text>(Live<PopUpSubscription>(), "pricetext").text);
    }
}
