/// <summary>
/// Contract for loading from an XML path under a given tag.
/// </summary>
public interface XmlSetRemote
{
    void LoadYourXML(string path, string tag);
}
