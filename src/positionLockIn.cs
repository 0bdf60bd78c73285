/*
 * Runs a four-digit lock puzzle. newCode adds four random digits from 1 to 4 to solution. Each
 * lockIn places a copy of the chosen diode in the next slot and appends the digit; after the
 * fourth entry checkSolution compares the two strings. A match clears the slots, spawns the next
 * clue and reports to detectWin; a miss plays a failure sound and resets the entry.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;



public class positionLockIn : MonoBehaviour
{
    public List<GameObject> myDiodes;

    public int curentPos;

    public List<Transform> myLockInPositions;

    public string solution; //vytvořena pseudo náhodně
    public string enteredSolution; //naše kombinace
    public Transform inst;
    public int numberOfEntered;
    public clueLogics clueLog;
    public detectWin win;
    public InterakceBehaviour myModule;
    public void newCode()
    {

        // The integer Range excludes 5, so each digit is between 1 and 4. The digits are appended,
        // so solution has to be cleared, as rebootModule does, before newCode runs again.
        for (int i = 4; i > 0; i--)
        {
            solution += Random.Range(1, 5).ToString();

        }

        Debug.Log(solution);
        

    }

    /// <summary>
    /// index is the 1-based diode number from diodeManager. It picks the slot at curentPos; when
    /// curentPos is past the last slot, inst keeps the previous slot.
    /// </summary>
    public void lockIn(int index)
    {
        foreach (Transform g in myLockInPositions)
        {
            if (myLockInPositions.IndexOf(g) == curentPos)
            {
                Debug.Log(g);
                inst = g;
            }
        }

        foreach (GameObject g in myDiodes)
        {
            
            // With index 3, the diode at list position 2 is chosen.
            if (myDiodes.IndexOf(g) == index - 1)
            {
                Debug.Log(g);

                // This activates the listed diode itself as well as the copy made below.
                g.SetActive(true);
                

                    Instantiate(g, inst.position, inst.rotation, inst);
                
                
                curentPos++;

                enteredSolution += index.ToString();
                Debug.Log(enteredSolution);
            }
        }



        

        // This counts every call, even one where no diode matched. curentPos and enteredSolution
        // change only on a match.
        numberOfEntered++;

        if (numberOfEntered == 4)
        {
            checkSolution();
            
        }
    }

    /// <summary>
    /// Both branches call GetChild(0) on every slot, so each slot must hold a child by this point
    /// or the call throws. GameObject() is the Unity.VisualScripting extension that returns the
    /// component's object.
    /// </summary>
    public void checkSolution()
    {
        if (enteredSolution == solution)
        {
            curentPos = 0;
            numberOfEntered = 0;

            foreach (Transform t in myLockInPositions)
            {
                Destroy(t.GetChild(0).GameObject());
            }
            clueLog.spawnClue();
            win.detect(myModule);

            FindObjectOfType<audioManager>().playSound("synthWin");




        }
        else
        {
            FindObjectOfType<audioManager>().playSound("synthLoose");
            curentPos = 0;
            numberOfEntered = 0;
            // Concatenating onto null in C# behaves like concatenating onto an empty string, so
            // the next entry starts fresh.
            enteredSolution = null;
            foreach (Transform t in myLockInPositions)
            {
                Destroy(t.GetChild(0).GameObject());
            }

            
        }
    }



    /// <summary>
    /// Clears both codes, the counters and any placed diodes. Setting solution to null lets the
    /// next newCode build exactly four digits.
    /// </summary>
    public void rebootModule()
    {
        solution = null;
        numberOfEntered = 0;
        enteredSolution = null;
        curentPos = 0;

        foreach (Transform t in myLockInPositions)
        {

            // Unlike checkSolution, this checks childCount, so slots left partly filled are
            // handled.
            if (t.childCount != 0)
            {
                 Destroy(t.GetChild(0).GameObject());
            }
           
        }
    }
}
