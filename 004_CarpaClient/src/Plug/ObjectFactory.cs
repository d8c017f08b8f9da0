/*
 * Creates objects through builders looked up by type full name, falling back to one shared
 * ObjectBuilder. Until AssemblyCache reports loaded, it uses plain Activator reflection instead.
 * Register records a builder under a name and then has that builder register the mapped class from
 * the given assembly.
 */
#region namespace

using System;
using System.Reflection;
using Carpa.Collections;
using CommonAttribute;

#endregion

namespace CarpaClient.Plug
{
    public static class ObjectFactory
    {
        private static IObjectBuilder _defaultFactory = new ObjectBuilder();

        private static IHashObject factoryMap = new HashObject();

        public static IHashObject FactoryMap
        {
            get { return factoryMap; }
        }

        public static IObjectBuilder Factory(string typeName)
        {
            // An unregistered name gets the shared default builder.
            return FactoryMap.GetValue<IObjectBuilder>(typeName, _defaultFactory);
        }

        /// <summary>
        ///     对象创建的统一入口
        /// </summary>
        /// <typeparam name="T">创建的对象类型</typeparam>
        /// <param name="type">创建的对象类型</param>
        /// <param name="args">参数列表</param>
        /// <returns></returns>
        public static T Create<T>(Type type, params Object[] args) where T : class
        {
            if (!AssemblyCache.IsLoaded)
            {
                // Before assemblies are loaded, builders are bypassed, and an instance not
                // assignable to T comes back as null.
                return Activator.CreateInstance(type, args) as T;
            }
            // Looks up by FullName, so a mapping registered under any other name is not found
            // here.
            return Factory(type.FullName).Builder<T>(type, args);
        }

        /// <summary>
        /// Creates an object of type T itself with the given constructor arguments, through the
        /// same builders.
        /// </summary>
        public static T Create<T>(params Object[] args) where T : class
        {
            return Create<T>(typeof(T), args);
        }

        //注册定义类
        public static void Register(String name, String mapClass, Assembly assembly, IObjectBuilder facotry)
        {
            // A null builder means the shared default builder.
            if (facotry == null) facotry = _defaultFactory;
            FactoryMap[name] = facotry;
            facotry.Register(name, mapClass, assembly);
        }

        public static void Register(String name, String mapClass, Assembly assembly)
        {
            Register(name, mapClass, assembly, _defaultFactory);
        }
    }
}
