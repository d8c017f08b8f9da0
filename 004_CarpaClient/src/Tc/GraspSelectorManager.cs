/*
 * Registry that keys each selector type name to its list of SelectorMode entries; every
 * registration also passes the type to XWSelectorManager, so both registries use the same name.
 * FindSelector searches one type's list by mode name and returns a clone, so callers can change
 * the result without changing the stored list.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using GraspControls.Tc;

namespace CarpaClient.Tc
{
    /// <summary>
    /// 选择器管理器
    /// </summary>
    public class GraspSelectorManager : StaticUtils<string, List<SelectorMode>>  //每一个参照类型都对应一个寻址集合
    {
        #region 重写
        /// <summary>
        /// 注册一个选择器类型
        /// </summary>
        /// <param name="typeName">类型名称</param>
        /// <param name="modes">寻址集合</param>
        /// <param name="selectorType">选择器类型</param>
        public static void RegisterSelector(string typeName, List<SelectorMode> modes, Type selectorType)
        {
            // XWSelectorManager is called first, so if that call throws, the mode list is not
            // stored.
            XWSelectorManager.RegisterSelector(typeName, selectorType);
            StaticUtils<string, List<SelectorMode>>.Register(typeName, modes);
        }

        /// <summary>
        /// 注册一个选择器类型
        /// </summary>
        /// <param name="typeName">类型名称</param>
        /// <param name="modes">寻址集合</param>
        /// <param name="selectorType">选择器类型</param>
        /// <param name="displayName">显示名称</param>
        /// <param name="selectorKind">选择器类别</param>
        public static void RegisterSelector(string typeName, List<SelectorMode> modes, Type selectorType, string displayName, XWSelectorKind selectorKind, string baseInfoTypeName)
        {
            // Same as the other overload, but also passes display name, kind and base info type
            // name to XWSelectorManager.
            XWSelectorManager.RegisterSelector(typeName, selectorType, displayName, selectorKind, baseInfoTypeName);
            StaticUtils<string, List<SelectorMode>>.Register(typeName, modes);
        }
        #endregion

        #region 扩展方法

        /// <summary>  
        /// 根据类型名称和方式名称查找相应的选中方式,没有该方式则返回null
        /// </summary> 
        /// <param name="typeName">标识类型</param> 
        /// <param name="modeName">方式名称</param> 
        /// <returns></returns>
        public static SelectorMode FindSelector(string typeName, string modeName)
        {
            // An unregistered type name gives null.
            var list = Find(typeName);
            if (list == null)
                return default(SelectorMode);
            // Returns the first entry whose ModeName equals modeName by exact, case-sensitive
            // string comparison.
            foreach (var item in list)
                if (item.ModeName == modeName)
                    return item.Clone(); //这一句代码也就是这个方法和父类的方法的区别(返回item的副本避免引用问题)
            // No matching mode name also gives null.
            return null;
        }
        #endregion
    }
}
