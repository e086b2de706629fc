/*
 * When disabled, resumes the scene volume if its sound model has StopSceneSound set, unless scene
 * volume is stopped globally.
 */
using UnityEngine;
using NorberoEngine;

public class CheckSceneSound : MonoBehaviour{
    private ModelSound model;
    
    
    public void SetModel(ModelSound ms)
    {
        model = ms;
    } 

	void OnDisable () {
        // This early return skips Destroy, so the component stays attached while scene volume is
        // stopped.
        if (Singleton<PlaySoundManager>.Instance.SceneVolStop)  return;
        
        
		if (model!=null && model.StopSceneSound == 1) {
			Singleton<PlaySoundManager>.Instance.ResumeSceneVolume();
		}
		
		Destroy(this);
	}
}
