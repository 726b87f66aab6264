/// <summary>
/// Two values: Forward is 0 and Back is 1.
/// </summary>
public enum MoveDirectionType
{
    Forward,
    Back,
}
