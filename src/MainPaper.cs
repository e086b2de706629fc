using UnityEngine;

/// <summary>
/// The page of the hall's level map.
/// </summary>
public class MainPaper : MonoBehaviour {

	public void Init(){
		gameObject.SetActive(true);
	}
}
