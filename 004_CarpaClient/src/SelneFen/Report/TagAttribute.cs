using System;

namespace SelneFen.Report
{
    /// <summary>
    /// Marks a report page's handler with the name of the button it serves
    /// ([Tag("ShowList")] on DoShowList, which InitPage binds to the button named "ShowList").
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class TagAttribute : Attribute
    {
        public TagAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The name of the button the handler serves.
        /// </summary>
        public string Name { get; private set; }
    }
}
