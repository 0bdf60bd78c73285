/*
 * Plays named sounds through one AudioSource per entry. The first instance to wake is kept across
 * scene loads, and any later one destroys itself before building its sources.
 */
using System;
using UnityEngine;

public class audioManager : MonoBehaviour
{
   public sound[] sounds;
   public static audioManager instance;


    private void Awake()
    {
        // This runs before the duplicate check, so a duplicate is also marked before it is
        // destroyed.
        DontDestroyOnLoad(gameObject);

        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        foreach(sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.pitch = s.pitch;
            s.source.volume = s.volume;

        }
            
    }
    private void Update()
    {
    }

    public void playSound(string name)
    {
        // Array.Find returns null when no entry's nane matches, and the next line then throws.
        sound s = Array.Find(sounds, sound => sound.nane == name);
        s.source.Play();
    }
}
