/*
 * RowGroup gives each row-group element its own Rows collection, created with the instance. Body
 * is the concrete group that Table reads its rows from.
 */
namespace MSAvalon.Windows.Documents
{
    public abstract class RowGroup : FrameworkContentElement
    {
        public RowGroup()
        {
        }

        private RowCollection _rows = new RowCollection();
        public RowCollection Rows
        {
            get
            {
                return _rows;
            }
        }
    }

    public class Body : RowGroup
    {
        public Body()
        {
        }
    }
}
