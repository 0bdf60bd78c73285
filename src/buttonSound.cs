/*
 * Plays the on and off button sounds through audioManager.
 */
using UnityEngine;

public class buttonSound : MonoBehaviour
{
    public void playOn()
    {
        FindObjectOfType<audioManager>().playSound("buttonOn");
    }

    public void playOff()
    {
        FindObjectOfType<audioManager>().playSound("buttonOff");
    }
}
