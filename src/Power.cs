/// <summary>
/// Stamina limit. BuyStrength shows MAXPhysical of the system table's row 1 as the maximum, so that
/// row must hold the same value.
/// </summary>
public class Power {
	public static int MaxPower = 30;
}
