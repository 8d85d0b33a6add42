/*
 * An Objective subtype that adds nothing; it only has the inherited Done flag.
 */
using UnityEngine;

public class NoDamage : Objective
{
    public NoDamage()
    {
       
    }

}
