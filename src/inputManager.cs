/*
 * Turns presses of the "interaction" action into raycasts. A press casts from the pointer's world
 * position along the camera's forward axis and raises onInteraction on an enabled interactable it
 * hits. The release raises onCancel on the last object hit. A press that hits nothing while in the
 * module state leaves the module view for every ordered module.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class inputManager : MonoBehaviour
{
    public InputActionAsset InputActionMap;
    [SerializeField] InputAction interact;
    [SerializeField] InputAction mousePosition;

    public interactable iHitTHis;
    public gameLogics gameLogics;
    
    public shopModuleInteraction shopModule;



    public void Awake()
    {
        gameLogics = FindAnyObjectByType<gameLogics>();
        interact = InputActionMap.FindAction("interaction");
        mousePosition = InputActionMap.FindAction("mousePosition");
    }

    /// <summary>
    /// The handlers are attached in OnEnable, which Unity runs after Awake has found the actions,
    /// and removed again in OnDisable.
    /// </summary>
    private void OnEnable()
    {
        interact.performed += TryHit;
        interact.canceled += HitCancel;
    }
    private void OnDisable()
    {
        interact.performed -= TryHit;
        interact.canceled -= HitCancel;
    }

    void TryHit(InputAction.CallbackContext cntx)
    {
        hitWithRaycast();
    }

    void HitCancel(InputAction.CallbackContext cntx)
    {
        // Clearing the field after the call means a second release does nothing.
        if (iHitTHis != null)
        {
            iHitTHis.onCancel.Invoke();
            iHitTHis = null;
        }
    }



    public void hitWithRaycast()
    {
        
        Ray rayy = new Ray(Camera.main.ScreenToWorldPoint(mousePosition.ReadValue<Vector2>()), Camera.main.transform.forward.normalized); //shoot from Camera to the Point where I`m Pressing
        RaycastHit hitt;

        if (Physics.Raycast(rayy, out hitt))
        {
            // This is stored even when the interactable is disabled, so its onCancel still fires
            // on release. A hit object without the component sets the field to null.
            iHitTHis = hitt.transform.GetComponent<interactable>();
            if (iHitTHis != null && iHitTHis.enabled) 
            { 
                Debug.Log(iHitTHis);
                iHitTHis.onInteraction.Invoke();




            }
        }
        else if(gameLogics.gameStateFunction() == gameState.inModule)
        {
            shopModule.camPoint.SetActive(false);

            foreach (InterakceBehaviour g in gameLogics.orderOfModules)
            {
                g.setStuffFalse();

                g.smoothTransition.SetActive(false);
                Debug.Log("turnOff");
            }
            gameLogics.inModule = false;
        }
    }



}
