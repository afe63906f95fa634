/*
 * Plays background music on this object's AudioSource and switches it to the lose or win clip
 * based on camera and gate state each frame. Start collects every AudioSource in the scene, sets
 * their volumes and starts the background clip. When controlAudio is set, Update reapplies mute or
 * volume to all of those sources before choosing a clip. The lose clip plays when the camera stops
 * before the level ends, and the win clip plays when a non-final gate ends it. Both then start
 * stopMusic, which sets StopMusic after the clip's length so Update stops the source from then on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Clips{
	public AudioClip background;
	public AudioClip win;
	public AudioClip lose;
	public AudioClip piece;
}

public class musicController : MonoBehaviour {
	public AudioSource bgMusicSource;
	public AudioSource[] otherSources;
	
	public Clips clips;
	
	public bool controlAudio;
	
	bool playedOnce = false;

	public bool StopMusic;
	
	public float bgmVolume = 0.8f;
	public float sfxVolume = 1.0f;
	
	public bool mute;
	
	void Start () {
		// This overrides any Inspector value of bgmVolume each time the component starts.
		bgmVolume=0.5f;
		bgMusicSource = GetComponent<AudioSource>();
		bgMusicSource.mute = false;
		bgMusicSource.volume = bgmVolume;
		
		// Collected once, so sources created later are not volume-controlled. Objects named
		// backgroundMusic are skipped when sound effect volumes are set.
		otherSources = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		
		if(controlAudio){
			foreach(AudioSource a in otherSources){
				if(a.gameObject.name != "backgroundMusic"){
					a.volume = sfxVolume;
				}
			}
		}
		
		playedOnce = false;
		bgMusicSource.clip = clips.background;
		bgMusicSource.Play();
	}
	
	public void playPiece(){
		bgMusicSource.PlayOneShot(clips.piece);
	}
	
	IEnumerator stopMusic(float time){
		yield return new WaitForSeconds(time);
		StopMusic = true;
	}
	
	IEnumerator winClip(){
		yield return new WaitForSeconds(1.1f);
		bgMusicSource.clip = clips.win;
	}
	
	void Update () {
		PlayerController player = (PlayerController)FindObjectOfType(typeof(PlayerController));
		Cam cam = (Cam)FindObjectOfType(typeof(Cam));
		
		
		if(controlAudio){
			if(mute){
				bgMusicSource.volume = 0;
				
				foreach (AudioSource a in otherSources){
					a.volume = 0;
				}
				
			}else{
				bgMusicSource.volume = bgmVolume;
				
				foreach(AudioSource a in otherSources){
					if (a.gameObject.name != "backgroundMusic"){
						a.volume = sfxVolume;
					}
				}
			}
		}
		
		if(!cam.move && !player.Gate.endLevel){
			bgMusicSource.clip = clips.lose;
			bgMusicSource.loop = false;
		
			// playedOnce keeps the lose clip from restarting every frame while the camera stays
			// stopped.
			if(!playedOnce){
				bgMusicSource.Play();
				playedOnce = true;
				StartCoroutine("stopMusic", clips.lose.length);
			}
		}
		
		if(player.Gate.endLevel && !player.Gate.finalGate){
			if(player.Gate.normalGate || player.Gate.computerGate){
				bgMusicSource.clip = clips.win;
			}else{
				StartCoroutine("winClip");
			}
			
			bgMusicSource.loop = false;
			
			//play win
			if(!bgMusicSource.isPlaying){
				bgMusicSource.Play();
				playedOnce = true;
				StartCoroutine("stopMusic", clips.win.length);
			}
		}
		
		if(cam.move && !player.Gate.endLevel){
			bgMusicSource.loop = true;
		}
		
		// Nothing in this class clears StopMusic, so once it is set the source is stopped again
		// every frame.
		if(StopMusic){
			bgMusicSource.Stop();
		}
	}
}
