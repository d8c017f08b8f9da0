/*
 * Base proxy call handler that maps a method index from the proxy back to a MethodInfo of the
 * interface and invokes it on the target by reflection. The method array for each interface type
 * is built once and shared by all instances through a static cache. DoInvoke is the override point
 * AdviceInvoker uses to wrap the call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
namespace Galbenia.Web.Framework.Internal
{
    class MethodInvoker : IMethodInvoker
    {
        Type intfType;
        object target;
        internal MethodInvoker(Type intfType, object target)
        {
            if (intfType == null)
                throw new ArgumentNullException("intfType");
            if (target == null)
                throw new ArgumentNullException("target");

            this.intfType = intfType;
            this.target = target;
        }
        /// <summary>
        /// methodIndex indexes the methods of intfType's base interfaces, last first, then its own,
        /// the order in which the proxy numbers them (an interface's GetMethods() holds only its
        /// own declared methods).
        /// </summary>
        object IMethodInvoker.Invoke(object proxy, int methodIndex, object[] args)
        {
            MethodInfo method = GetMethods()[methodIndex];
            return DoInvoke(method, args, proxy);
        }
        protected virtual object DoInvoke(MethodInfo method, object[] args, object proxy)
        {
            // Exceptions thrown by the target method arrive wrapped in TargetInvocationException.
            return method.Invoke(target, args);
        }

        protected object Target
        {
            get { return target; }
        }

        #region intfMethodsCache
        static readonly Dictionary<Type, MethodInfo[]> methodsCache = new Dictionary<Type, MethodInfo[]>();

        private MethodInfo[] GetMethods()
        {
            MethodInfo[] methods;
            if (!methodsCache.TryGetValue(intfType, out methods))
            {
                lock (methodsCache)
                {
                    // Checked again under the lock so a thread that waited reuses the array
                    // another thread stored.
                    if (!methodsCache.TryGetValue(intfType, out methods))
                    {
                        List<MethodInfo> list = new List<MethodInfo>();
                        Type[] baseTypes = intfType.GetInterfaces();
                        for (int i = baseTypes.Length - 1; i >= 0; i--)
                            list.AddRange(baseTypes[i].GetMethods());
                        list.AddRange(intfType.GetMethods());
                        methods = list.ToArray();
                        methodsCache[intfType] = methods;
                    }
                }
            }
            return methods;
        }
        #endregion
    }
}
