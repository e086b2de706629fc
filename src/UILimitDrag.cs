using UnityEngine;

/// <summary>
/// Keeps the hall camera's drag within the map.
/// </summary>
public class UILimitDrag : MonoBehaviour {

	/// <summary>
	/// Dragging starts once the hall's widgets are placed.
	/// </summary>
	public void SetInitCameraMove(){
		enabled = true;
	}
}
