/// <summary>
/// Level. Used for storing levels to be passed between scenes.
/// </summary>
public class Level
{
	//5x5 arrays to store the placement of vertical walls, horizontal walls, enemies, and other things
	public int[] vertical = new int[25];
	/// <summary>
	/// Each array holds 25 entries for the 5x5 grid, and every entry starts at zero.
	/// </summary>
	public int[] horizontal = new int[25];
	public int[] enemies = new int[25];
	public int[] things = new int[25];
}
