using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;


/// <summary>
/// Creates UI effects from Resources prefabs and keeps the anchored ones in mEffects, so
/// ClearEffect can destroy them together.
/// </summary>
public class UIEffectManger : Singleton<UIEffectManger>
{
    public List<GameObject> mEffects = new List<GameObject>();


    public UIEffectAnchor SetEffectAnchor(GameObject obj,string path)
    {
        GameObject mEffectobj = Object.Instantiate(Resources.Load(path)) as GameObject;
        UIEffectAnchor effect = mEffectobj.GetComponent<UIEffectAnchor>();
        //挂接特效，设置坐标到每个按钮
		effect.SetPosition(obj);
		// Only effects anchored to an object are tracked.
		mEffects.Add(mEffectobj);
        return effect;
    }
	
	/// <summary>
	/// Effects created from a position are not added to mEffects, so ClearEffect never removes
	/// them.
	/// </summary>
	public UIEffectAnchor SetEffectAnchor(Vector3 pos,string path)
	{
	    GameObject mEffectobj = Object.Instantiate(Resources.Load(path)) as GameObject;
		UIEffectAnchor effect = mEffectobj.GetComponent<UIEffectAnchor>();
		//挂接特效，设置坐标到每个按钮
		effect.SetPosition(pos);
		return effect;
	}

    /// <summary>
    /// Remove all the special effects
    /// 移除所有特效
    /// </summary>
    public void ClearEffect()
    {

        if (mEffects == null || mEffects.Count == 0)
        {
            return;
        }
        for (int i = 0; i < mEffects.Count; i++)
        {
            GameObject eff = mEffects[i];
            // Entries already destroyed, for example by their own animation end, compare equal to
            // null and are skipped.
            if (eff != null)
            {
                Object.DestroyObject(eff);
            }
        }
        mEffects.Clear();
    }
}
