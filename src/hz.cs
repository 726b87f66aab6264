/// <summary>
/// A width and height pair.
/// </summary>
public class hz<T1, T2>
{
    public T1 width;
    public T2 height;

    public hz(T1 width, T2 height)
    {
        this.width = width;
        this.height = height;
    }
}
