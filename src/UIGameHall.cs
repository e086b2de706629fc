using UnityEngine;

/// <summary>
/// The hall's level panel.
/// </summary>
public class UIGameHall : MonoBehaviour {
	public MainPaper MainPaper;
}
