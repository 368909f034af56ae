/*
 * Plays sound clips loaded from Resources through this object's AudioSource, and adds an
 * AudioSource if none exists. setSound only loads the clip and sets linear rolloff between 1 and
 * 50; playTheSound starts it, so setSound must run first.
 */
using UnityEngine;

public class PlayerSound: MonoBehaviour
{
	private AudioSource source;
	// Use this for initialization
	void Start ()
	{
	
	}
	public void setSound (string url)
	{
		PlayAudioClip(Resources.Load(url, typeof(AudioClip)) as AudioClip);
	}
	private void PlayAudioClip (AudioClip clip)
	{
		// A resource that fails to load leaves the previous clip and source unchanged.
		if (clip == null) {
			return;
		}
		source = GetComponent("AudioSource") as AudioSource;
		if (source == null) {
			source = this.gameObject.AddComponent<AudioSource>();
		}
		source.clip = clip;
		source.minDistance = 1;
		source.maxDistance = 50;
		source.rolloffMode = AudioRolloffMode.Linear;
		source.transform.position = this.transform.position;

	}
	public void playTheSound()
	{
		source.Play ();
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
}
