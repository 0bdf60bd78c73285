/*
 * Shows a single target bool by turning on either the lit or the unlit object, and turning off the
 * other.
 */
using UnityEngine;

public class boolClueBehaviour : MonoBehaviour
{
    public int myPosition;
    public bool State;

    public GameObject Light;
    public GameObject LightOff;

    public void generateClue()
    {
        if (State)
        {
            Light.SetActive(true);
            LightOff.SetActive(false);
        }
        else
        {
            LightOff.SetActive(true);
            Light.SetActive(false);
        }
    }
}
