/*
 * Serializable clip settings: volume, pitch, loop, and an AudioSource hidden in the Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class sound
{
    public string nane;
    
    public AudioClip clip;
    public float volume;
    public float pitch;

    public bool loop;
    [HideInInspector]
    public AudioSource source;
}
