/*
 * Drives one round from the shop. Each test starts the game seeded, drags the menu's play piece
 * onto the box to reach the shop, then buys, clicks and looks through printed command lines. It
 * checks gameLogics' module order, the game state and where the box sits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class gameTests : play
{
    readonly gameLogics logics;

    public gameTests()
    {
        toShop();
        logics = find<gameLogics>();
    }

    [Fact]
    public void firstPlacementStartsTheSession()
    {
        GameObject[] others = find<shopManager>().shopModules.ToArray();
        InterakceBehaviour m = buy("cassette", 2);
        Assert.Equal(new[] { m }, logics.orderOfModules);
        Assert.Equal(named("boxInGame").position, find<boxLogic>().transform.position);
        // Compared with == so that the object type's own equality operator decides, whereas
        // Assert.Null would look only at the reference.
        Assert.All(others.Where(o => o != m.gameObject), o => Assert.True(o == null));
        Assert.Null(GameObject.Find("shop"));
        Assert.Equal(m.myClues.GetComponent<AudioSource>().pitch, m.GetComponent<cassetteModule>().Targetpitch);
        shopModuleInteraction first = find<shopModuleInteraction>();
        Assert.Equal(m.GetComponent<cassetteModule>().Targetpitch, first.clue.GetComponent<AudioSource>().pitch);
        Assert.Same(first.transform, first.clue.transform.parent);
        Assert.Equal(gameState.inGame, logics.gameStateFunction());
    }

    [Fact]
    public void orderHoldsEveryBoughtModuleOnce()
    {
        InterakceBehaviour[] bought = find<shopManager>().shopModules.Select(o => o.GetComponent<InterakceBehaviour>()).ToArray();
        for (int seed = 0; seed < 30; seed++)
        {
            UnityEngine.Random.InitState(seed);
            logics.boughtModules = bought.ToList();
            logics.orderModules();
            // Sorting both sides by hash code puts equal collections in the same order, so the
            // shuffle itself is ignored and only which modules appear is compared.
            Assert.Equal(bought.OrderBy(b => b.GetHashCode()), logics.orderOfModules.OrderBy(b => b.GetHashCode()));
            // Intersect yields distinct items, so its count matches the order's count only when no
            // module is in the order twice and none is missing from the bought list.
            Assert.Equal(logics.orderOfModules.Count, logics.boughtModules.Intersect(logics.orderOfModules).Count());
        }
    }

    [Fact]
    public void clickFocusesAModuleAndEmptySpaceLeavesIt()
    {
        InterakceBehaviour m = buy("lockIn", 3);
        click(m.transform.position);
        Assert.True(m.smoothTransition.activeSelf);
        Assert.All(m.mySolveComponents, part => Assert.True(part.enabled));
        Assert.Equal(gameState.inModule, logics.gameStateFunction());
        click(new Vector3(12, 8, 0));
        Assert.False(m.smoothTransition.activeSelf);
        Assert.All(m.mySolveComponents, part => Assert.False(part.enabled));
        Assert.Equal(gameState.inGame, logics.gameStateFunction());
        shopModuleInteraction first = find<shopModuleInteraction>();
        click(first.transform.position);
        Assert.True(first.camPoint.activeSelf);
        click(new Vector3(12, 8, 0));
        Assert.False(first.camPoint.activeSelf);
    }

    [Fact]
    public void rightButtonHeldTurnsTheBox()
    {
        rotateBox box = find<rotateBox>();
        run("look 30 0");
        Assert.Equal(Quaternion.identity, box.transform.rotation);
        run("rpress", "look 30 0");
        // A forward x of -0.5 shows that the look of 30 held with the right button turned the box,
        // where the same look without it did not.
        Assert.Equal(-0.5f, (box.transform.rotation * Vector3.forward).x, 3);
        box.inverted = true;
        run("look 60 0", "rrelease", "look 30 0");
        // The inverted look of 60 must swing forward x from -0.5 to 0.5, and the look after
        // rrelease must change nothing.
        Assert.Equal(0.5f, (box.transform.rotation * Vector3.forward).x, 3);
    }
}
