/*
 * On an NGUI click, opens the UI at path through UI.OpenUi.
 */
using UnityEngine;

public class UIOpener : MonoBehaviour {
	
	public string path;
	
	void OnClick()
	{
		// A null or empty path does nothing.
		if(!string.IsNullOrEmpty(path))
		{
			UI.OpenUi(path);
		}
	}
}
