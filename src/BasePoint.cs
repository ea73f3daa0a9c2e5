/*
 * Stores an integer tag and returns it through an overridable getter.
 */
using UnityEngine;

public class BasePoint : MonoBehaviour 
{
	public int tagging;

	public virtual int GetTagging ()
	{
		return tagging;
	}
}
