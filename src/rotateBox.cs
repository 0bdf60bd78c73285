/*
 * Turns this object around world axes with mouse movement, but only while the right-click action
 * is held. Awake finds the rightClick and mouseLook actions in the assigned asset and hooks
 * OnRightClick to them. OnRightClick sets a flag when the button goes down and clears it when the
 * button is released. Update reads the look delta only while that flag is set.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class rotateBox : MonoBehaviour
{
    public float speed;
    public bool inverted;
    [SerializeField]
    private InputActionAsset _action;
    private bool rotateAllowed;
    private Camera _camera;

    public InputActionAsset action
    {
        get => _action;
        set => _action = value;
    }
    

    protected InputAction RightClickPress { get; set; }
    protected InputAction mouseLook { get; set; }

    void Start()
    {
        
        _camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        if (!rotateAllowed)
        {
            return;
        }
        Vector2 mouseLookDelta = getMouseLookInput();
        // Scaling by Time.deltaTime makes the turn rate per second. For example, speed 10 and a
        // delta of (4, 0) at 0.02 s per frame turns the object 0.8 degrees.
        mouseLookDelta *= speed * Time.deltaTime;
        
        // Horizontal motion yaws around world up and vertical motion pitches around world right.
        // Setting inverted flips the sign of both.
        transform.Rotate(Vector3.up * (inverted ? 1 : -1), mouseLookDelta.x, Space.World);
        transform.Rotate(Vector3.right * (inverted ? -1: +1), mouseLookDelta.y, Space.World);
        
    }
    
    private void Awake()
    {
        InitializeInputSystem();
    }
    private void InitializeInputSystem()
    {
        // The action asset must be assigned before Awake runs, because FindAction is called on it
        // directly.
        RightClickPress = action.FindAction("rightClick");
        if (RightClickPress != null)
        {
            RightClickPress.started += OnRightClick;
            RightClickPress.performed += OnRightClick;
            RightClickPress.canceled += OnRightClick;
        }
        mouseLook = action.FindAction("mouseLook");
    }

    private void OnDestroy()
    {
        // The asset outlives this object, so the handlers attached in Awake are removed here.
        if (RightClickPress != null)
        {
            RightClickPress.started -= OnRightClick;
            RightClickPress.performed -= OnRightClick;
            RightClickPress.canceled -= OnRightClick;
        }
    }


    protected virtual void OnRightClick(InputAction.CallbackContext context)
    {
        if (context.started || context.performed)
        {
            rotateAllowed = true;
        }
        else if(context.canceled)
        {
            rotateAllowed = false;
        }
    }
    
    protected virtual Vector2 getMouseLookInput()
    {
        if(mouseLook != null)
            return mouseLook.ReadValue<Vector2>();
        // If no mouseLook action was found, this returns zero, so Update turns nothing.
        return Vector2.zero;
    }
    
}
