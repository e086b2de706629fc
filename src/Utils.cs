/*
 * Instantiates a prefab, or a prefab loaded from Resources, under a parent.
 */
using UnityEngine;

public class Utils : MonoBehaviour {

	public static GameObject LoadPrefab (GameObject prefab,Transform parent){
		GameObject go =(GameObject)Instantiate(prefab);
		// The clone takes the prefab's name, unit scale and the prefab's own local position.
		go.name = prefab.name;
		Transform t=go.transform;
		t.parent = parent;
		t.localScale =Vector3.one;
		t.localPosition=prefab.transform.localPosition;
		return go;
	}
	public static GameObject  LoadResource (string path){
		
		return Resources.Load(path) as GameObject;
	}

	public static GameObject  LoadPrefab(string path,Transform parent){
		
		GameObject go =LoadResource(path);
		return LoadPrefab(go,parent);
		
	}
	
}
