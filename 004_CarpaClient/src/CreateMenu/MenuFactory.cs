/*
 * Creates a menu object by reflection from the assembly that holds this factory. The type name is
 * NameSpace plus ClassName, so ClassName must be set before ReturnMenu is called. Names whose
 * first '|' segment is "ORD" are routed to OrderMenu, with the full name handed over through a
 * static field.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.IM;
using System.Reflection;

namespace CarpaClient.CreateMenu
{
    public class MenuFactory<T>
    {
        public MenuFactory()
        {
            // By default NameSpace is the factory's own namespace, CarpaClient.CreateMenu, where
            // the menu classes live.
            this.NameSpace = this.GetType().Namespace;
        }

        private string menuClassName;

        public string ClassName
        {
            set { menuClassName = value; }
            get { return menuClassName; }
        }

        private string _nameSpace;

        public string NameSpace
        {
            set { _nameSpace = value; }
            get { return _nameSpace; }
        }

        public T ReturnMenu()
        {
            // When ZCFlag is "1" and either DogNo or ZCDate is empty, ClassName is ignored and no
            // requested menu class is built.
            if (SysData1.ZCFlag == "1" && (string.IsNullOrEmpty(SysData1.DogNo) || string.IsNullOrEmpty(SysData1.ZCDate)))
                return (T)this.GetType().Assembly.CreateInstance(string.Format("{0}.{1}", string.Empty, string.Empty));
            string[] arrMenu = this.ClassName.Split('|');
            // Example: "ORD|x" stores "ORD|x" in OrderMenu.webmenuname and then overwrites
            // ClassName with "OrderMenu". A second call on the same factory therefore takes the
            // non-ORD path.
            if (arrMenu[0] == "ORD")
            {
                OrderMenu.webmenuname = this.ClassName;
                this.ClassName = "OrderMenu";
            }
            // Assembly.CreateInstance returns null when no type has this name.
            return (T)this.GetType().Assembly.CreateInstance(string.Format("{0}.{1}", this.NameSpace, this.ClassName));
        }
    }
}
