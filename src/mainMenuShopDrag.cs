/*
 * The main-menu version of module dragging. onClick starts drag, which each frame moves the object
 * under the pointer and turns it toward any box point within 3 units. totalSnap ends the drag; if
 * a point is in range it puts the object there and either loads "SampleScene" or quits, depending
 * on play.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class mainMenuShopDrag : MonoBehaviour
{
    public bool dragging = false;
    public InputActionAsset dragAction;
    public InputAction screenPosition;
    public boxLogic boxLogic;
    public bool play;

    private void Awake()
    {
        screenPosition = dragAction.FindAction("mousePosition");
    }
    public void onClick()
    {
        FindObjectOfType<audioManager>().playSound("modulePick");
        StartCoroutine(drag());
    }
    public IEnumerator drag()
    {
        dragging = true;

        while (dragging)
        {
            snap();
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(screenPosition.ReadValue<Vector2>()).x, Camera.main.ScreenToWorldPoint(screenPosition.ReadValue<Vector2>()).y ,transform.position.z);

            yield return null;
        }
    }


    public void snap()
    {
        foreach (Transform point in boxLogic.bodyNaStěnách)
        {
            // Uses a fixed 3-unit radius and Vector3 distance, so z differences count here, unlike
            // in InterakceBehaviour.
            if (Vector3.Distance(this.transform.position, point.position) < 3)
            {
                this.transform.rotation = point.rotation;
            }
        }
    }

    public void totalSnap()
    {
        // Clearing dragging first lets the drag coroutine exit on the next frame without moving
        // the object off the snapped position.
        dragging = false;

        // Every point is checked, and each one out of range plays "moduleSlot". With several
        // points, one drop can therefore play that sound several times before or after the
        // in-range branch runs.
        foreach (Transform point in boxLogic.bodyNaStěnách)
        {
            if (Vector3.Distance(this.transform.position, point.position) < 3)
            {
                this.transform.position = point.position;

                if (play)
                {
                    FindObjectOfType<audioManager>().playSound("moduleSlotIn");
                    SceneManager.LoadScene("SampleScene");
                }
                else if (!play)
                {
                    FindObjectOfType<audioManager>().playSound("moduleSlotIn");
                    Application.Quit();
                }

            }
            else FindObjectOfType<audioManager>().playSound("moduleSlot");
        }
    }
}
