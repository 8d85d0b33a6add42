/// <summary>
/// An objective with no members beyond those it inherits from Objective.
/// </summary>
public class Completed : Objective
{
}
