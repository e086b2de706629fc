using UnityEngine;

/// <summary>
/// The list of the gold shop's items.
/// </summary>
public class ShopListManager : MonoBehaviour {
}
