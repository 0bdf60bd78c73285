/*
 * Checks the shop phase: what each cell offers, how a dragged module snaps to a free point and is
 * bought, how a far drop returns it to its cell, how a placed module keeps its point in a later
 * shop phase, and how the shop button replaces the offers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class shopTests : play
{
    public shopTests()
    {
        toShop();
    }

    [Fact]
    public void everyCellOffersOneModuleFromItsList()
    {
        shopManager shop = find<shopManager>();
        Assert.Equal(3, shop.shopModules.Count);
        foreach (shopCell cell in shop.shopSpots)
        {
            // Exactly one offer must have this cell as its return point.
            InterakceBehaviour offer = shop.shopModules.Select(m => m.GetComponent<InterakceBehaviour>()).Single(m => m.returnPoint == cell.transform);
            // An offer's name is a prefab name from the cell's list plus (Clone), the suffix the
            // copy gives a root.
            Assert.Contains(cell.listNaVýběr, prefab => offer.name == prefab.name + "(Clone)");
            Assert.Equal(cell.transform.position, offer.transform.position);
            Assert.Same(shop, offer.shopManager);
            Assert.True(cell.GetComponent<pointScript>().fullPoint);
        }
    }

    [Fact]
    public void dropNearAFreePointPlacesAndBuysTheModule()
    {
        InterakceBehaviour offer = find<shopManager>().shopModules[0].GetComponent<InterakceBehaviour>();
        Transform point = named("point4");
        string near = at(point.position + new Vector3(0.5f, 0, 0));
        run(at(offer.transform.position), "press", near, near);
        // While still held near the point, the module takes the point's rotation but keeps the
        // pointer's 0.5 offset; only the release snaps its position.
        Assert.Equal(point.rotation, offer.transform.rotation);
        Assert.Equal(point.position.x + 0.5f, offer.transform.position.x, 3);
        run("release");
        Assert.Same(find<boxLogic>().transform, offer.transform.parent);
        Assert.Equal(point.position, offer.transform.position);
        Assert.True(point.GetComponent<pointScript>().fullPoint);
        Assert.Equal(new[] { offer }, find<gameLogics>().boughtModules);
        Assert.DoesNotContain(offer.gameObject, offer.shopManager.shopModules);
    }

    [Fact]
    public void farDropSendsTheModuleBackToItsCell()
    {
        shopManager shop = find<shopManager>();
        InterakceBehaviour offer = shop.shopModules[0].GetComponent<InterakceBehaviour>();
        // (0, 8) is far from every point, so the offer goes back to its cell and nothing is
        // bought.
        drag(offer.transform.position, new Vector3(0, 8, 0));
        Assert.Equal(offer.returnPoint.position, offer.transform.position);
        Assert.Same(shop.transform, offer.transform.parent);
        Assert.True(offer.returnPoint.GetComponent<pointScript>().fullPoint);
        Assert.Empty(find<gameLogics>().boughtModules);
    }

    /// <summary>
    /// A placed module moved in a later shop phase keeps its point when dropped far away, so
    /// no other module snaps onto it, and a move buys nothing.
    /// </summary>
    [Fact]
    public void placedModuleMovedLaterKeepsItsPointAndBuysNothing()
    {
        InterakceBehaviour placed = buy("floppy", 1);
        // Solving the only placed module ends the round and reopens the shop, so the drags that
        // follow happen in a later shop phase.
        solveFloppy(placed);
        Transform point1 = named("point1");
        drag(placed.transform.position, new Vector3(0, 8, 0));
        Assert.Equal(point1.position, placed.transform.position);
        Assert.True(point1.GetComponent<pointScript>().fullPoint);
        InterakceBehaviour offer = find<shopManager>().shopModules[0].GetComponent<InterakceBehaviour>();
        // point1 is still held, so an offer dropped on it goes back to its cell.
        drag(offer.transform.position, point1.position);
        Assert.Equal(offer.returnPoint.position, offer.transform.position);
        drag(placed.transform.position, named("point2").position);
        Assert.Equal(named("point2").position, placed.transform.position);
        Assert.Single(find<gameLogics>().boughtModules);
        Assert.Equal(gameState.inShop, find<gameLogics>().gameStateFunction());
    }

    [Fact]
    public void shopButtonGivesANewOfferOnlyWhenClicked()
    {
        shopManager shop = find<shopManager>();
        GameObject[] old = shop.shopModules.ToArray();
        // (6, -7) misses the button: no sound and the same offers.
        Assert.DoesNotContain("buttonOn", click(new Vector3(6, -7, 0)));
        Assert.Equal(old, shop.shopModules);
        Assert.Contains("audio: buttonOn", click(named("shopButton").position));
        Assert.Equal(3, shop.shopModules.Count);
        Assert.All(old, o => Assert.True(o == null));
    }
}
