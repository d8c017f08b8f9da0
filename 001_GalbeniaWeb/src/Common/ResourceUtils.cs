/*
 * Opens embedded manifest resources addressed by a slash path whose first segment names the
 * assembly, and reads them as text. Every '/' becomes '.', so "Lib/Pages/a.htm" loads assembly
 * "Lib" and asks it for "Lib.Pages.a.htm".
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Galbenia.Web.Common
{
    public static class ResourceUtils
    {
        /// <summary>
        /// Returns null, not an exception, when the assembly holds no resource of that name; the
        /// string overload turns that null into an exception.
        /// </summary>
        public static Stream LoadResourceStream(Assembly assembly, string resourcePath)
        {
            string resoureName = resourcePath.Replace("/", ".");
            return assembly.GetManifestResourceStream(resoureName);
        }

        public static Stream LoadResourceStream(string resourcePath)
        {
            string ex = String.Format("资源“{0}”不存在", resourcePath);

            string assemblyName = null;
            int pos = resourcePath.IndexOf('/');
            // A path with no '/' or one starting with '/' has no assembly segment and is rejected.
            if (pos > 0)
            {
                assemblyName = resourcePath.Substring(0, pos);
            }
            else
            {
                throw new MissingManifestResourceException(ex);
            }

            Assembly assembly;
            try
            {
                assembly = Assembly.Load(assemblyName);
            }
            catch(Exception e)
            {
                // Each failure raises MissingManifestResourceException with the same message; a
                // failed load keeps the original error as inner exception.
                throw new MissingManifestResourceException(ex, e);
            }

            Stream stream = LoadResourceStream(assembly, resourcePath);
            if (stream == null)
            {
                throw new MissingManifestResourceException(ex);
            }

            return stream;
        }

        public static string LoadResourceText(Url url)
        {
            return LoadResourceText(url.LocalPath);
        }

        public static string LoadResourceText(string resourcePath)
        {
            using (Stream stream = LoadResourceStream(resourcePath))
            {
                StreamReader reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
        }
    }
}
