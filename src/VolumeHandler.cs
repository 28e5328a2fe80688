/*
 * Ties this object's AudioSource volume to the slider named EffectsSlider: Start adds the listener
 * and OnDestroy removes it, and each step is skipped when no such object exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeHandler : MonoBehaviour {



	void Start () {
		if(GameObject.Find("EffectsSlider")){
			
			GameObject.Find("EffectsSlider").GetComponent<Slider>().onValueChanged.AddListener (SetVolume);
		
		}
	}
	
	void SetVolume(float volume){
		GetComponent<AudioSource>().volume = volume;
	}
	
	void OnDestroy(){
		if(GameObject.Find("EffectsSlider")){
		
			GameObject.Find("EffectsSlider").GetComponent<Slider>().onValueChanged.RemoveListener (SetVolume);
		
		}
	}
}
