using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands the enabled state to switches in turn on a timer.
/// </summary>
public class switchIntelligence : MonoBehaviour
{
    public List<switchLogics> mySwitches;
    public switchLogics curSwitch;
    public float timer;
    public float coolDown;
    public int currentSwitch;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Each time coolDown elapses, the switch at index currentSwitch + 1 becomes the cued,
        // clickable one and the previous one is disabled.
        if (timer >= coolDown)
        {
            // After the last switch the chain starts again from the first.
            if (currentSwitch == mySwitches.Count - 1)
            {
                currentSwitch = -1;
            }

            foreach (switchLogics sw in mySwitches)
            {
                if (mySwitches.IndexOf(sw) - 1 == currentSwitch)
                {
                    if (curSwitch != null)
                    {
                        curSwitch.cueIndicator.SetActive(false);
                        curSwitch.active = false;
                    }

                    sw.cueIndicator.SetActive(true);
                    sw.active = true;
                    curSwitch = sw;
                }
            }

            currentSwitch = mySwitches.IndexOf(curSwitch);
            timer = 0;
        }
    }
}
