/*
 * Holds a map value; XmlIgnore keeps default_map out of XmlSerializer output.
 */
using System.Xml.Serialization;

namespace TestRTM
{
	public class StateBSVCHK
	{
		public int map;
		[XmlIgnore]
		public int default_map;

		public StateBSVCHK()
		{ }
	}
}
