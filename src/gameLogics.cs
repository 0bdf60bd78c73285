/*
 * Keeps the purchased and ordered module lists and derives the game state from two flags.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class gameLogics : MonoBehaviour
{

    public List<InterakceBehaviour> boughtModules;
    public boxLogic boxLogic;
    public List<InterakceBehaviour> orderOfModules;
    public List<InterakceBehaviour> processingList;
    public bool inGame, inModule;
    public int numberOfLoops;


    /// <summary>
    /// Shuffles the modules into orderOfModules. It draws count from 0 to Count, then moves count
    /// entries picked at random out of boughtModules, appends what is left in reverse, copies the
    /// result back into boughtModules and rotates orderOfModules left count times. For example,
    /// [A,B,C] with count 2 and picks B then A gives [B,A,C], and after rotating, [C,B,A].
    /// </summary>
    public void orderModules()
    {

        int count = Random.Range(0, boughtModules.Count+1);
        Debug.Log(count);

        orderOfModules.Clear();


        for(int i = count; i!= 0; i--)
        {
            // The integer Range excludes its maximum, so while two or more modules remain the last
            // one is never picked. Each pass removes exactly one entry, so the list is never empty
            // when this runs.
            int index = Random.Range(0, boughtModules.Count-1);
            if (!orderOfModules.Contains(boughtModules[index]))
            {
                orderOfModules.Add(boughtModules[index]);
                boughtModules.Remove(boughtModules[index]);
            }
            
        }

        if(boughtModules.Count != 0)
        {
            Debug.Log("něco zbylo" + boughtModules.Count);

            for(int i = boughtModules.Count; i > 0; i--)
            {
                InterakceBehaviour leftItem = boughtModules[i - 1];
                if (!orderOfModules.Contains(leftItem))
                {
                    boughtModules.Remove(leftItem);
                    orderOfModules.Add(leftItem);
                }
            }
            
        }

        boughtModules.Clear();

        foreach (InterakceBehaviour b in orderOfModules)
        {
            boughtModules.Add(b);
        }

        for (int i = count; i > 0; i--)
        {
            InterakceBehaviour itemUp = orderOfModules.First();
            orderOfModules.Remove(itemUp);
            orderOfModules.Add(itemUp);
        }


    }

    /// <summary>
    /// inShop wins whenever inGame is false, whatever inModule holds.
    /// </summary>
    public gameState gameStateFunction()
    {
        if(!inGame)return gameState.inShop;
        else if(inModule) return gameState.inModule;
        else return gameState.inGame;
    }
}
