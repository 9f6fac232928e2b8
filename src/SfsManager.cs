/*
 * Holds the sound effect player and its obstacle clips; Awake publishes the newest instance
 * through a static field.
 */
using UnityEngine;
using System.Collections;
public class SfsManager : MonoBehaviour {
    public static SfsManager SfsManagerInstance;
    public AudioSource sfsmanager;
    // Index 7 is the button click.
    public AudioClip[] OpstcalSound;
    void Awake()
    {
        SfsManagerInstance = this;
    }
}
