/*
 * Holds the light object that diodeManager switches.
 */
using UnityEngine;

public class diode : MonoBehaviour
{
   public GameObject myLight;
}
