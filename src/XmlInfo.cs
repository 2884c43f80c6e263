using System.Xml;
using UnityEngine;

/// <summary>
/// A record read from XML: from a text asset that Resources loads by name, or from a document.
/// The root element goes to Parse.
/// </summary>
public class XmlInfo
{
    public XmlInfo() {}

    public XmlInfo(string assetName)
    {
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(((TextAsset)Resources.Load(assetName)).text);
        Parse(xml.DocumentElement);
    }

    public XmlInfo(XmlDocument xml)
    {
        Parse(xml.DocumentElement);
    }

    public virtual void Parse(XmlNode xml) {}

    /// <summary>
    /// A missing attribute gives 0.
    /// </summary>
    protected int ParseInt(XmlNode node)
    {
        return node == null ? 0 : int.Parse(node.Value);
    }
}
