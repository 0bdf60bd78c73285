/*
 * Runs a pitch-matching puzzle. newCode gives myClue a random target pitch. While a button is
 * held, hold moves enteredPitch up or down at pitchSpeed per second until stopEdit is called or
 * the value leaves [0.5, 3]. checkPitch plays the emitter, and when the pitch is within
 * rangeBothSides of the target it spawns the next clue and reports to detectWin.
 */
using System.Collections;
using UnityEngine;

public class cassetteModule : MonoBehaviour
{
    public float Targetpitch, enteredPitch, rangeBothSides, pitchSpeed;
    public bool EditingPitch;
    public AudioSource myAudioEmiter, myClue;
    public clueLogics clueLog;
    public detectWin winDetection;

    private void newCode()
    {
        Targetpitch = Random.Range(0.5f, 3); //jde o tuning takže omezuju výsledný pitch audia, nic víc
        // Rounds to one decimal place. For example, 1.234 becomes 12.34, then 12, then 1.2.
        Targetpitch = Mathf.Round(Targetpitch * 10.0f) / 10.0f;
        myClue.pitch = Targetpitch;
        enteredPitch = myAudioEmiter.pitch;

    }
    public void checkPitch()
    {
        myAudioEmiter.Play();

        // With a target of 1.2 and a rangeBothSides of 0.1, any entered value from 1.1 to 1.3
        // passes.
        if (enteredPitch >= Targetpitch - rangeBothSides && enteredPitch <= Targetpitch + rangeBothSides)
        {
            FindObjectOfType<audioManager>().playSound("synthWin");
            clueLog.spawnClue();
            winDetection.detect(clueLog.myParent);
            Debug.Log("pitchInRange");
             
        }

    }

    /// <summary>
    /// The hold loop stops as soon as the value crosses a bound, which can leave it slightly
    /// outside [0.5, 3]. This clamp brings it back inside on the next press.
    /// </summary>
    public void StartEditingPitch(bool pos)
    {
        if (enteredPitch < 0.5)
        {
            enteredPitch = 0.5f;
        }
        if (enteredPitch > 3)
        {
            enteredPitch = 3;
        }

        StartCoroutine(hold(pos));
        // The emitter takes the clamped pitch at once. hold writes the final pitch again when it
        // ends.
        myAudioEmiter.pitch = enteredPitch;
    }

    IEnumerator hold(bool positive)
    { int t = 1;

        if (positive == false)
        {
            t = t * (-1);
        }

        
        EditingPitch = true;
        // The wind-up sound starts once per hold, so it is not restarted on every frame.
        FindObjectOfType<audioManager>().playSound("casetteWindUp");
        // The loop stops on stopEdit or when the value steps past 0.5 or 3. Each frame it adds
        // pitchSpeed × deltaTime, with the sign given by the direction.
        while (EditingPitch && enteredPitch >= 0.5f && enteredPitch <= 3f)
        {
            enteredPitch += pitchSpeed * t * Time.deltaTime;
        
            
            yield return null;
        }

        myAudioEmiter.pitch = enteredPitch;
    }

    public void stopEdit()
    {
        EditingPitch = false;
    }

    public void rebootModule()
    {
        newCode();
    }
}
