using UnityEngine;

/// <summary>
/// A scene's interface root; its windows are its children.
/// </summary>
public class BaseUIInterface : MonoBehaviour {

	/// <summary>
	/// Hides every window but the one given.
	/// </summary>
	public void HideUselessWindow(GameObject window){
		for (int i = 0; i < transform.childCount; i++) {
			GameObject child = transform.GetChild(i).gameObject;
			if (child != window)
				child.SetActive(false);
		}
	}
}
