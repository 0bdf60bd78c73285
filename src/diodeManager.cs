/*
 * Lights the diodes one after another. Update calls loopTrough every switchTimer seconds;
 * loopTrough turns off the previously lit diode, lights the one at currentDiode and advances the
 * counter. lockInColor hands the counter to positionLockIn.
 */
using System.Collections.Generic;
using UnityEngine;

public class diodeManager : MonoBehaviour
{
    public List<diode> diodes;

    public float timer, switchTimer;

    public diode curDiode;

    public int currentDiode;

    public positionLockIn positionLockIn;

    public void loopTrough()
    {
        // Wraps at 4, so only diodes 0–3 are ever lit.
        if(currentDiode == 4)
        {
            currentDiode = 0;
        }

        if (curDiode != null)
        { 
            curDiode.myLight.SetActive(false);
        }

        foreach (diode d in diodes)
        {
            if(diodes.IndexOf(d) == currentDiode)
            {
                d.myLight.SetActive(true);
                curDiode = d;
                // After a diode lights, currentDiode is its index plus one. lockIn therefore
                // receives a 1-based number: with diode 2 lit it gets 3.
                currentDiode++;
                return;
            }
        }
        

    }

    public void lockInColor()
    {
        Debug.Log("ceeeeck");

        positionLockIn.lockIn(currentDiode);
    }

    private void Update()
    {
        timer += Time.deltaTime;

        if(timer >= switchTimer)
        {
            loopTrough();
            timer = 0;
        }
    }
}
