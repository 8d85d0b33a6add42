/*
 * Holds a list of BellariaVector3 positions and a list of BellariaQuaternion rotations.
 */
using UnityEngine;
using System.Collections.Generic;

public class GhostCarData {
    public List<BellariaVector3> Positions;
    public List<BellariaQuaternion> Rotations;
}
