using UnityEngine;
using UnityEngine.InputSystem;

public class modulInterakceInGame : MonoBehaviour
{
    public InputActionMap mapInGame;

    [SerializeField] InputAction click;
    [SerializeField] InputAction position;
    public void Awake()
    {
        click = mapInGame.FindAction("interactWithModule");
    }
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {

    }
}
