/*
 * Holds four strings describing a named attribute (name, type, value and comment) behind paired
 * setters and getters. AttributeComparer can sort instances by name, and Dispose blanks every
 * field.
 */
using System;

namespace XAMLEditor.Middleware
{
    public class Attribute
    {
		private string name;
		private string type;
		private string myvalue;
		private string comment;
		
		// Constructor
        public Attribute()
        {
            this.name = "";
            this.type = "";
            this.myvalue = "";
            this.comment = "";
        }

        // Constructor
        public Attribute(string inputname, string inputtype, string inputvalue)
        {
            // The comment field is not assigned here, so it stays null and getComment returns
            // null, whereas the parameterless constructor gives an empty string.
            this.name = inputname;
            this.type = inputtype;
            this.myvalue = inputvalue;            
        }

		// Setter/Getter (name):
		public void setName(string inputname)
		{
			this.name = inputname;
		}

		public string getName()
		{
			return this.name;
		}
		
		// Setter/Getter (type):
		public void setType(string inputtype)
		{
			this.type = inputtype;
		}

		public string getType()
		{
			return this.type;
		}
	
		// Setter/Getter (myvalue):
		public void setValue(string inputvalue)
		{
			this.myvalue = inputvalue;
		}

		public string getValue()
		{
			return this.myvalue;
		}

        public void setComment(string inputvalue)
        {
            this.comment = inputvalue;
        }

        public string getComment()
        {
            return this.comment;
        }


        // Deallocation of member variables
        public void Dispose()
        {
            // Resets the fields to empty strings rather than null, so every getter still returns a
            // non-null value afterwards.
            this.name = "";
            this.type = "";
            this.myvalue = "";
            this.comment = "";
        }
    }

}
