/*
 * Plays sound effects by id. Each play uses an AudioSource added to this object, and a source is
 * reused when it has the same id and is idle. Background music gets its own looping source.
 * OnDestroy destroys the game objects of the tracked sound-effect sources.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroMusicPlay : MonoBehaviour {

    List<int> musicID = new List<int>();
    List<AudioSource> musicAudios = new List<AudioSource>();

	void Start () {
        
    }

    void OnDestroy()
    {
        for (int i = 0; i < musicAudios.Count; i++)
        {
            GameObject.Destroy(musicAudios[i].gameObject);
        }
    }
	
	public void playMusic(int id)
    {
        for (int i = 0; i < musicID.Count; i++)
        {
            // A busy source for the same id is skipped. Overlapping plays of one id therefore add
            // another source and another list entry, which keeps musicID and musicAudios aligned
            // by index.
            if (musicID[i] == id && musicAudios[i].isPlaying == false)
            {
				musicAudios[i].Play();
                return;
            }
        }
        musicID.Add(id);
        YinXiaoInfo info = GameConfigure.yinXiaoData.getYinXiaoInfoForID(id);
        AudioSource music = base.gameObject.AddComponent<AudioSource>();
        music.clip = Resources.Load(PathAllStatic.MusicPath + info.lujing, typeof(AudioClip)) as AudioClip;
        music.Play();
        musicAudios.Add(music);
    }

    public void playBgMusic(int id)
    {
        YinXiaoInfo info = GameConfigure.yinXiaoData.getYinXiaoInfoForID(id);
        AudioSource music = base.gameObject.AddComponent<AudioSource>();
        music.clip = Resources.Load(PathAllStatic.MusicPath + info.lujing, typeof(AudioClip)) as AudioClip;
        music.Play();
        // This source is not added to musicAudios.
        music.loop = true;
    } 

	void Update () 
    {
            
	}
}
