/*
 * A switch that flips its state, swaps its two lights and moves its top to the on or off anchor.
 * It then has the overall logic read every switch again.
 */
using UnityEngine;

public class floppyDiskModule : MonoBehaviour
{
    public Transform posOn,posOff;
    public Transform myTop;
    public GameObject myLightOn, myLightOff;
    public floppyDiskOverAllLogics mainModuleLog;
    public bool myState;

    public void switchMe()
    {
        myState = !myState;

        myLightOn.SetActive(myState);
        myLightOff.SetActive(!myState);

        if (myState)
            myTop.position = posOn.position;
        else
            myTop.position = posOff.position;

        mainModuleLog.syncBools();

    }
}
