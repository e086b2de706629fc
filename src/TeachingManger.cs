using UnityEngine;
using NorberoEngine;

/// <summary>
/// The guide that teaches a level; the guide itself is not in this code.
/// </summary>
public class TeachingManger : Singleton<TeachingManger> {

	/// <summary>
	/// Leaving the game ends the guide running in it.
	/// </summary>
	public void ExitGame(){
		Debug.Log("[guide] cleared");
	}
}
