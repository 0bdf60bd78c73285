/*
 * Mirrors myState onto myLight.
 */
using UnityEngine;

public class boolModuleBehaviour : MonoBehaviour
{
    public int myPosition;
    public bool myState;
    public GameObject myLight;

    public void generateClue()
    {
        myLight.SetActive(myState);
    }
}
