/// <summary>
/// A rotation that the serializer can store, for the ghost car's recorded path.
/// </summary>
public class BellariaQuaternion
{
    public float x;
    public float y;
    public float z;
    public float w;
}
