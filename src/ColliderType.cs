/// <summary>
/// Names two collider kinds, Hurt and Death, as plain enum values.
/// </summary>
public enum ColliderType
{
    Hurt,
    Death,
}
