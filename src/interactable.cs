/*
 * The press and release events that inputManager raises.
 */
using UnityEngine;
using UnityEngine.Events;

public class interactable : MonoBehaviour
{
    public UnityEvent onInteraction;
    public UnityEvent onCancel;
}
