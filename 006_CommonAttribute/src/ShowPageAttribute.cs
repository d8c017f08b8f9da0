/*
 * Declares a class-level attribute that attaches page metadata to a class, which can be read back
 * through reflection: a bill type number, a URL, a bill name, and a page width and height. Every
 * property is a plain get/set over its own private field, with no validation or defaults beyond
 * the field defaults (0 or null).
 */
namespace CommonAttribute
{
    using System;

    /// <summary>
    /// AllowMultiple is false, so a class carries at most one; Inherited is false, so derived
    /// classes do not pick it up and must declare their own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ShowPageAttribute : Attribute
    {
        private int billType;
        private string url;
        private string billName;
        private int pageWidth;
        private int pageHeight;

        public int BillType
        {
            get
            {
                return this.billType;
            }
            set
            {
                this.billType = value;
            }
        }

        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }

        public string BillName
        {
            get
            {
                return this.billName;
            }
            set
            {
                this.billName = value;
            }
        }

        /// <summary>
        /// The width and height properties have lower-case names, so named arguments in an
        /// attribute usage must spell them that way, e.g. width = 800.
        /// </summary>
        public int width
        {
            get
            {
                return this.pageWidth;
            }
            set
            {
                this.pageWidth = value;
            }
        }

        public int height
        {
            get
            {
                return this.pageHeight;
            }
            set
            {
                this.pageHeight = value;
            }
        }
    }
}
