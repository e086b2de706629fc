using UnityEngine;

/// <summary>
/// An asset of the current screen.
/// </summary>
public class ResourceObject {
	public Object ResObject;
}
