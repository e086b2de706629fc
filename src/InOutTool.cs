using UnityEngine;

/// <summary>
/// Any object carrying this script is given a TweenPosition.
/// </summary>
[RequireComponent(typeof(TweenPosition))]
public class InOutTool : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
}
