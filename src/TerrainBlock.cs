/*
 * Base for terrain blocks: a width plus counters of consumed and remaining points.
 */
using UnityEngine;

public abstract class TerrainBlock : MonoBehaviour
{
	[HideInInspector]
	public int Width;

	public int CurrentCount { get; set; }

	public int CountLeft { get; set; }
}
