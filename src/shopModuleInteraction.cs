/*
 * Lets a shop module be focused and show a clue. focus does its work only while gameLogics reports
 * inGame. spawnFirstClue swaps out any existing clue for a fresh one.
 */
using System.Linq;
using UnityEngine;

public class shopModuleInteraction : MonoBehaviour
{
    public gameLogics mainGameLogics;
    public Transform inst;
    public GameObject camPoint;
    public GameObject clue;
    private void Awake()
    {
        mainGameLogics = FindAnyObjectByType<gameLogics>();
    }
    public void focus()
    {
        if (mainGameLogics.gameStateFunction() == gameState.inGame)
        {
            camPoint.SetActive(true);
            mainGameLogics.inModule = true;
        }
    }

    public void spawnFirstClue()
    {
        if (clue != null)
        {
            Destroy(clue);            
        }

        // First throws if orderOfModules is empty. The new clue is parented to this object.
        clue = Instantiate(mainGameLogics.orderOfModules.First().myClues, inst.position,
            transform.rotation, transform);
        clue.SetActive(true);
    }
}
