using UnityEngine;

/// <summary>
/// The phone's back key (Escape): runs what the panel on top has put in ClickBackKey.
/// </summary>
public class AndroidBackKey : MonoBehaviour {
	public delegate void BackKey();

	public static AndroidBackKey Instance;

	public BackKey ClickBackKey;

	/// <summary>
	/// Amount of the last payment reported to the server.
	/// </summary>
	public int Send;

	void Awake(){
		Instance = this;
	}

	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape) && ClickBackKey != null)
			ClickBackKey();
	}

	public void SetSend(int money){
		Send = money;
	}
}
