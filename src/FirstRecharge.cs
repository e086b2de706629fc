using UnityEngine;

/// <summary>
/// The first recharge activity.
/// </summary>
public class FirstRecharge : MonoBehaviour {

	/// <summary>
	/// Rewards waiting to be fetched.
	/// </summary>
	public static int FRFetchCount;
}
