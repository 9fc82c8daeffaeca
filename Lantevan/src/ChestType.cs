/// <summary>
/// Chest grades. The value indexes per-grade tables (frame colours, box images, spine chests), so the
/// grades keep their places 0-3: Copper is 2, Diamond 3. NotChest marks a reward with no chest.
/// </summary>
public enum ChestType
{
	NotChest = -1,
	Copper = 2,
	Diamond = 3,
}
