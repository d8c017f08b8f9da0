/*
 * Turns request paths of the form assembly/file into ResourceItem objects, choosing a ResourceType
 * by file extension from a static map filled in the static constructor and extendable through
 * RegisterResourceType. GetItem checks a synchronized cache; on a miss DoGetItem parses the path
 * with ParseUrl, looks up the type, and opens the content either from a local file while debugging
 * or from the assembly. Only items loaded from an assembly are cached, so local files are reopened
 * on each request.
 */
using System;
using System.IO;
using System.Web;
using System.Collections;
using System.Reflection;

namespace Galbenia.Web.Handlers
{
    internal class ResourceManager
    {
        private static readonly ResourceTypeMap resourceTypeMap;
        private static readonly Hashtable itemCache;
        static ResourceManager()
        {
            resourceTypeMap = new ResourceTypeMap();
            // The synchronized wrapper lets GetItem read without locking; new entries are added
            // under a lock on this same object.
            itemCache = Hashtable.Synchronized(new Hashtable());

            // 添加默认定义
            resourceTypeMap.Add(".js", new JavaScriptResouce(JavaScriptResouce.JavaScriptContentType));
            // Only .js and .css use ResourceType subclasses that rewrite content; the other
            // entries give a content type plus the optional flags taken by Add.
            resourceTypeMap.Add(".gif", "image/gif", false, false);
            resourceTypeMap.Add(".jpg", "image/jpeg", false, false);
            resourceTypeMap.Add(".jpeg", "image/jpeg", false, false);
            resourceTypeMap.Add(".png", "image/x-png", false, false);
            resourceTypeMap.Add(".css", new StyleSheetResouce("text/css; charset=gb2312"));
            resourceTypeMap.Add(".htm", "text/html");
            resourceTypeMap.Add(".html", "text/html");
            resourceTypeMap.Add(".xml", "text/xml");
            resourceTypeMap.Add(".txt", "text/plain");
            resourceTypeMap.Add(".zip", "application/x-zip-compressed", false);
            resourceTypeMap.Add(".gz", "application/x-gzip", false);
            resourceTypeMap.Add(".pdf", "application/pdf");
            resourceTypeMap.Add(".xls", "application/x-msexcel");
            resourceTypeMap.Add(".swf", "application/x-shockwave-flash", false);
            resourceTypeMap.Add(".mp3", "audio/mpeg", false);
            resourceTypeMap.Add(".mid", "audio/mid");
        }

        internal static void RegisterResourceType(string extension, string contentType)
        {
            if (string.IsNullOrEmpty(extension)) throw new ArgumentNullException("extension");
            if (string.IsNullOrEmpty(contentType)) throw new ArgumentNullException("contentType");
            resourceTypeMap.Add(extension, contentType);
        }

        /// <summary>
        /// Double-checked lookup: the first read skips the lock for cached paths, and the second
        /// read inside the lock keeps two threads from both building and storing the same item.
        /// Keys are the raw path, so paths differing only in case are cached separately.
        /// </summary>
        internal ResourceItem GetItem(HttpContext context, string path)
        {
            ResourceItem item = (ResourceItem)itemCache[path];
            if (item == null)
            {
                lock (itemCache)
                {
                    item = (ResourceItem)itemCache[path];
                    if (item == null)
                    {
                        item = DoGetItem(context, path);
                        if (item.IsInAssembly)
                        {
                            // Items read from local files are not stored, so edits to them show on
                            // the next request.
                            itemCache[path] = item;
                        }
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Splits at the first slash: "MyAsm/scripts/a.js" gives assemblyName "MyAsm" and
        /// fullFilename "scripts/a.js". Empty paths, paths with no slash or a leading slash (p
        /// &lt;= 0), and paths ending right after the first slash are passed to Throw404.
        /// </summary>
        internal static void ParseUrl(string path, out string assemblyName, out string fullFilename)
        {
            if (string.IsNullOrEmpty(path))
            {
                ResourceHandler.Throw404();
            }
            int p = path.IndexOf('/');
            if (p <= 0)
            {
                ResourceHandler.Throw404("“{0}”没有指定程序集", path);
            }

            assemblyName = path.Substring(0, p);
            fullFilename = path.Substring(p + 1);
            if (string.IsNullOrEmpty(fullFilename))
            {
                ResourceHandler.Throw404("“{0}”没有指定文件", path);
            }
        }

        /// <summary>
        /// Optional static hook; while null, DoGetItem takes the assembly's modified time from
        /// InternalUtils instead.
        /// </summary>
        private static IResourceModifiedTimeGetter _ResourceModifiedTimeGetter;
        internal static IResourceModifiedTimeGetter ResourceModifiedTimeGetter
        {
            get { return _ResourceModifiedTimeGetter; }
            set { _ResourceModifiedTimeGetter = value; }
        }

        private ResourceItem DoGetItem(HttpContext context, string path)
        {
            string assemblyName, fullFilename;
            ParseUrl(path, out assemblyName, out fullFilename);

            int p = fullFilename.LastIndexOf('/');
            string filename = !(p > 0 && p != fullFilename.Length - 1) ? fullFilename.Substring(p + 1) : fullFilename;
            string extension = Path.GetExtension(filename);

            if (string.IsNullOrEmpty(extension))
            {
                ResourceHandler.Throw404("“{0}”没有指定扩展名", filename);
            }
            // Lowercased so ".JS" and ".js" find the same map entry.
            extension = extension.ToLower();

            ResourceType resourceType = resourceTypeMap.GetResourceType(extension);
            if (resourceType == null)
            {
                ResourceHandler.Throw404("不支持扩展名“{0}”", extension);
            }

            // 尝试开发调试模式
            Stream stream = null;
            bool isInAssembly = true;
            // Only the assembly branch replaces this, so items from local files carry the time
            // they were loaded.
            DateTime modifiedTime = DateTime.Now;
            // A local file is tried only when the request has debugging enabled and the type's
            // CheckLocalFile is set; if GetLocalFilePath returns null, loading falls through to
            // the assembly.
            if (context.IsDebuggingEnabled && resourceType.CheckLocalFile)
            {
                string localFile =  ResourceHandler.GetLocalFilePath(assemblyName, fullFilename);
                if (localFile != null)
                {
                    stream = new FileStream(localFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                    isInAssembly = false;
                }
            }

            // 开发调试模式失败了，而是从程序集中加载
            if (isInAssembly)
            {
                Assembly assembly = ResourceHandler.GetAssembly(assemblyName);
                
                modifiedTime = ResourceModifiedTimeGetter == null ?
                    Galbenia.Web.Common.InternalUtils.GetAssemblyModifiedTime(assembly) :
                    ResourceModifiedTimeGetter.GetResourceModifiedTime(assemblyName, fullFilename);
                
                string fullName;
                stream = ResourceHandler.LoadResourceStream(assembly, assemblyName, fullFilename, out fullName);
            }

            // Rejoins the parsed parts, e.g. "MyAsm" and "scripts/a.js" give "MyAsm/scripts/a.js".
            string id = assemblyName + "/" + fullFilename;
            return new ResourceItem(context, id, resourceType, stream, isInAssembly, modifiedTime);
        }

    }
    
}
