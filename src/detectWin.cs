/*
 * Ends a round once the module passed in is the last one in orderOfModules. It switches off every
 * module's components and transition, leaves the module view, brings back and refills the shop,
 * moves the box, reorders the modules and counts the loop; on the fifth loop it loads the end
 * scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class detectWin : MonoBehaviour
{
    public string winSceneName = "endGameScreen";
    public gameLogics gameLogics;
    public boxLogic boxLogic;
    public shopManager shopMan;

    private void Awake()
    {
        boxLogic = FindAnyObjectByType<boxLogic>();
        shopMan = FindAnyObjectByType<shopManager>();
        gameLogics = FindAnyObjectByType<gameLogics>();
    }

    public void detect(InterakceBehaviour b)
    {
        // Last() throws when orderOfModules is empty.
        if (gameLogics.orderOfModules.Last() == b)
        {
            foreach(InterakceBehaviour g in gameLogics.orderOfModules)
            {
                    g.setStuffFalse();
                g.smoothTransition.SetActive(false);
            }

            gameLogics.inModule = false;
            shopMan.gameObject.SetActive(true);

            shopMan.spawnShop();
            // changePositions toggles, so this sends the box to the shop only if it is in the game
            // position at the time.
            boxLogic.changePositions();
            


            gameLogics.inGame = false;
            
            gameLogics.orderModules();
            gameLogics.numberOfLoops++;
            // numberOfLoops starts from its serialized value. Starting from 0, the fifth completed
            // round brings it to 5 and loads "endGameScene".
            if(gameLogics.numberOfLoops >= 5)
            {
                SceneManager.LoadScene("endGameScene");
            }


        }



    }


}
