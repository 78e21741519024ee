/*
 * Writes a save file by hand, loads the scene and checks the mission menu: names, icons, stars,
 * the selected mission, the scroll position and star barriers. WriteSave's JSON is read on each
 * LoadScene. A barrier can be paid for with stars, and the payment survives a reload. It stays in
 * place when the stars fall short or the offer is cancelled.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    // Writes the save as the part of the game that earns stars would: missions 0 and 1 unlocked.
    private static void WriteSave(int totalStars)
    {
        // Mission 0 has its first star and mission 1 its second and third; missions 2 and 3 are
        // empty objects, so only the first two are unlocked.
        File.WriteAllText(SavePath, "{ \"TotalStars\": " + totalStars + ", \"Missions\": ["
            + "{ \"IsUnlocked\": true, \"FirstStarUnlocked\": true },"
            + "{ \"IsUnlocked\": true, \"SecondStarUnlocked\": true, \"ThirdStarUnlocked\": true }, {}, {} ] }");
    }

    [Fact]
    public void MenuShowsTheSavedMissionsAndSelectsTheLastUnlocked()
    {
        WriteSave(0);
        GameScene scene = LoadScene();
        MissionSelectionButton[] buttons = scene.Buttons;

        Assert.Equal(new[] { "Warehouse", "Loading Dock", "Harbour", "Bonus" }, buttons.Select(b => b.MissionName.text));
        Assert.Equal(new[] { "Blank", "Blank", "Blank", "BonusIcon" }, buttons.Select(b => b.MissionImage.sprite.name));
        Assert.Equal(new[] { true, false, false, false }, buttons.Select(b => b.Stars[0].activeSelf));
        Assert.Equal(new[] { false, true, false, false }, buttons.Select(b => b.Stars[2].activeSelf));
        // Mission 1 is the last unlocked one, so it is the one selected on load.
        Assert.Equal(new[] { false, true, false, false }, buttons.Select(b => b.SelectedMarker.activeSelf));
        // Index 1 gives 0.25 here and index 2 gives 0.5 after the click, so both values are the
        // index times 0.25.
        Assert.Equal(0.25f, scene.MissionList.ScrollView.horizontalNormalizedPosition);

        buttons[2].Click();

        Assert.Equal(new[] { false, false, true, false }, buttons.Select(b => b.SelectedMarker.activeSelf));
        Assert.Equal(0.5f, scene.MissionList.ScrollView.horizontalNormalizedPosition);
    }

    [Fact]
    public void AffordableBarrierIsOfferedAndOkPaysUnlocksAndSavesIt()
    {
        WriteSave(4);
        GameScene scene = LoadScene();
        // The offer with 4 stars is checked only after a frame has run.
        Time.StepFrame(0.1f);
        Assert.Equal(MissionSelectionList.CanUnlockBarrierMessage, scene.Menu.MessageText.text);
        Assert.True(scene.Menu.CancelButton.activeSelf);
        // Closing the automatic offer lets the barrier press open a fresh one.
        scene.Menu.Cancel();

        scene.Barriers[0].Press();
        Assert.Equal(MissionSelectionList.BarrierEnoughStarsMessage, scene.Menu.MessageText.text);
        // Stars drop from 4 to 1, so this barrier costs 3, and the next barrier stays up.
        scene.Menu.Confirm();

        Assert.False(scene.Barriers[0].gameObject.activeSelf);
        Assert.True(scene.Barriers[1].gameObject.activeSelf);
        Assert.Equal("1", scene.MissionList.StarsLabel.text);

        // Reloading reads the save that Confirm wrote, which shows the unlock and the star count
        // were stored.
        scene = LoadScene();

        Assert.False(scene.Barriers[0].gameObject.activeSelf);
        Assert.Equal("1", scene.MissionList.StarsLabel.text);
    }

    [Fact]
    public void BarrierStaysWhenTheStarsDoNotPayOrTheOfferIsCancelled()
    {
        // The base constructor deleted the save, so there are no stars and the offer cannot be
        // paid.
        GameScene scene = LoadScene();
        scene.Barriers[0].Press();
        Assert.Equal(MissionSelectionList.BarrierNotEnoughStarsMessage, scene.Menu.MessageText.text);
        Assert.False(scene.Menu.CancelButton.activeSelf);
        scene.Menu.Confirm();

        WriteSave(4);
        scene.MissionList.gameObject.SetActive(false);
        // Turning the list off and on makes it read the new save; the label shows 4 afterwards.
        scene.MissionList.gameObject.SetActive(true);
        scene.Barriers[0].Press();
        // Cancelling hides the panel and leaves the barrier and the stars as they were.
        scene.Menu.Cancel();

        Assert.False(scene.Menu.MessagePanel.activeSelf);
        Assert.True(scene.Barriers[0].gameObject.activeSelf);
        Assert.Equal("4", scene.MissionList.StarsLabel.text);
    }
}
