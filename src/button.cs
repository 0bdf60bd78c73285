/*
 * Turns each performed "interaction" action into a hit test on this object. detectClick stores the
 * pointer position in curPos, and the meBeenClicked property casts a ray from cam through that
 * point. callShop is invoked only when the first collider the ray hits belongs to this transform.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

public class button : MonoBehaviour
{
    public InputActionAsset actionMap;
    InputAction interaction;
    InputAction mousePosition;
    System.Action<InputAction.CallbackContext> onInteraction;
    public boxLogic gameBox;
    public UnityEvent callShop;
    public Camera cam;
    public Vector3 curPos;
    /// <summary>
    /// Raycasts again on every read, using the curPos saved by the latest detectClick.
    /// </summary>
    public bool meBeenClicked
    {
        get { return getObjectUnderCursor(); }
    }
    private bool getObjectUnderCursor()
    {
        Ray rayy = cam.ScreenPointToRay(curPos);
        RaycastHit hitt;

        // Only the nearest hit counts, so any collider in front of the button blocks the click.
        if (Physics.Raycast(rayy, out hitt) && hitt.transform == this.transform)
        {
            return true;
        }
        else return false;
    }



    private void Start()
    {
        

    }
    public void Awake()
    {
        interaction = actionMap.FindAction("interaction");
        mousePosition = actionMap.FindAction("mousePosition");


        // Subscribed once in Awake and removed in OnDestroy, so every performed "interaction" calls
        // detectClick while the button exists.
        onInteraction = press => { detectClick(); };
        interaction.performed += onInteraction;
    }

    private void OnDestroy()
    {
        interaction.performed -= onInteraction;
    }

    public void detectClick()
    {
        
        curPos = mousePosition.ReadValue<Vector2>();
        Debug.Log("clicked");

        if (meBeenClicked)
        {
            Debug.Log("clickedOnMeeeee");

            callShop.Invoke();
        }

    }
}
