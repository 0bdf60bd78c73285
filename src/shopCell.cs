/*
 * Fills one shop spot with a randomly chosen module. It clones one prefab at this spot's position
 * and rotation, records the clone with the shop manager, and marks the spot full.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class shopCell : MonoBehaviour
{
    public List<GameObject> listNaVýběr;
    public shopManager shopManager;

    public void reftreshShop()
    {
        // The integer Random.Range excludes its upper bound, so r is always a valid index. An
        // empty list spawns nothing.
        int r = Random.Range(0, listNaVýběr.Count);
        foreach (GameObject mod in listNaVýběr)
        {
            if (listNaVýběr.IndexOf(mod) == r)
            {
                GameObject instMod;
                instMod = Instantiate(mod, transform.position, transform.rotation);
                shopManager.shopModules.Add(instMod);
                instMod.GetComponent<InterakceBehaviour>().returnPoint = this.gameObject.transform;
                instMod.GetComponent<InterakceBehaviour>().shopManager = this.shopManager;
            }
        }

        GetComponent<pointScript>().fullPoint = true;
    }
}
