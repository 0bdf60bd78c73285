/*
 * Runs the switch puzzle. moduleGen sets each target bool to true with a 0.6 chance and shows the
 * targets on the clue spots. Each switch flip calls syncBools, which copies the switch states into
 * enteredBools and counts the positions that match the targets; the module counts as solved when
 * that count is exactly three.
 */
using System.Linq;
using UnityEngine;

public class floppyDiskOverAllLogics : MonoBehaviour
{
    public bool[] targetBools;
    public bool[] enteredBools;
    public floppyDiskModule[] modules;
    public boolClueBehaviour[] myClueSpots;
    public detectWin win;
    public InterakceBehaviour myParent;
    public clueLogics clueSpawn;
    public int num;

    public void moduleGen()
    {
        for(int i = targetBools.Count(); i>0; i--)
        {
            if(Random.value < 0.6f)
            {
                targetBools[i - 1] = true;
            }
            else targetBools[i - 1] = false;
        }
        
        foreach(boolClueBehaviour g in myClueSpots)
        {
            // myPosition counts from 1.
            g.State = targetBools[g.myPosition - 1];
            
            g.generateClue();
        }
    }
    public void syncBools()
    {
        // enteredBools must be at least as long as modules.
        for (int i = modules.Count() - 1; i > -1; i--)
        {
            enteredBools[i] = modules[i].myState;

            
            
        }
        chckBools();
    }

    public void chckBools()
    {
        num = 0;
        for (int i = targetBools.Count() - 1; i > -1; i--)
        {
            if(targetBools[i] == enteredBools[i])
            {
                Debug.Log("if");
                num++;
            }
        }

        // The count has to equal exactly three. Any later flip that brings it back to three
        // triggers the clue and the win check again.
        if (num == 3)
        {
            FindObjectOfType<audioManager>().playSound("synthWin");
            clueSpawn.spawnClue();
            win.detect(myParent);
        }
    }
}
