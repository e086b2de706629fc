using UnityEngine;
using NorberoEngine;

/// <summary>
/// Makes interface objects from prefabs in Resources.
/// </summary>
public class CreateObj : Singleton<CreateObj> {

	/// <summary>
	/// Instantiates the prefab at path under parent (null: the scene root). The copy keeps its
	/// "(Clone)" name and the prefab's local position and scale; Utils.LoadPrefab is the twin that
	/// renames.
	/// </summary>
	public GameObject CreateObjByString(Transform parent, string path){
		GameObject prefab = (GameObject)Resources.Load(path);
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent;
		t.localPosition = prefab.transform.localPosition;
		t.localScale = prefab.transform.localScale;
		return go;
	}
}
