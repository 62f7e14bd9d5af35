/*
 * Holds the UI audio. Awake registers the instance for sharedUIAudio(), collects every AudioSource
 * on the object, records their starting volumes and mutes source 0, the background music. Start
 * applies the user's saved music and sound settings; SetMusicVolumes and SetAudioVolmes change
 * them later, with music as source 0 and sound effects as all the others. Awake overwrites several
 * public fields from fixed source indices, so the component order on the object decides which clip
 * each name plays.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIAudioController : MonoBehaviour {
    /// <summary>
    /// Set in Awake; the last instance to wake wins.
    /// </summary>
    private static UIAudioController _sharedUIAudio = null;
	
    public AudioSource taskBookTexiaoAudio;
	public AudioSource scoreMultiplierAudio;
	public AudioSource cardUpgradeAudio;
	public AudioSource cardEvalutionAudio;
	public AudioSource petAndTailUpgradeAudio;
	public AudioSource toolUpgradeAudio;
	public AudioSource buyCardFiveTimesAudio;
	public AudioSource buyCardOrPetOnceAudio;
	public AudioSource buySuccessAudio;
	public AudioSource prizePanelAudio;
	public AudioSource badgeUpgradeAudio;
	public AudioSource jiesuo;
	
	public AudioSource aTieDaMaxLevel;
	public AudioSource kaLuLuMaxLevel;
	public AudioSource saiXiaoXiMaxLevel;
	
	
	public AudioSource aTieDaUpgrade;
	public AudioSource KaLuLuUpgrade;
	public AudioSource saiXiaoXiUpgrade;
	
	public AudioSource aTieDaHappy;
	public AudioSource kaLuLuHappy;
	public AudioSource saiXiaoXiHappy;
	
		
    public static UIAudioController sharedUIAudio()
	{
		return _sharedUIAudio;
	}
	private AudioSource[] sources;
	private  List<float>  audioSourceVolumes;
    // Use this for initialization
	
	void Awake () {
		
          
		_sharedUIAudio = this;
		
		audioSourceVolumes = new List<float>();
		
		 // Needs at least 12 AudioSource components, since index 11 is read below.
		 sources = sharedUIAudio().gameObject.GetComponents<AudioSource>();
		
		
		
		for(int i=0; i<sources.Length; i++) {
			float volume = sources[i].volume;
			audioSourceVolumes.Add(volume);
		}
		
        // Muted after its volume is recorded, so SetMusicVolumes can still restore the original
        // level.
        sources[0].volume = 0;
		
		jiesuo = sources[2]; 
		
		aTieDaMaxLevel = sources[3];
		kaLuLuMaxLevel = sources[4];
		saiXiaoXiMaxLevel = sources[5];
		
		
		aTieDaUpgrade = sources[6];
		KaLuLuUpgrade = sources[7];
		saiXiaoXiUpgrade = sources[8];
		
		aTieDaHappy = sources[9];
		kaLuLuHappy =  sources[10];
		saiXiaoXiHappy = sources[11];
        
    }
	
	public void StopOtherAudio() {
		
		aTieDaMaxLevel.Stop();
		kaLuLuMaxLevel.Stop();
		saiXiaoXiMaxLevel.Stop();
		
		aTieDaUpgrade.Stop();
		KaLuLuUpgrade.Stop();
		saiXiaoXiUpgrade.Stop();
		
		aTieDaHappy.Stop();
		kaLuLuHappy.Stop();
		saiXiaoXiHappy.Stop();
    }
	
	void Start () {
		
		if(ServiceFactory.SharedFactory.GetUserInfoService().GetMusicStutas() != 1){
			sources[0].volume = 0;
			if(sources[0].isPlaying){
				sources[0].Pause();
			}
		}else{
			// Start uses a fixed 0.4 here, while SetMusicVolumes restores the recorded volume.
			sources[0].volume = 0.4f;//背景音乐音量
			if(!sources[0].isPlaying){
				sources[0].Play();
			}
		}
		
		if(ServiceFactory.SharedFactory.GetUserInfoService().GetAudioStutas() != 1){
			// The volume list and the sources have the same length n, so i runs from 1 to n-1 and
			// the index works out to i: every source except the music; e.g. with 12 sources, 1 to
			// 11.
			for(int i = audioSourceVolumes.Count-(sources.Length - 1); i<audioSourceVolumes.Count; i++){
				sources[(sources.Length-1) - (audioSourceVolumes.Count - 1 - i)].volume = 0;
			}
			
		}
		
		
	}
	
	public void SetAudioVolmes(int sound)
	{
		// 1 restores the recorded volumes; any other value mutes.
		if(sound == 1)
		{
		    for(int i = audioSourceVolumes.Count-(sources.Length - 1); i<audioSourceVolumes.Count; i++){
		   		sources[(sources.Length-1) - (audioSourceVolumes.Count - 1 - i)].volume = audioSourceVolumes[i];
		   	}	
		}
		else
		{
			for(int i = audioSourceVolumes.Count-(sources.Length - 1); i<audioSourceVolumes.Count; i++){
		   		sources[(sources.Length-1) - (audioSourceVolumes.Count - 1 - i)].volume = 0;
		   	}
		}
	}
	
	
	public void SetMusicVolumes(int sound)
	{
		if(sound == 1)
		{
		    sources[0].volume = audioSourceVolumes[0];
			if(!sources[0].isPlaying){
			   sources[0].Play();
			}
		}
		else
		{
			sources[0].volume = 0;
			if(sources[0].isPlaying){
				sources[0].Pause();
			}
		}
	}
}
