/*
 * Logs logValue twice at start, the second time with a fixed suffix added by logWithSuffix.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    public float logValue;
    private string sjhkfkjh;
    void Start()
    {
        Debug.Log(logValue);
        logWithSuffix(logValue);
    }

    void Update()
    {
        
    }

    public void logWithSuffix(float value)
    {
        Debug.Log(value + "AD");
    }
}
