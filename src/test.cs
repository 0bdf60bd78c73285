using UnityEngine;

/// <summary>
/// Logs the inspector value twice, the second time with a suffix.
/// </summary>
public class test : MonoBehaviour
{
    public float fghdfkjah;
    private string sjhkfkjh;
    void Start()
    {
        Debug.Log(fghdfkjah);
        garsavo(fghdfkjah);
    }

    void Update()
    {
        
    }

    public void garsavo(float jj)
    {
        Debug.Log(jj + "AD");
    }
}
