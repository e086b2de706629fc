using UnityEngine;

/// <summary>
/// A level's point on the hall's map.
/// </summary>
public class LevelPointController : MonoBehaviour {
}
