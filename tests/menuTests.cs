/*
 * Checks the menu scene: dropping a piece onto a box point loads the shop or asks to quit, a drop
 * elsewhere only sounds, and the printed audio lines show what each press and release played.
 */
using UnityEngine;
using Xunit;

public class menuTests : play
{
    [Fact]
    public void playPieceOntoTheBoxLoadsTheGame()
    {
        // The printed moduleSlotIn sound marks the drop onto the box, after which shop objects
        // exist and the menu's are gone.
        Assert.Contains("moduleSlotIn", drag(named("play").position, named("point1").position));
        Assert.NotNull(GameObject.Find("shopModule"));
        Assert.Null(GameObject.Find("play"));
    }

    [Fact]
    public void quitPieceOntoTheBoxQuits()
    {
        drag(named("quit").position, named("point2").position);
        Assert.True(engine.quitRequested);
        Assert.Null(GameObject.Find("shopModule"));
    }

    [Fact]
    public void dropAwayFromTheBoxOnlySounds()
    {
        string output = drag(named("play").position, new Vector3(-5, 0, 0));
        Assert.Contains("audio: moduleSlot pitch", output);
        Assert.DoesNotContain("moduleSlotIn", output);
        Assert.False(engine.quitRequested);
        Assert.NotNull(GameObject.Find("box"));
    }

    [Fact]
    public void pressRaisesOnInteractionOnlyWhenEnabledAndReleaseOnCancel()
    {
        Transform piece = named("play");
        Assert.Contains("modulePick", run(at(piece.position), "press"));
        Assert.Contains("moduleSlot", run("release"));
        piece.GetComponent<interactable>().enabled = false;
        // No move precedes the press, so it lands where the pointer already is, over the now
        // disabled piece.
        Assert.DoesNotContain("modulePick", run("press"));
    }

    [Fact]
    public void everySoundPlaysThroughTheMenusManager()
    {
        audioManager menus = audioManager.instance;
        toShop();
        // The same manager, and only one in all objects, means the menu's instance outlives the
        // shop load.
        Assert.Same(menus, find<audioManager>());
        Assert.Single(engine.objects, o => o.GetComponent<audioManager>() != null);
        foreach (sound s in menus.sounds)
        {
            Assert.Equal("audio: " + s.nane + " pitch 1.00", printed(() => menus.playSound(s.nane)).Trim());
        }
    }
}
