/// <summary>
/// Stamina bottle kinds; PlayerInfo keeps a count for each.
/// </summary>
public enum PlayerItemType {
	PhysicalSmall,
	PhysicalMedium,
	PhysicalLarge,
}
