using UnityEngine;

public class switchLogics : MonoBehaviour
{
    public bool active;
    public bool on;
    public int myPosInChain;

    public GameObject onIndicator;
    public GameObject cueIndicator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Clicks are ignored unless this switch is the one currently enabled by the chain; each
    /// accepted click toggles it.
    /// </summary>
    public void switchOn()
    {
        if (active)
        {
            on = !on;
            onIndicator.SetActive(on);
        }
    }
}
