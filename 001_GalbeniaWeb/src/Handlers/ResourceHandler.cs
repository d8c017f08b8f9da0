/*
 * Serves embedded and mapped web resources over HTTP and keeps a process-wide cache of the
 * assemblies they come from. A request names the resource in query key "r", or in the first query
 * value if "r" is empty. ProcessRequest asks the static ResourceManager for the item, answers
 * conditional GETs from its modified time, and writes either the plain or the gzip body.
 * Assemblies enter the synchronized cache through AddAssembly or through GetAssembly's lazy load,
 * and each one is registered through its AssemblyRegistrationAttribute before it is stored.
 * GetAssemblyResourceTag builds the "v=…&r=…" query that ProcessRequest later reads back. Every
 * lookup failure becomes an HttpException with status 404.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Web;

using Galbenia.Web.Common;
using Galbenia.Web.Configuration;
using Galbenia.Web.Script;

namespace Galbenia.Web.Handlers
{
    /// <summary>
    /// Web 资源请求映射的处理器
    /// </summary>
    public class ResourceHandler : IHttpHandler
    {
        /// <summary>
        /// Maps assembly name to loaded Assembly and is shared by all requests; reads take no lock,
        /// and the load-and-store path in GetAssembly locks it.
        /// </summary>
        private static readonly Hashtable assemblyCache;
        private static readonly ResourceManager resourceManager;
        /// <summary>
        /// Optional hook for loading assemblies; while it is null, GetAssembly falls back to
        /// Assembly.Load by name.
        /// </summary>
        private static IAssemblyLoader assemblyLoader;

        /// <summary>
        /// Runs once, before any static member is used, so the cache and the manager exist before
        /// the first request reaches the handler.
        /// </summary>
        static ResourceHandler()
        {
            ResourceHandler.assemblyCache = Hashtable.Synchronized(new Hashtable());
            ResourceHandler.resourceManager = new ResourceManager();
            Platform.Init();
        }

        internal static Hashtable AssemblyCache
        {
            get
            {
                return ResourceHandler.assemblyCache;
            }
        }


        internal static IAssemblyLoader AssemblyLoader
        {
            get
            {
                return ResourceHandler.assemblyLoader;
            }
            set
            {
                ResourceHandler.assemblyLoader = value;
            }
        }

        internal static ResourceManager ResourceManager
        {
            get
            {
                return ResourceHandler.resourceManager;
            }
        }

        /// <summary>
        /// The handler keeps no per-request state in instance fields, so ASP.NET may reuse one
        /// instance for many requests.
        /// </summary>
        bool System.Web.IHttpHandler.IsReusable
        {
            get { return true; }
        }

        /// <summary>
        /// Example: "?r=Core/a.js" uses "Core/a.js"; "?x=Core/a.js" has no "r", so the first query
        /// value is used; an empty query string gives a 404.
        /// </summary>
        void System.Web.IHttpHandler.ProcessRequest(System.Web.HttpContext context)
        {
            bool v1;
            System.Web.HttpRequest httpRequest;
            String s;

            httpRequest = context.Request;
            s = httpRequest.QueryString["r"];
            if(String.IsNullOrEmpty(s) && (httpRequest.QueryString.Count > 0))
            {
                s = httpRequest.QueryString[0];
            }

            v1 = String.IsNullOrEmpty(s);
            if(v1)
            {
                // Throw404 always throws, so the try block below never runs with an empty name.
                ResourceHandler.Throw404();
            }

            try
            {
                // Any non-empty "v" value, as written by GetAssemblyResourceTag, marks the
                // response as never expiring.
                ResourceHandler.ProcessRequest(context, ResourceHandler.ConverPath(s), !String.IsNullOrEmpty(httpRequest.QueryString["v"]));
            }
            catch (Exception exception)
            {
                InternalUtils.LogError("资源请求出错", exception, httpRequest);
                // A bare throw keeps the original stack trace after the error has been logged with
                // the request.
                throw;
            }
        }

        /// <summary>
        /// A name without ".." is returned unchanged; otherwise it is normalized with GetFullPath,
        /// the prefix that GetFullPath puts on a relative name is cut off with its separator, and
        /// separators are turned back into '/'.
        /// </summary>
        private static string ConverPath(string path)
        {
            if(!path.Contains(".."))
            {
                return path;
            }
            else
            {
                path = System.IO.Path.GetFullPath(path);
                string exeName = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath("1.2"));
                path = path.Remove(0, exeName.Length + 1);
                return path.Replace(System.IO.Path.DirectorySeparatorChar, '/');
            }
        }

        /// <summary>
        /// Writes one resource into a cleared response, either in full or as an empty body when the
        /// client's copy is still current, and picks gzip only when both the item and the client
        /// allow it.
        /// </summary>
        internal static void ProcessRequest(System.Web.HttpContext context, string path, bool neverExpires)
        {
            bool v;
            bool v1;
            Galbenia.Web.Handlers.ResourceItem resourceItem;
            System.Web.HttpResponse httpResponse;

            httpResponse = context.Response;
            // Clears anything written earlier in the pipeline so the body holds only this
            // resource.
            httpResponse.Clear();

            resourceItem = ResourceHandler.resourceManager.GetItem(context, path);
            v = true;
            // Only items from assemblies have a fixed modified time, so only they take part in
            // If-Modified-Since checks and get Last-Modified caching headers.
            if(resourceItem.IsInAssembly)
            {
                v = !InternalUtils.IsRequestNotModified(context, resourceItem.LastModifiedTime);
                if(v)
                {
                    InternalUtils.SetCacheLastModified(context, resourceItem.LastModifiedTime, neverExpires);
                }
            }
            else
            {
                // Items that do not come from an assembly are never stored by caches, so every
                // request fetches them again.
                httpResponse.Cache.SetNoStore();
            }

            // The processor runs even when the request is answered as not modified, before the
            // check that decides whether a body is written.
            if(null != resourceItem.ResourceProcessor)
            {
                resourceItem.ResourceProcessor.Process(context, path);
            }

            if(v)
            {
                httpResponse.ContentType = resourceItem.ContentType;
                // The inverted debug flag is passed as the IE6 switch: with debug scripts on, IE 6
                // never gets gzip.
                v1 = !GalbeniaWebSection.ApplicationSettings.EnableDebugJs;
                if(resourceItem.CompressionEnabled && ResourceHandler.IsCompressionEnabled(context, v1))
                {
                    httpResponse.AddHeader("Content-encoding", "gzip");
                    resourceItem.GzipContent.WriteTo(httpResponse.OutputStream);
                }
                else
                {
                    resourceItem.Content.WriteTo(httpResponse.OutputStream);
                }
            }
        }

        /// <summary>
        /// Example with gzip accepted: IE 7 yields true in both modes; IE 5 yields false in both;
        /// IE 6 on platform "WinXP" yields true only when supportIE6 is true. Without a gzip entry
        /// in Accept-Encoding the result is always false.
        /// </summary>
        internal static bool IsCompressionEnabled(System.Web.HttpContext context, bool supportIE6)
        {
            System.Web.HttpRequest httpRequest;
            System.Web.HttpBrowserCapabilities httpBrowserCapabilities;

            httpRequest = context.Request;
            httpBrowserCapabilities = httpRequest.Browser;
            if (!supportIE6)
            {
                return (ResourceHandler.IsGZipEncodingInAcceptList(httpRequest.Headers["Accept-encoding"]) && (!httpBrowserCapabilities.IsBrowser("IE") || (httpBrowserCapabilities.MajorVersion > 6)));
            }
            else
            {
                // The MajorVersion == 6 test is reached only once the browser is known to be IE 6
                // or older, so it picks out IE 6 alone.
                return (ResourceHandler.IsGZipEncodingInAcceptList(httpRequest.Headers["Accept-encoding"]) && (!(httpBrowserCapabilities.IsBrowser("IE") && (httpBrowserCapabilities.MajorVersion <= 6)) || ((httpBrowserCapabilities.MajorVersion == 6) && ResourceHandler.IsSupportedPlatform(httpBrowserCapabilities.Platform))));
            }
        }

        private static bool IsSupportedPlatform(string platform)
        {
            return ((platform == "WinXP") || (platform == "WinNT"));
        }

        /// <summary>
        /// Lowercases the header, splits it on commas and trims each entry, so "deflate, GZIP"
        /// matches; an entry carrying parameters such as "gzip;q=1.0" is not equal to "gzip" and
        /// does not match. A null or empty header gives false.
        /// </summary>
        public static bool IsGZipEncodingInAcceptList(string acceptEncodingHeader)
        {
            bool v;
            string[] strings;
            string s;
            int i;
            int i1;

            v = !String.IsNullOrEmpty(acceptEncodingHeader);
            if(v)
            {
                strings = acceptEncodingHeader.ToLowerInvariant().Split(new char[] { ',' });
                for(i = 0, i1 = strings.Length; i < i1; i++)
                {
                    s = strings[i];
                    if("gzip" == s.Trim())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the on-disk copy of a resource when the configured AssemblyResourcePaths maps
        /// this assembly to a folder and the file exists there; it returns null when no mapping or
        /// no file is found. A relative folder is resolved against the application base directory.
        /// </summary>
        internal static String GetLocalFilePath(String assemblyName, String fullFilename)
        {
            bool v;
            bool v1;
            string s;
            Hashtable hashtable;

            hashtable = GalbeniaWebSection.ApplicationSettings.AssemblyResourcePaths;

            if(null != hashtable)
            {
                s = (String)hashtable[assemblyName];
                if(null != s)
                {
                    v = !System.IO.Path.IsPathRooted(s);
                    if(v)
                    {
                        s = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, s);
                    }

                    // Request names use '/', so they are turned into platform separators before
                    // being combined and compared.
                    fullFilename = fullFilename.Replace('/', System.IO.Path.DirectorySeparatorChar);
                    s = System.IO.Path.Combine(s, fullFilename);
                    s = System.IO.Path.GetFullPath(s);
                    v1 = System.IO.File.Exists(s);
                    if(v1)
                    {
                        // Can throw on a letter-case mismatch, so a file found only because the
                        // file system ignores case is refused.
                        ResourceHandler.CheckFilenameConsistent(s, fullFilename);
                        return s;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Directory.GetFiles with the bare file name as pattern returns the name as it is stored
        /// on disk; anything other than exactly one match throws InvalidOperationException.
        /// </summary>
        private static void CheckFilenameConsistent(String path, String fullFilename)
        {
            bool v;
            string[] strings;
            string s;

            strings = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(path), System.IO.Path.GetFileName(path));
            v = (strings.Length == 1);
            if(!v)
            {
                throw new InvalidOperationException();
            }

            s = strings[0];
            // EndsWith compares case-sensitively. Example: a request for "Scripts/app.js" when
            // disk holds "scripts/App.js" throws a ScriptException quoting both names with '/'
            // separators.
            if(!s.EndsWith(fullFilename))
            {
                // Keeps only as many trailing characters of the real path as the requested name
                // has, so the message compares like with like.
                s = s.Substring((s.Length - fullFilename.Length));
                throw new ScriptException(String.Format("调用地址中“{0}”应与实际文件名“{1}”保持大小写一致", fullFilename.Replace(System.IO.Path.DirectorySeparatorChar, '/'), s.Replace(System.IO.Path.DirectorySeparatorChar, '/')));
            }
        }

        /// <summary>
        /// The resource path is assigned before the lookup, so the out value is set even though a
        /// missing stream ends in a 404.
        /// </summary>
        internal static Stream LoadResourceStream(Assembly assembly, String assemblyName, String fullFilename, out String resourcePath)
        {
            bool v;

            resourcePath = assemblyName + "/" + fullFilename;
            System.IO.Stream stream = ResourceUtils.LoadResourceStream(assembly, resourcePath);
            v = (stream != null);
            if(!v)
            {
                ResourceHandler.ThrowUnknownResource(resourcePath);
            }

            return stream;
        }

        private static void ThrowUnknownResource(string resourceName)
        {
            ResourceHandler.Throw404("资源“{0}”没找到", new object[] { resourceName });
        }

        /// <summary>
        /// Only the first AssemblyRegistrationAttribute declared on the assembly itself is used; an
        /// assembly without one is cached without registration.
        /// </summary>
        private static void RegisterAssembly(System.Reflection.Assembly assembly)
        {
            bool v;
            Galbenia.Web.Script.AssemblyRegistrationAttribute[] assemblyRegistrationAttributes;

            assemblyRegistrationAttributes = (Galbenia.Web.Script.AssemblyRegistrationAttribute[])assembly.GetCustomAttributes(typeof(Galbenia.Web.Script.AssemblyRegistrationAttribute), false);
            v = (assemblyRegistrationAttributes.Length > 0);
            if(v)
            {
                assemblyRegistrationAttributes[0].Register();
            }
        }

        /// <summary>
        /// A duplicate name throws. Registration runs before the cache insert, so an assembly whose
        /// registration throws is never cached.
        /// </summary>
        internal static void AddAssembly(string assemblyName, System.Reflection.Assembly assembly)
        {
            bool v;

            v = ResourceHandler.assemblyCache.ContainsKey(assemblyName);
            if(v)
            {
                throw new Exception(String.Format("程序集“{0}”已经注册过，不能重复注册", assemblyName));
            }

            ResourceHandler.RegisterAssembly(assembly);
            ResourceHandler.assemblyCache[assemblyName] = assembly;
        }

        /// <summary>
        /// Builds "v=&lt;version&gt;&amp;r=&lt;name&gt;", the two keys ProcessRequest reads; a
        /// changed assembly time gives a new version and thus a new URL.
        /// </summary>
        internal static string GetAssemblyResourceTag(string assemblyName)
        {
            return ("v=" + ResourceHandler.GetAssemblyVersionTag(assemblyName) + "&r=" + assemblyName);
        }

        internal static int GetAssemblyVersionTag(String assemblyName)
        {
            System.Reflection.Assembly assembly = ResourceHandler.GetAssembly(assemblyName);
            DateTime dt = InternalUtils.GetAssemblyModifiedTime(assembly);
            return InternalUtils.GetVersionTag(dt);
        }

        /// <summary>
        /// Looks for "&lt;name&gt;.dll" beside this handler's own assembly file and, when it
        /// exists, loads it and reads its modified time ahead of the first request; the returned
        /// time is not used here.
        /// </summary>
        internal static void PreloadAssembly(String assemblyName)
        {
            bool v;
            String s;
            System.Reflection.Assembly assembly;

            s = System.IO.Path.GetDirectoryName(new System.Uri(typeof(ResourceHandler).Assembly.GetName().CodeBase).LocalPath);
            v = System.IO.File.Exists(System.IO.Path.Combine(s, (assemblyName + ".dll")));
            if (v)
            {
                assembly = ResourceHandler.GetAssembly(assemblyName);
                InternalUtils.GetAssemblyModifiedTime(assembly);
            }
        }

        /// <summary>
        /// Double-checked lookup: a cached hit returns without locking; a miss locks the cache and
        /// looks again, so two threads that miss together load and register the assembly once.
        /// </summary>
        internal static System.Reflection.Assembly GetAssembly(String assemblyName)
        {
            bool v;
            bool v1;
            System.Reflection.Assembly assembly1;
            Hashtable assemblyCache;

            assembly1 = ((System.Reflection.Assembly)ResourceHandler.assemblyCache[assemblyName]);

            v=(null == assembly1);
            if(v)
            {
                try
                {
                    System.Threading.Monitor.Enter(assemblyCache = ResourceHandler.assemblyCache);
                    try
                    {
                        assembly1 = ((System.Reflection.Assembly)ResourceHandler.assemblyCache[assemblyName]);

                        v1=(null == assembly1);
                        if(v1)
                        {
                            if(null == AssemblyLoader)
                            {
                                assembly1=System.Reflection.Assembly.Load(assemblyName);
                            }
                            else
                            {
                                assembly1 = AssemblyLoader.Load(assemblyName);
                            }

                            // The entry is stored only after registration succeeds, so a failed
                            // attempt is tried again on the next call.
                            ResourceHandler.RegisterAssembly(assembly1);
                            ResourceHandler.assemblyCache[assemblyName] = assembly1;
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(assemblyCache);
                    }
                }
                catch(Exception exception0)
                {
                    // Any load or registration failure is turned into a 404 that keeps the cause
                    // as its inner exception.
                    ResourceHandler.Throw404(exception0);
                }
            }

            return assembly1;
        }

        internal static void Throw404()
        {
            throw ResourceHandler.Create404(null, null);
        }

        internal static void Throw404(string message, params object[] args)
        {
            throw ResourceHandler.Create404(String.Format(message, args), null);
        }

        private static void Throw404(Exception innerException)
        {
            throw ResourceHandler.Create404(null, innerException);
        }

        /// <summary>
        /// All 404 paths build their exception here; a null message gives the default text.
        /// </summary>
        private static Exception Create404(string message, Exception innerException)
        {
            return new System.Web.HttpException(404, (message == null) ? "This is an invalid resource request." : message, innerException);
        }

    }
}
