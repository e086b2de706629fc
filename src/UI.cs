using UnityEngine;

/// <summary>
/// Opens interface prefabs.
/// </summary>
public class UI {

	/// <summary>
	/// Opens the prefab at path under the main camera.
	/// </summary>
	public static void OpenUi(string path){
		CreateObj.Instance.CreateObjByString(Camera.main.transform, path);
	}
}
