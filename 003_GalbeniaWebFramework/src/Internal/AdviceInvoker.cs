/*
 * Wraps a facade's target object in a dynamic proxy that runs configured advices around each
 * interface call. ProcessAdvices returns the target unchanged when the facade has no advices.
 * Otherwise every proxied call goes through DoInvoke, which runs the matching Before advices, then
 * one matching Around interceptor or the target method itself, then the After advices with the
 * result. Advices match a call by method name alone, so all overloads of a name share them, and
 * each matching advice class is instantiated anew on every call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
namespace Galbenia.Web.Framework.Internal
{
    using Models.Server;
    class AdviceInvoker : MethodInvoker
    {
        IList<Advice> advices;
        internal AdviceInvoker(IList<Advice> advices, Type intfType, object target)
            : base(intfType, target)
        {
            this.advices = advices;
        }
        internal static object ProcessAdvices(Facade facade, Type intfType, object target)
        {
            IList<Advice> advices = facade.Advices;
            if (advices == null || advices.Count == 0)
            {
                return target;
            }

            DynamicProxy dp = new DynamicProxy();

            // The proxy maps each call to a MethodInfo through the base MethodInvoker, then hands
            // it to this instance's DoInvoke.
            return dp.Create(intfType, new AdviceInvoker(advices, intfType, target));
        }
        protected override object DoInvoke(MethodInfo method, object[] args, object proxy)
        {
            this.InvokeBefore(args, method);

            // If this step throws, the exception propagates and no After advice runs.
            object returnValue = this.InvokeAround(args, method, proxy);

            // After advices see whatever the Around step returned, including a value an
            // interceptor produced without calling the target.
            this.InvokeAfter(args, returnValue, method);

            return returnValue;
        }

        #region Before
        private void InvokeBefore(object[] args, MethodInfo method)
        {
            foreach (Advice advice in advices)
            {
                // Advice 支持接口方法的规则是 Advice.Method 必须是接口方法的名字
                if (advice.Kind == AdviceKind.Before && method.Name == advice.Method)
                {
                    this.InvokeBefore(advice, args, method);
                }
            }
        }
        /// <summary>
        /// Resolves the advice's configured type through ObjectFactory, passing the plugin that
        /// Facade.DoInit assigned and the interface the advice is expected to implement.
        /// </summary>
        private static Type GetType(Advice advice, Type intfType)
        {
            return ObjectFactory.GetType(advice.Plugin, advice.TypeAssemblyName, advice.TypeFullName,intfType);
        }
        private void InvokeBefore(Advice advice, object[] args, MethodInfo method)
        {
            Type type = GetType(advice, typeof(IMethodBeforeAdvice));
            // Activator.CreateInstance needs a public parameterless constructor, and a type that
            // doesn't implement IMethodBeforeAdvice fails at this cast.
            IMethodBeforeAdvice methodBefore = (IMethodBeforeAdvice)Activator.CreateInstance(type);
            // Before advices get the real target and the same argument array later passed to the
            // target, so changes to its elements reach the call.
            methodBefore.Before(Target, args);
        }
        #endregion

        #region AfterReturning
        private void InvokeAfter(object[] args, object returnValue, MethodInfo method)
        {
            foreach (Advice advice in advices)
            {
                // Advice 支持接口方法的规则是 Advice.Method 必须是接口方法的名字
                if (advice.Kind == AdviceKind.After && method.Name == advice.Method)
                {
                    this.InvokeAfter(advice, args, returnValue, method);
                }
            }
        }
        private void InvokeAfter(Advice advice, object[] args, object returnValue, MethodInfo method)
        {
            Type type = GetType(advice, typeof(IAfterReturningAdvice));
            IAfterReturningAdvice after = (IAfterReturningAdvice)Activator.CreateInstance(type);
            after.AfterReturning(Target, args, returnValue);
        }
        #endregion
        #region Around
        private object InvokeAround(object[] args, MethodInfo method, object proxy)
        {
            foreach (Advice advice in advices)
            {
                // Advice 支持接口方法的规则是 Advice.Method 必须是接口方法的名字
                if (advice.Kind == AdviceKind.Around && method.Name == advice.Method)
                {
                    // Only the first Around advice in list order is used; Facade.DoInit rejects a
                    // facade with more than one.
                    return this.InvokeAround(advice, args, method, proxy);
                }
            }
            return this.InvokeInternal(method, args, proxy);
        }
        /// <summary>
        /// Calls the target with no advice; Proceed uses this so an interceptor's Proceed doesn't
        /// re-enter the advice chain.
        /// </summary>
        internal object InvokeInternal(MethodInfo method, object[] args, object proxy)
        {
            return base.DoInvoke(method, args, proxy);
        }
        private object InvokeAround(Advice advice, object[] args, MethodInfo method, object proxy)
        {
            Type type = GetType(advice, typeof(IMethodInterceptor));
            IMethodInterceptor intercept = (IMethodInterceptor)Activator.CreateInstance(type);
            // The interceptor decides whether and when Proceed reaches the target, and its return
            // value becomes the call's result.
            return intercept.Invoke(new MethodInvocation(this, args, method, proxy));
        }

        /// <summary>
        /// Describes one intercepted call to the interceptor; each Proceed call invokes the target
        /// again with the same args array.
        /// </summary>
        class MethodInvocation : IMethodInvocation
        {
            AdviceInvoker invoker;
            object[] args;
            MethodInfo method;
            object proxy;
            public MethodInvocation(AdviceInvoker invoker, object[] args, MethodInfo method, object proxy)
            {
                this.invoker = invoker;
                this.args = args;
                this.method = method;
                this.proxy = proxy;
            }
            public object Target
            {
                get { return invoker.Target; }
            }
            public object[] Args
            {
                get { return args; }
            }
            public MethodInfo Method
            {
                get { return method; }
            }
            public object Proxy
            {
                get { return proxy; }
            }

            public object Proceed()
            {
                return invoker.InvokeInternal(this.Method, this.Args, this.Proxy);
            }
        }
        #endregion
    }
}
