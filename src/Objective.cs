/*
 * Abstract base for objectives with a settable Done flag. The protected constructor means only
 * subclasses can be created.
 */
using UnityEngine;

public abstract class Objective
{

    public bool Done { get; set; }

	protected Objective () {
	
	}
	
}
