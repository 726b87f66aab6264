// Stand-in of Mono.Xml.SecurityParser (Mono's small XML parser): System.Xml builds the System.Security.SecurityElement tree.
using System.Security;
using System.Xml;

namespace Mono.Xml
{
    public class SecurityParser
    {
        SecurityElement root;

        public void LoadXml(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml.TrimStart('\uFEFF'));
            root = ToElement(doc.DocumentElement);
        }

        public SecurityElement ToXml() { return root; }

        /// <summary>Values are stored escaped, as SecurityElement requires; Attribute() and Text give back the original text.</summary>
        static SecurityElement ToElement(XmlElement node)
        {
            var e = new SecurityElement(node.Name);
            foreach (XmlAttribute a in node.Attributes) e.AddAttribute(a.Name, SecurityElement.Escape(a.Value));
            string text = null;
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child is XmlElement el) e.AddChild(ToElement(el));
                else if (child is XmlText || child is XmlCDataSection) text += child.Value;
            }
            if (text != null) e.Text = SecurityElement.Escape(text);
            return e;
        }
    }
}
