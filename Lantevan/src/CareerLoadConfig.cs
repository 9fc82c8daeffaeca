/// <summary>
/// Pending selection that SetupNormal applies once on entering the career page: the race type and,
/// for CareerNPC, the NPC index to select.
/// </summary>
public class CareerLoadConfig 
{
	public CareerRaceType selectType;
	public int selectNpcIndex;
}
