/*
 * Spawns the effect selected by EffectIndex as a child of this object, at LocalTf's local
 * position.
 */
using UnityEngine;
using NorberoEngine;

public class PlayEffect : MonoBehaviour {

	public Transform LocalTf;
	public int EffectIndex = (int)EffectType.Effect_Skip_Left;

	void PlayAEffect()
	{
		// EffectIndex is a row id in the effect table. The row's ObjName is resolved through the
		// current screen's loaded resources.
		ModelEffect Model =	Singleton<DataManager>.Instance.GetModel<ModelEffect>((int)DataTableType.Effect, EffectIndex);
		ResourceObject effectRO = ScreenManager.Instance.CurrScreen.GetResourceOfAssetPath(Model.ObjName);
		GameObject gameObj = Instantiate (effectRO.ResObject) as GameObject;
		
		gameObj.transform.parent = gameObject.transform;
		gameObj.transform.localPosition = LocalTf.localPosition;
		
		// EffectShow is added to each spawned effect.
		gameObj.AddComponent<EffectShow>();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
