/*
 * Holds one column description: a caption, a data field and a type name. Each is a plain string
 * property over a private field, with no checks. All three start as null.
 */
namespace CarpaClient.Controls
{
    public class FXColumn
    {
        /// <summary>
        /// Nothing here ties caption, datafield and typename together; each is set on its own.
        /// </summary>
        private string caption;
        private string datafield;
        private string typename;

        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
            }
        }

        public string Datafield
        {
            get
            {
                return this.datafield;
            }
            set
            {
                this.datafield = value;
            }
        }

        public string Typename
        {
            get
            {
                return this.typename;
            }
            set
            {
                this.typename = value;
            }
        }
    }
}
