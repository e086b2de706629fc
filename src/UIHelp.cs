using UnityEngine;

/// <summary>
/// Help page that shows and hides together with its dark background.
/// </summary>
public class UIHelp : MonoBehaviour {
	//Tip Help page contains a bakground
	public GameObject Dark_BG;
	
	// Use this for initialization
	void Start () {
	
	}
	
	//Close button: the help page and its background are invisible
	public void Close(){
		
        gameObject.SetActive(false);
		
		// Dark_BG is optional.
		if (Dark_BG != null)
		{
			Dark_BG.SetActive(false);
		}
	}

	//Display Tip Help page
	public void Active()
	{
		gameObject.SetActive(true);
		if (Dark_BG != null)
		{
			Dark_BG.SetActive(true);
		}

	}
}
