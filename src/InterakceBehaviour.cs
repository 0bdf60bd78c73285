/*
 * Makes a module draggable in the shop and clickable during play. In the shop state OnClick starts
 * dragItem, which frees the module's current point and then, each frame, moves the module under
 * the pointer and turns it to face any wall point within snapDistance. onClickCancel then runs
 * totalSnap, which either seats the module on the nearest free point or sends it back to
 * returnPoint. The first successful seating adds the module to gameLogics.boughtModules, removes
 * it from the shop list and starts a session. Outside the shop, clicks open the module view and
 * enable its interactable components, and setStuffFalse turns them off again; which wall points
 * are taken is tracked by each point's pointScript.fullPoint flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

/// <summary>
/// this script saves all data about modules, and also holds the calculations for dragging and placing it.
/// </summary>
public class InterakceBehaviour : MonoBehaviour
{

    public gameLogics mainGameLogics;
    public bool dragging = false;
    InputAction screenPosition;
    [SerializeField] InputActionAsset mainMap;
    public shopManager shopManager;
    

    public shopModuleInteraction firsClue;
    public boxLogic mainBody;
    public float snapDistance;
    public Transform returnPoint;
    public Transform focusPoint;
    public GameObject myClues;
    public interactable[] mySolveComponents;
    public GameObject smoothTransition;
    public UnityEvent stuffToReset;
    public UnityEvent stuffSetOff;
    /// <summary>
    /// Looks up three scene objects by their exact names. If any of them is missing,
    /// GameObject.Find returns null and the GetComponent call throws.
    /// </summary>
    public void Awake()
    {
        firsClue = GameObject.Find("shopModule").GetComponent<shopModuleInteraction>();
        mainGameLogics = GameObject.Find("gameManager").GetComponent<gameLogics>();
        mainBody = GameObject.Find("puzzleBoxBody").GetComponent<boxLogic>();
        screenPosition = mainMap.FindAction("mousePosition");
    }
 
    /// <summary>
    /// The three checks are separate ifs, and each one asks for the state again. Because the inGame
    /// branch sets inModule, a click made in the game state also reaches the inModule branch and
    /// enables the solve components during that same call.
    /// </summary>
    public virtual void OnClick()
    {
        if (mainGameLogics.gameStateFunction() == gameState.inShop)
        {
            FindObjectOfType<audioManager>().playSound("modulePick");
            Debug.Log("inShop");
            
            StartCoroutine(dragItem());
        }
        if(mainGameLogics.gameStateFunction() == gameState.inGame)
        {
            smoothTransition.SetActive(true );
            Debug.Log("inGame");
            mainGameLogics.inModule = true;

        }
        if(mainGameLogics.gameStateFunction() == gameState.inModule)
        {
            foreach (interactable t in mySolveComponents)
            {
                t.enabled = true;   
            }
            Debug.Log("inModule");


        }
    }

    /// <summary>
    /// totalSnap runs before dragging is cleared. The drag loop tests dragging before it moves the
    /// module again, so the position set by totalSnap is not overwritten on the next frame.
    /// </summary>
    public void onClickCancel()
    {
        if (mainGameLogics.gameStateFunction() == gameState.inShop)
        {
            totalSnap();
            dragging = false;
        }
    }

    /// <summary>
    /// Marks the point being left as free, so the module can be dropped back onto it. It also
    /// unparents the module, so the world position written each frame follows the pointer directly.
    /// </summary>
    private IEnumerator dragItem()
    {
        returnPoint.GetComponent<pointScript>().fullPoint = false;
        this.transform.SetParent(null);
        dragging = true;

        while (dragging)
        {
            snap();
            // Only x and y come from the pointer; the module keeps its own z.
            this.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(screenPosition.ReadValue<Vector2>()).x, Camera.main.ScreenToWorldPoint(screenPosition.ReadValue<Vector2>()).y, this.transform.position.z);

            yield return null;
        }
    }

    

    /// <summary>
    /// Changes only the rotation, never the position. When several points are in range, the one
    /// latest in the list sets the rotation.
    /// </summary>
    public void snap()
    {
        foreach(Transform point in mainBody.bodyNaStěnách)
        {
            if(Vector2.Distance(this.transform.position, point.position) < snapDistance)
            {
                this.transform.rotation = point.rotation;
            }
        }
    }

    /// <summary>
    /// Finds the nearest point with a linear scan. The list must not be empty: otherwise
    /// nearestPoint stays null and the distance check below throws.
    /// </summary>
    public void totalSnap()
    {
        Transform nearestPoint = null;

        FindObjectOfType<audioManager>().playSound("moduleSlot"); 

        foreach (Transform point in mainBody.bodyNaStěnách)
        {
            // Because the comparison is a strict >, a tie keeps the point found earlier.
            if (nearestPoint == null || Vector2.Distance(this.transform.position, nearestPoint.position) > Vector2.Distance(this.transform.position, point.position))
            {
                nearestPoint = point;
            }
        }

        // The drop succeeds only if the point is closer than snapDistance and not already marked
        // full.
        if (Vector2.Distance(this.transform.position, nearestPoint.position) < snapDistance && !nearestPoint.GetComponent<pointScript>().fullPoint)
        {


            FindObjectOfType<audioManager>().playSound("moduleSlotIn");
            // This point becomes the fallback, so a later failed drop returns the module here.
            returnPoint = nearestPoint;


            nearestPoint.GetComponent<pointScript>().fullPoint = true;

            this.transform.position = returnPoint.position;
            this.transform.rotation = returnPoint.rotation;
            this.transform.SetParent(mainBody.transform);

            // Only the first seating registers the purchase and starts a session. Moving a module
            // that was already bought skips this block.
            if (!mainGameLogics.boughtModules.Contains(this))
            {
                mainGameLogics.boughtModules.Add(this);
                shopManager.shopModules.Remove(this.gameObject);
                startGameSession();
            }



        }
        else
        {
            // When returning, the module is parented to its point's grandparent and takes its
            // point, freed at the drag's start, again.
            if(returnPoint.parent != null)
                this.transform.SetParent(returnPoint.parent.parent);
            this.transform.position = returnPoint.position;
            this.transform.rotation = returnPoint.rotation;
            returnPoint.GetComponent<pointScript>().fullPoint = true;
        }
        
    }

   
    

    
    /// <summary>
    /// The order of steps matters. orderModules builds orderOfModules before stuffToReset is
    /// invoked on each module in it, and the first clue is spawned only after the box has moved and
    /// the shop is gone. changePositions toggles inGame by itself, so the final line forces it to
    /// true whichever way the box moved.
    /// </summary>
    public void startGameSession()
    {
        
        mainGameLogics.orderModules();

        mainBody.changePositions();

        shopManager.destroyShop();
        shopManager.gameObject.SetActive(false);

        foreach (InterakceBehaviour g in mainGameLogics.orderOfModules)
        {
            g.stuffToReset.Invoke();
        }

        firsClue.spawnFirstClue();



        mainGameLogics.inGame = true;


    }
    /// <summary>
    /// Reverses the module branch of OnClick: it disables every solve component, then raises
    /// stuffSetOff.
    /// </summary>
    public void setStuffFalse()
    {
        foreach (interactable t in mySolveComponents)
        {
            t.enabled = false;
        }
        stuffSetOff.Invoke();
    }

}
