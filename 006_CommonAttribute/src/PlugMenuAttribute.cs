/*
 * Declares menu entries that a plug-in class adds or replaces: name, parent, replaced menu, GUID,
 * MDI flag, menu type, dynamic parameter type and order offset. AllowMultiple is true, so one
 * class can carry several entries. Each property just stores its value in its own field. The
 * MenuType enum next to it names the menu kinds.
 */
using System;

namespace CommonAttribute
{
    /// <summary>
    /// Inherited is false, so derived classes do not pick up their base class's menu entries
    /// through inherited attribute lookup.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class PlugMenuAttribute : Attribute
    {
        /// <summary>
        /// 菜单名称，如果是菜单单据的话，表名和实现类名一致，类名和菜单Guid以及单据类型#类名，菜单名称对应为菜单名称
        /// </summary>
        private string _menuname;
        /// <summary>
        /// 父菜单id .  若是单据菜单：单据类型#类名（==单据类型[语言][父菜单名称]），若不存在，则建立报表类型的父菜单
        /// </summary>
        private string _parentmenuid;
        /// <summary>
        /// 新菜单要替换掉的菜单
        /// </summary>
        private string _replacemenuid;

        /// <summary>
        /// 类名==智能键菜单的Guid
        /// </summary>
        private string _menuguid;

        /// <summary>
        /// 是否MDI菜单
        /// </summary>
        private int _ismdi;
        /// <summary>
        /// 菜单类型
        /// 1.单据 2.报表 3.基类
        /// </summary>
        private MenuType _menutype;

        /// <summary>
        /// 动态参数类型,如果是基类，则此参数不能为空
        /// </summary>
        private Type _DynamicParams;
        /// <summary>
        /// 菜单序号变化值 ,两种 +/-；数据库菜单序号默认值为0,
        /// 0则用替换原有菜单本身序号值,+或者-需要自动改变序号的话用此属性；
        /// </summary>
        private int _OrderOffset;

        /// <summary>
        /// Takes no arguments, so every value is set through named arguments, such as menuname =
        /// ..., menutype = MenuType.Report.
        /// </summary>
        public PlugMenuAttribute()
        {
        }
        public string menuname
        {
            get
            {
                return this._menuname;

            }
            set
            {
                _menuname = value;

            }
        }
        public string parentmenuid
        {
            get
            {
                return this._parentmenuid;

            }
            set
            {
                _parentmenuid = value;

            }
        }
        public string replacemenuid
        {
            get
            {
                return this._replacemenuid;
            }
            set
            {
                _replacemenuid = value;
            }
        }
        public string menuguid
        {
            get
            {
                return this._menuguid;
            }
            set
            {
                _menuguid = value;

            }
        }
        /// <summary>
        /// Held as an int rather than a bool, so any integer can be stored; the property does no
        /// range check.
        /// </summary>
        public int ismdi
        {
            get
            {
                return this._ismdi;

            }

            set
            {
                _ismdi = value;

            }
        }
        /// <summary>
        /// Left unset, this is MenuType.Bill, since that member has value 0.
        /// </summary>
        public MenuType menutype
        {
            get
            {
                return this._menutype;
            }
            set
            {
                _menutype = value;
            }
        }

        /// <summary>
        /// The setter accepts any Type or null; the field's rule for base-info menus is not checked
        /// here.
        /// </summary>
        public Type DynamicParams
        {
            get
            {
                return this._DynamicParams;
            }
            set
            {
                _DynamicParams = value;
            }
        }
        /// <summary>
        /// Signed, so both +2 and -1 can be given; left unset, it stays 0.
        /// </summary>
        public int OrderOffset
        {
            get
            {
                return this._OrderOffset;
            }
            set
            {
                _OrderOffset = value;
            }
        }
    }


    /// <summary>
    /// 菜单类型
    /// </summary>
    public enum MenuType
    {
        /// <summary>
        /// 单据菜单
        /// </summary>
        Bill = 0,
        /// <summary>
        /// 报表菜单
        /// </summary>
        Report = 1,
        /// <summary>
        /// 资料菜单
        /// </summary>
        Baseinfo = 2,
        /// <summary>
        /// 其他
        /// </summary>
        Other=3
    } 
}
