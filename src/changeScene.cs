using UnityEngine;
using UnityEngine.SceneManagement;

public class changeScene : MonoBehaviour
{
    public string sceneName;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Quits the application; sceneName is never read here.
    /// </summary>
    public void swapScenes()
    {
        

       Application.Quit();
    }
}
