using UnityEngine;

public class LevelCheck : MonoBehaviour
{
	/// <summary>
	/// Zero-based level index set by LevelSelection, which also clears isLocked for open levels.
	/// </summary>
	public int tagging ;
	public bool isLocked =true;
	// Use this for initialization
	void Start ()
	{

	}
}
