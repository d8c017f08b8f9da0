using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Web;

namespace Galbenia.Web.Handlers
{
    /// <summary>
    /// How resources of one extension are served: content type, whether they are gzipped, and
    /// whether a local file replaces the embedded one while debugging. Process may rewrite the
    /// content once, when the item is loaded.
    /// </summary>
    internal class ResourceType
    {
        private readonly string contentType;
        private readonly bool compressionEnabled;
        private readonly bool checkLocalFile;

        internal ResourceType(string contentType)
            : this(contentType, true, true)
        {
        }

        internal ResourceType(string contentType, bool compressionEnabled)
            : this(contentType, compressionEnabled, true)
        {
        }

        internal ResourceType(string contentType, bool compressionEnabled, bool checkLocalFile)
        {
            this.contentType = contentType;
            this.compressionEnabled = compressionEnabled;
            this.checkLocalFile = checkLocalFile;
        }

        internal string ContentType { get { return contentType; } }

        internal bool CompressionEnabled { get { return compressionEnabled; } }

        internal bool CheckLocalFile { get { return checkLocalFile; } }

        internal virtual MemoryStream Process(HttpContext context, string url, MemoryStream content)
        {
            return content;
        }
    }

    /// <summary>
    /// Style sheets: served as they are, gzipped.
    /// </summary>
    internal class StyleSheetResouce : ResourceType
    {
        internal StyleSheetResouce(string contentType)
            : base(contentType)
        {
        }
    }

    /// <summary>
    /// Work that a resource type does on every request for its items (headers and the like).
    /// </summary>
    internal interface IResourceRequestProcessor
    {
        void Process(HttpContext context, string path);
    }

    /// <summary>
    /// Rewrites a script before it is served; includeEnd tells whether the loaded-notification
    /// footer is appended.
    /// </summary>
    public interface IJavaScriptResourceProcessor
    {
        string ModifyContent(string url, MemoryStream content, out bool includeEnd);
    }

    /// <summary>
    /// Gives the modified time of a resource, instead of its assembly's file time.
    /// </summary>
    public interface IResourceModifiedTimeGetter
    {
        DateTime GetResourceModifiedTime(string assemblyName, string fullFilename);
    }

    internal sealed class ResourceTypeMap
    {
        private readonly Hashtable types = Hashtable.Synchronized(new Hashtable(StringComparer.OrdinalIgnoreCase));

        internal void Add(string extension, ResourceType type)
        {
            types[extension] = type;
        }

        internal void Add(string extension, string contentType)
        {
            Add(extension, new ResourceType(contentType));
        }

        internal void Add(string extension, string contentType, bool compressionEnabled)
        {
            Add(extension, new ResourceType(contentType, compressionEnabled));
        }

        internal void Add(string extension, string contentType, bool compressionEnabled, bool checkLocalFile)
        {
            Add(extension, new ResourceType(contentType, compressionEnabled, checkLocalFile));
        }

        internal ResourceType GetResourceType(string extension)
        {
            return (ResourceType)types[extension];
        }
    }

    /// <summary>
    /// A loaded resource: its processed content, and that content gzipped when its type allows.
    /// </summary>
    internal sealed class ResourceItem
    {
        private readonly string id;
        private readonly ResourceType resourceType;
        private readonly bool isInAssembly;
        private readonly DateTime lastModifiedTime;
        private readonly MemoryStream content;
        private readonly MemoryStream gzipContent;

        internal ResourceItem(HttpContext context, string id, ResourceType resourceType, Stream stream, bool isInAssembly, DateTime lastModifiedTime)
        {
            this.id = id;
            this.resourceType = resourceType;
            this.isInAssembly = isInAssembly;
            this.lastModifiedTime = lastModifiedTime;
            MemoryStream raw = new MemoryStream();
            using (stream)
            {
                stream.CopyTo(raw);
            }
            content = resourceType.Process(context, id, raw);
            if (resourceType.CompressionEnabled)
            {
                gzipContent = new MemoryStream();
                using (GZipStream gzip = new GZipStream(gzipContent, CompressionMode.Compress, true))
                {
                    content.WriteTo(gzip);
                }
            }
        }

        internal string Id { get { return id; } }
        internal bool IsInAssembly { get { return isInAssembly; } }
        internal DateTime LastModifiedTime { get { return lastModifiedTime; } }
        internal string ContentType { get { return resourceType.ContentType; } }
        internal bool CompressionEnabled { get { return resourceType.CompressionEnabled; } }
        internal MemoryStream Content { get { return content; } }
        internal MemoryStream GzipContent { get { return gzipContent; } }
        internal IResourceRequestProcessor ResourceProcessor { get { return resourceType as IResourceRequestProcessor; } }
    }
}
