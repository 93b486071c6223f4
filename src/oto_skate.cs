/*
 * Plays the skater's effects through one AudioSource that Awake fetches: the rail clip loops as
 * the source's own clip until stopSound, and the rest go through playOnce as one-shots.
 */
using UnityEngine;

/// <summary>The skater's sound effects. Mute level 2 silences them, as it does the cheer.</summary>
[System.Serializable]
public class oto_skate : MonoBehaviour
{
	public bool flgRailPlay;
	public AudioClip seRail;
	public AudioClip seRailTo;
	public AudioClip seRanding;
	public AudioClip seTumble;
	public AudioClip seCoin;
	public AudioClip seContainer;
	public AudioClip seWater;
	public AudioSource se;

	public virtual void Awake(){
		se = GetComponent<AudioSource>();
	}

	//レール滑走音はループ
	public virtual void playRail(){
		// Set before the mute check, so it records riding a rail even when silent; only stopSound
		// clears it.
		flgRailPlay = true;
		if(GameData.muteLevel == 2) return;
		se.clip = seRail;
		se.loop = true;
		se.Play();
	}

	public virtual void stopSound(){
		se.Stop();
		flgRailPlay = false;
	}

	public virtual void playOnce(AudioClip clip){
		if(GameData.muteLevel == 2) return;
		// A one-shot leaves clip and loop alone, so it can sound over the looping rail.
		se.PlayOneShot(clip);
	}

	public virtual void playRailTo(){ playOnce(seRailTo); }
	public virtual void playRanding(){ playOnce(seRanding); }
	public virtual void playTumble(){ playOnce(seTumble); }
	public virtual void playCoin(){ playOnce(seCoin); }
	public virtual void playContainer(){ playOnce(seContainer); }
	public virtual void playWater(){ playOnce(seWater); }
}
