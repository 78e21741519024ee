/*
 * Checks the ad and store buttons against the stub services. The ad stub logs the game id it was
 * given. The store refuses each purchase unless Store.Paid is set.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using WelbeVel.UI;
using Xunit;

public class StoreTests : SceneTest
{
    private readonly GameScene _scene = LoadScene();

    [Fact]
    public void TestAdShowsAnAdForItsGameId()
    {
        Time.StepFrame(0.1f);
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // The console is captured to read the log and is restored in finally, so later tests log
        // normally.
        Console.SetOut(log);
        try {
            _scene.Ad.Test();
        } finally {
            Console.SetOut(console);
        }

        // The game id is the one the scene's ad component passes to Initialize.
        Assert.Contains("an ad is shown for game id YOUR_GAME_ID", log.ToString());
    }

    [Fact]
    public void StoreButtonShowsTheProductAndARefusedPurchaseChangesNothing()
    {
        Time.StepFrame(0.1f);
        Assert.Equal("$1.99", _scene.Store.PriceText.text);
        Assert.Equal("No ads", _scene.Store.TitleText.text);
        Assert.Equal("Removes the ads", _scene.Store.DescriptionText.text);
        Assert.Same(_scene.Product.Sprite, _scene.Store.Image.sprite);
        Assert.True(_scene.Store.GetComponent<UIButton>().Interactable);

        _scene.Product.Disabled = true;
        // The purchase is refused, so the Disabled flag is not applied and the button stays
        // interactable.
        _scene.Store.Purchase();

        Assert.True(_scene.Store.GetComponent<UIButton>().Interactable);
    }

    [Fact]
    public void PaidPurchaseRereadsDisabled()
    {
        Time.StepFrame(0.1f);
        _scene.Product.Disabled = true;
        Store.Paid = true;
        try {
            _scene.Store.Purchase();
        } finally {
            // Cleared in finally so later tests still see refused purchases.
            Store.Paid = false;
        }

        // Only a paid purchase reads Disabled and turns the button off.
        Assert.False(_scene.Store.GetComponent<UIButton>().Interactable);
    }
}
