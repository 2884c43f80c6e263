/*
 * Holds an item's grid data read from XML: a position, a level and a size in rows and columns.
 * Parse lets the base class read its own attributes first, then reads the five integer attributes
 * through ParseInt. The properties only read the fields, so outside code cannot change these
 * values after parsing.
 */
using UnityEngine;

public class ItemInfo : XmlInfo
{
	private int _x;
	private int _y;
	private int _level;
	private int _rows;
	private int _cols;
	public ItemInfo() {}
	public ItemInfo(string assetName) : base(assetName) {}
	public ItemInfo(System.Xml.XmlDocument xml) : base(xml) {}
	public int x { get { return _x; } }
	public int y { get { return _y; } }
	public int level { get { return _level; } }
	public int rows { get { return _rows; } }
	public int cols { get { return _cols; } }
	public override void Parse(System.Xml.XmlNode xml) {
		base.Parse(xml);
		_x = this.ParseInt(xml.Attributes.GetNamedItem("x"));
		_y = this.ParseInt(xml.Attributes.GetNamedItem("y"));
		_level = this.ParseInt(xml.Attributes.GetNamedItem("level"));
		_rows = this.ParseInt(xml.Attributes.GetNamedItem("rows"));
		_cols = this.ParseInt(xml.Attributes.GetNamedItem("cols"));
	}
}
