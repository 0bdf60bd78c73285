/*
 * Spawns, under its own module, the clue of the module that comes next in orderOfModules. At most
 * one clue exists at a time until deleteClue is called.
 */
using UnityEngine;

public class clueLogics : MonoBehaviour
{
    public gameLogics mainGameLogics;
    public InterakceBehaviour myParent;

    public Transform spawnCluepoint;

    public GameObject clue;

    private void Awake()
    {
        mainGameLogics = GameObject.Find("gameManager").GetComponent<gameLogics>();
    }
    public void spawnClue()
    {
        if(clue == null)
        {
            foreach (InterakceBehaviour g in mainGameLogics.orderOfModules)
            {
                // Picks the module whose index is one higher than the parent's: with the parent at
                // index 1, the clue comes from index 2. A parent at the last index gets no clue. A
                // parent missing from the list has an index of −1, which matches the module at
                // index 0.
                if (mainGameLogics.orderOfModules.IndexOf(g) - 1 == mainGameLogics.orderOfModules.IndexOf(myParent))
                {
                    Debug.Log("instantiate");
                    clue = Instantiate(g.myClues, spawnCluepoint.position, spawnCluepoint.rotation, myParent.transform);
                    clue.SetActive(true);
                }



            }
        }
        
    }

    public void deleteClue()
    {
        if(clue != null)
        {
            Destroy(clue);
            clue = null;
        }
    }
}
