using System.Windows.Forms;

namespace XAMLEditor.Data
{
	/// <summary>
	/// This enum was created to indicate the state of the operation for the generic form
	/// </summary>
    public enum formOperation
    {
        /// <summary>
        /// The explicit values keep each member's number fixed, so anything stored or compared as
        /// an integer still matches if members are reordered.
        /// </summary>
        SELECT = 0,
        DELETE = 1,
        ADD_DELETE = 2,
        YES_NO = 3,
        ATT_PROP = 4,
        NULL = 5
    }

	/// <summary>
	/// This enum was created for when we need to store what type of form is being displayed in the generic form
	/// </summary>
    public enum formType
    {
        ELEMENT = 0,
        CATEGORY = 1,
        MENUITEM = 2,
        ATTRIBPROP = 3,
        ATTRIBUTE = 4,
        PROPERTY = 5,
        NULL = 6,
        /// <summary>
        /// SUBMENU comes after NULL, so NULL is not the highest value here.
        /// </summary>
        SUBMENU = 7
    }

    /// <summary>
    /// This enum can be used to differentiate between the two different node types
    /// </summary>
    public enum nodeType
    {
        MENUITEM = 0,
        CATEGORY = 1
    }

    public enum operationType
    {
        DELETE = 0,
        INSERT = 1,
        READ = 2,
        WRITE = 3,
        NULL = 4
    }

}
