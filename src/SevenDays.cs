using UnityEngine;

/// <summary>
/// The seven days activity.
/// </summary>
public class SevenDays : MonoBehaviour {

	/// <summary>
	/// Rewards waiting to be fetched.
	/// </summary>
	public static int SDFetchCount;
}
