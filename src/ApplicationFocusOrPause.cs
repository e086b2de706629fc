/*
 * Stores the most recent pause and focus flags Unity passes to this component, logs each change,
 * and exposes the last started instance through the static field.
 */
using UnityEngine;

public class ApplicationFocusOrPause : MonoBehaviour {

	public bool  Pause;
	public bool Focus;
	public static ApplicationFocusOrPause instance;

	void Start ()
	{
		instance = this;
	}

	void Update ()
	{
	}

	void OnApplicationPause(bool pause)
	{
		Pause = pause;
		Debug.LogError ("OnApplicationFocus--------------focus--------"+Pause);
	}

	void OnApplicationFocus(bool focus)
	{
		Focus = focus;
		Debug.LogError ("OnApplicationFocus--------------focus--------"+Pause);
	}
}
