using System;
using System.Collections;
using System.Xml;
namespace XAMLEditor
{
	public struct Color
	{
		public string name;
		public int value;
		
		public Color(string nameIn, int valueIn)
		{
			// "FFFFFFFF" parsed in base 16 gives the int -1, and "FF000000" gives -16777216, so
			// this range covers every value whose top byte is FF.
			int alpha = System.Convert.ToInt32("FFFFFFFF",16);
			int transparent = System.Convert.ToInt32("FF000000",16);
			name = nameIn;
			// A value outside that range is replaced with -1 (0xFFFFFFFF); for example, 0x00FF0000
			// becomes 0xFFFFFFFF.
			if(valueIn >= transparent && valueIn<=alpha)
				value = valueIn;
			else 
				value = alpha;
		}

		public Color(string nameIn, string valueIn)
		{
			int alpha = System.Convert.ToInt32("FFFFFFFF",16);
			int transparent = System.Convert.ToInt32("FF000000",16);
			name = nameIn;
			// Throws on text that is not hex; this is not caught here, so one bad value stops the
			// whole load.
			int localValueIn = System.Convert.ToInt32(valueIn, 16);
			if(localValueIn >= transparent && localValueIn<=alpha)
				value = localValueIn;
			else 
				value = alpha;
		}
	}

	/// <summary>
	/// Summary description for Colors.
	/// </summary>
	public class Colors
	{
		/// <summary>
		/// These are static, so building a new Colors replaces the table for every instance.
		/// </summary>
		private static ArrayList ColorsList;
		private static Object[] colors;
		private static int count;
		private string filepath;
		public Colors(string path)
		{
			filepath=path;
			Colors.ColorsList=new ArrayList();
			readXML_loadArrayList();
			Colors.count=ColorsList.Count;
			Colors.colors=new Object[Colors.count];
			for(int i=0; i<count; i++)
			{
				Colors.colors.SetValue(((Color)Colors.ColorsList[i]).name,i);
			}
		}

		public Object[] getAllColorNames()
		{
			return Colors.colors;
		}

		public string getColorsName(int colorValue)
		{
			for(int i=0; i<Colors.count; i++)
			{
				if(((Color)Colors.ColorsList[i]).value==colorValue)
				{
					return ((Color)Colors.ColorsList[i]).name;
				}
			}
			//Error, color value not found, return the empty string
			return "";
		}

		public int getColorsValue(string name)
		{
			for(int i=0; i<Colors.count; i++)
			{
				if(((Color)Colors.ColorsList[i]).name==name)
				{
					return ((Color)Colors.ColorsList[i]).value;
				}
			}
			//Error, color name not found, return 0 (transparent)
			return 0;
		}

		private void readXML_loadArrayList()
		{
			XmlDocument doc =new XmlDocument();
			doc.Load(this.filepath+"xml\\classes.xml");
					
			XmlNodeReader nodereader = new XmlNodeReader(doc);
			nodereader.ReadStartElement();
					
			do
			{
				// The loop stops at the first end element it reaches. Before that, the file is
				// expected to have a "name" and a "value" attribute on each property, or the
				// attribute searches never end.
				if (nodereader.NodeType == XmlNodeType.EndElement)
					break;
				//read down until you find the next property
				while(nodereader.Name!="property")
					nodereader.Read();
				nodereader.MoveToFirstAttribute();
				//read down to find the name attrib
				while(nodereader.Name!="name")
					nodereader.MoveToNextAttribute();
		
				//transparent entries are skipped
				if(nodereader.Value!="Transparent")
				{
					string name = nodereader.Value;
					//read down to find the value attrib	
					while(nodereader.Name!="value")
						nodereader.MoveToNextAttribute();
					//get the value of the value attribute
					string localValue = nodereader.Value;	
					Color newColor = new Color(name, localValue);
					ColorsList.Add(newColor);
				}
						
			}while (nodereader.Read());
			nodereader.Close();
		}
	}
}
