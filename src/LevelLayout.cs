/*
 * Holds one width and four edge values as serializable public fields.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LevelLayout
{
	public float divWidth;
	public float left;
	public float top;
	public float right;
	public float bottom;
}
