/*
 * Tracks the shop's spots and spawned modules. Awake asks each spot to spawn a module, and
 * destroyShop destroys every tracked module and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class shopManager : MonoBehaviour
{
    public List<GameObject> shopModules;
    public List<shopCell> shopSpots;

    public void Awake()
    {
        spawnShop();
    }
    public void destroyShop()
    {
        foreach (GameObject module in shopModules)
        {
            Destroy(module);
        }

        shopModules.Clear();
    }

    public void spawnShop()
    {
        foreach (shopCell spots in shopSpots)
        {
            spots.reftreshShop();
        }
    }
}
