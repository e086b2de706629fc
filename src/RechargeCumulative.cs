using UnityEngine;

/// <summary>
/// The cumulative recharge activity.
/// </summary>
public class RechargeCumulative : MonoBehaviour {

	/// <summary>
	/// Rewards waiting to be fetched.
	/// </summary>
	public static int RCFetchCount;
}
