/*
 * An objective that holds a time requirement and a best recorded value.
 */
using UnityEngine;

public class FastTime : Objective {
    public float Requirement { get; set; }
    public float Best { get; set; }
}
