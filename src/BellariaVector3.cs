/// <summary>
/// A position that the serializer can store, for the ghost car's recorded path.
/// </summary>
public class BellariaVector3
{
    public float x;
    public float y;
    public float z;
}
