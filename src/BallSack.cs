/*
 * An objective that keeps a best score and a required value.
 */
using UnityEngine;

public class BallSack : Objective
{
    public float BestScore;
    public float Requirement { get; set; }
}
