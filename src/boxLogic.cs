/*
 * Moves the box between a shop anchor and a game anchor. Each call toggles inShop and sets
 * mainLogics.inGame to the opposite value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public class boxLogic : MonoBehaviour
{
    public Transform positionInShop, positionInGame;
    public bool inShop;

    public InputActionAsset playerMap;

    /// <summary>
    /// These are the wall points that modules snap to. The drag code in other classes reads them.
    /// </summary>
    public List<Transform> bodyNaStěnách;

    public gameLogics mainLogics;

    /// <summary>
    /// Awake places the box at the shop anchor but does not set inShop. The serialized value of
    /// inShop must therefore be true, or the first changePositions will send the box back to the
    /// shop.
    /// </summary>
    private void Awake()
    {
        this.gameObject.transform.position = positionInShop.position;
    }
    public void changePositions()
    {
        if(inShop)
        {
            this.gameObject.transform.position = positionInGame.position; //move to game position
            
            inShop = false;
            mainLogics.inGame = true;
        }
        else
        {
            this.gameObject.transform.position = positionInShop.position; //move to shop position
            
            inShop = true;
            mainLogics.inGame = false;
        }
    }
}
