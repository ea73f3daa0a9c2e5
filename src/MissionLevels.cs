/// <summary>
/// Holds an array of per-level integers; GetLevelValue returns -1 while the array is unset.
/// </summary>
public class MissionLevels {

	public int[] levelValues;

	public int[] GetValues()
	{
		return levelValues;
	}
	public int GetLevelValue(int index)
	{
		if(levelValues!=null)
		 return levelValues[index];
		else
			return -1;
	}
}
