/*
 * Plays a cheer clip on this object's AudioSource unless the mute level is 2.
 */
using System;
using UnityEngine;

[Serializable]
public class CheerEffects : MonoBehaviour
{
    [NonSerialized]
    public static AudioSource audioSource;

    public AudioClip cheen;

    public void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.Stop();
    }

    public void Update() 
    {   
    }

    public void playCheen()
    {
		if(GameData.muteLevel == 2) return;
        audioSource.PlayOneShot(cheen);
    }
}
