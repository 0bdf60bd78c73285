/*
 * Shows one digit of a positionLockIn solution by placing a copy of the matching diode on this
 * spot. Any earlier copy is destroyed first.
 */
using UnityEngine;

public class clueSpot : MonoBehaviour
{
    public positionLockIn myLockIn;

    public string mySolution;

    public int myPositionInClue;

    public GameObject myInst;

     public void setClue()
    {
        if(myInst != null)
        {
            Destroy(myInst);
        }

        mySolution = myLockIn.solution;

        foreach (GameObject g in myLockIn.myDiodes)
        {
            // myPositionInClue counts from 1. Subtracting 48 turns an ASCII digit into its value,
            // and the extra −1 makes it a zero-based index: '3' gives 51 − 48 − 1 = 2, which is
            // the third diode.
            if (mySolution[myPositionInClue - 1] - 48 - 1 == myLockIn.myDiodes.IndexOf(g))
            {
                Debug.Log("foreach");
                myInst = Instantiate(g, transform.position, transform.rotation,this.transform);
                myInst.SetActive(true);
            }
        }
    }
}
