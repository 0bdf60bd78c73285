/*
 * Declares a component with no members.
 */
using UnityEngine;

public class modulInterakceShop : MonoBehaviour
{
    
}
