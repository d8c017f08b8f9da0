using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Carpa.Net;
using Galbenia.Web.Ajax;
using Galbenia.Windows.Controls;
using Tests.ClientFramework;
using Xunit;

// The proxies' tests and the client framework's set the one static server root
// (BrowserUtils.RootUri), so no two test classes run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Proxies
{
    public class ProxyServerAgreementTests
    {
        /// <summary>
        /// Every proxy of 009 is built and each of its methods called, through the framework's
        /// PageServiceProxy, against a loopback host that notes what arrives. Each proxy's path
        /// must name a page service of 005, and each call a [WebMethod] of it with the parameter
        /// names it sends. What 005 lacks is listed in server-gaps.txt (the server side's gaps,
        /// reported to the lead); anything else is a disagreement.
        /// </summary>
        [Fact]
        public void EveryProxyCallsAWebMethodOfItsServiceWithTheNamesItReads()
        {
            string root = RepositoryRoot();
            var services = ServerSources.Read(Path.Combine(root, "005_CarpaServer", "src"));
            var known = new HashSet<string>(File.ReadAllLines(Path.Combine(root, "tests", "Proxies", "server-gaps.txt")).Where(l => l.Length > 0 && !l.StartsWith("#")));
            var serializer = JavaScriptSerializer.CreateInstance();
            var arrived = new ConcurrentQueue<KeyValuePair<string, string>>();
            var problems = new SortedSet<string>();
            int pending = 0;

            using (LocalServer server = new LocalServer((path, body) =>
            {
                arrived.Enqueue(new KeyValuePair<string, string>(path, body));
                return LocalServer.Reply.Ok("null");
            }))
            {
                BrowserUtils.RootUri = server.Root;
                ServicePointManager.Expect100Continue = false;
                ServicePointManager.DefaultConnectionLimit = 16;
                var types = typeof(CarpaServer.Proxy.MainServiceProxy).Assembly.GetTypes();
                Parallel.ForEach(types, new ParallelOptions { MaxDegreeOfParallelism = 8 }, type =>
                {
                    if (!typeof(WebServiceProxy).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return;
                    var proxy = (WebServiceProxy)Activator.CreateInstance(type);
                    if (!services.ContainsKey(ServiceName(proxy.ServicePath))) lock (problems) problems.Add("class " + ServiceName(proxy.ServicePath));
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object[] args = method.GetParameters().Select(p => ArgumentFor(p.ParameterType, () => Interlocked.Decrement(ref pending))).ToArray();
                        bool async = method.GetParameters().Any(p => typeof(Delegate).IsAssignableFrom(p.ParameterType));
                        if (async) Interlocked.Increment(ref pending);
                        try { method.Invoke(proxy, args); }
                        catch (TargetInvocationException) { if (async) Interlocked.Decrement(ref pending); }
                    }
                });
                for (int waited = 0; Volatile.Read(ref pending) > 0 && waited < 600; waited++) Thread.Sleep(100);
            }

            foreach (var call in arrived)
            {
                int slash = call.Key.LastIndexOf('/');
                string service = ServiceName(call.Key.Substring(0, slash));
                string name = call.Key.Substring(slash + 1);
                var sent = serializer.Deserialize<Galbenia.Web.Script.HashObject>(call.Value);
                string[] keys = sent == null ? new string[0] : sent.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray();
                Dictionary<string, List<string[]>> methods;
                List<string[]> overloads;
                if (!services.TryGetValue(service, out methods)) continue;
                if (methods.TryGetValue(name, out overloads) && overloads.Any(o => o.OrderBy(k => k, StringComparer.Ordinal).SequenceEqual(keys))) continue;
                problems.Add("method " + service + "." + name + "(" + string.Join(", ", keys) + ")");
            }
            Assert.NotEmpty(arrived);
            Assert.Equal(new string[0], problems.Where(p => !known.Contains(p)).ToArray());
        }

        /// <summary>
        /// "CarpaServer/CarpaServer.Vch.SaleBillService.ajax" names CarpaServer.Vch.SaleBillService.
        /// </summary>
        static string ServiceName(string path)
        {
            string file = path.Substring(path.LastIndexOf('/') + 1);
            return file.EndsWith(".ajax") ? file.Substring(0, file.Length - 5) : file;
        }

        /// <summary>
        /// A default for each parameter; an empty object, and a list of one, for the proxies that
        /// send values taken out of what they are given; a callback that only counts itself done, so
        /// that the test waits for every async call's answer.
        /// </summary>
        static object ArgumentFor(Type type, Action done)
        {
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                MethodInfo invoke = type.GetMethod("Invoke");
                var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                Expression body = Expression.Block(Expression.Invoke(Expression.Constant(done)), Expression.Default(invoke.ReturnType));
                return Expression.Lambda(type, body, parameters).Compile();
            }
            if (type == typeof(Carpa.Collections.IHashObject)) return new Carpa.Collections.HashObject();
            if (type == typeof(System.Collections.IList)) return new System.Collections.ArrayList { new Carpa.Collections.HashObject() };
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        static string RepositoryRoot([CallerFilePath] string file = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));
        }
    }
}
