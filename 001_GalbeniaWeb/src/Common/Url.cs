using System;
using System.IO;
using Galbenia.Common;

namespace Galbenia.Web.Common
{
    public sealed class Url
    {
        public const string UrlSchemeFile = "file";
        public const string UrlSchemeResource = "cp";

        private const char ResourceSeparatorChar = '/';

        private UrlScheme scheme;
        private string schemeName;
        private string localPath;
        private char pathSeparatorChar;
        private string url;

        public Url(string url)
        {
            string ResourcePrefix = GetSchemePrefix(UrlSchemeResource);
            if (url.StartsWith(ResourcePrefix))
            {
                InitResource(url.Substring(ResourcePrefix.Length));
            }
            else if (url.IndexOf('/') >= 0)
            {
                InitResource(url);
            }
            else
            {
                InitFile(url);
            }
        }

        public Url(UrlScheme scheme, string path)
        {
            switch (scheme)
            {
                case UrlScheme.File:
                    InitFile(path);
                    break;
                case UrlScheme.Resource:
                    InitResource(path);
                    break;
            }
        }

        public UrlScheme Scheme
        {
            get { return scheme; }
        }

        public string LocalPath
        {
            get { return localPath; }
        }

        private static string GetSchemePrefix(string schemeName)
        {
            return schemeName + "://";
        }

        public override string ToString()
        {
            return GetSchemePrefix(schemeName) + url;
        }

        private void InitFile(string path)
        {
            scheme = UrlScheme.File;
            schemeName = UrlSchemeFile;
            localPath = Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            pathSeparatorChar = Path.DirectorySeparatorChar;
            url = localPath.Replace(Path.DirectorySeparatorChar, '/');
        }

        private void InitResource(string path)
        {
            scheme = UrlScheme.Resource;
            schemeName = UrlSchemeResource;
            localPath = path;
            pathSeparatorChar = ResourceSeparatorChar;
            url = localPath;
        }

        public Url Combine(string relativePath)
        {
            string newLocalPath;

            // Without "~/", the relative path is resolved against this path itself, so a directory
            // base must end with a separator, as GetBaseUrl's result does; GetFullPath folds "."
            // and ".." segments.
            if (!relativePath.StartsWith("~/"))
            {
                string myPath = localPath.Replace(pathSeparatorChar, Path.DirectorySeparatorChar);
                newLocalPath = Path.Combine(myPath, relativePath);
                newLocalPath = Path.GetFullPath(newLocalPath);
                if (scheme != UrlScheme.File)
                {
                    // For a resource, GetFullPath prefixed the current directory; the directory of
                    // a resolved dummy name is that current directory, and it is cut off together
                    // with its trailing separator. Example: base "Lib/a/" and "c.htm" become
                    // "Lib/a/c.htm".
                    string basePath = Path.GetDirectoryName(Path.GetFullPath("1.2"));
                    newLocalPath = newLocalPath.Remove(0, basePath.Length + 1);
                }
                newLocalPath = newLocalPath.Replace(Path.DirectorySeparatorChar, pathSeparatorChar);
            }
            else
            {
                relativePath = relativePath.Substring(2);
                if (scheme != UrlScheme.File)
                {
                    // "~/" is rooted at the first segment: "Lib/a/b.htm" with "~/c.htm" gives
                    // "Lib/c.htm"; with no separator, only the relative part remains.
                    int pathSepPos = localPath.IndexOf(pathSeparatorChar);
                    newLocalPath = localPath.Substring(0, pathSepPos + 1) + relativePath;
                }
                else
                {
                    newLocalPath = Path.Combine(SystemInfo.AppBasePath, relativePath);
                    newLocalPath = Path.GetFullPath(newLocalPath);
                }
            }

            return new Url(scheme, newLocalPath);
        }

        public Url GetBaseUrl()
        {
            // Keeps everything up to and including the last separator: "Lib/a/b.htm" gives
            // "Lib/a/", and a path with no separator becomes empty.
            int pos = localPath.LastIndexOf(pathSeparatorChar);
            string newLocalPath = localPath.Substring(0, pos + 1);
            return new Url(scheme, newLocalPath);
        }
    }
}
