/*
 * Creates objects by type, optionally swapping the requested type for a class registered under its
 * full name in another assembly. Register stores the replacement; Builder looks up the requested
 * type's FullName, creates the replacement or the original with the given constructor arguments,
 * and casts the result with as, so a mismatch yields null. A replaced page action then gets its
 * form's page ID from the original name.
 */
using System;
using System.Reflection;
using CommonAttribute;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// 对象的创建
    /// </summary>
    public class ObjectBuilder:IObjectBuilder
    {
        private class MapEntity
        {
            public string MapClass { get; set; }
            public Assembly TargetAssembly { get; set; }
        }

        private IHashObject _map = new  HashObject();

        /// <summary>
        /// 注册映射
        /// </summary>
        /// <param name="name"></param>
        /// <param name="mapClass"></param>
        /// <param name="assembly"></param>
        public void Register(string name, string mapClass, Assembly assembly)
        {        
            _map[name] = new MapEntity { MapClass = mapClass,TargetAssembly=assembly};
        }

        public T Builder<T>(Type type,params object[] args) where T : class
        {
                string oldName = type.FullName;
                bool useMap = false;
                if (_map.ContainsKey(oldName))
                {
                    var mapEntity =_map.GetValue<MapEntity>(oldName);
                    type = mapEntity.TargetAssembly.GetType(mapEntity.MapClass);
                    useMap = true;
                }
                var target = Activator.CreateInstance(type, args) as T;
                if (useMap && target is PageAction)
                {
                    var pAction = target as PageAction;
                    // Drops the last six characters and appends Form, so CarpaClient.SA.FooAction
                    // becomes CarpaClient.SA.FooForm. The replacement then keeps the original
                    // page's ID.
                    pAction.Form.InternalID = pAction.Form.GetPageID(false, oldName.Substring(0, oldName.Length - 6) + "Form");
                }
                return target;

        }
    }
}
