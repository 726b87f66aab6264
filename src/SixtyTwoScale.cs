using System.Text;

/// <summary>
/// A number written in base 62 (0-9, a-z, A-Z), e.g. a player id shown as a short code.
/// </summary>
public class SixtyTwoScale
{
    private const string Digits = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private long value;

    public SixtyTwoScale(long value)
    {
        this.value = value;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        long v = value;
        do
        {
            sb.Insert(0, Digits[(int)(v % 62)]);
            v /= 62;
        } while (v > 0);
        return sb.ToString();
    }
}
