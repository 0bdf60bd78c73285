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
            InterakceBehaviour offer = shop.shopModules.Select(m => m.GetComponent<InterakceBehaviour>()).Single(m => m.returnPoint == cell.transform);
            Assert.Contains(cell.listNaVýběr, prefab => offer.name == prefab.name + "(Clone)");
            Assert.Equal(cell.transform.position, offer.transform.position);
            Assert.Same(shop, offer.shopManager);
            Assert.True(cell.GetComponent<pointScript>().fullPoint);
        }
    }
}
