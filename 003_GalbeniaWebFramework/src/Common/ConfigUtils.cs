/*
 * Helpers for locating the binaries folder and loading XML configuration files as typed objects.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Galbenia.Logging;
using Galbenia.Serialization.Xml;

namespace Galbenia.Web.Framework.Common {
	internal static class ConfigUtils {
		internal static string BinPath {
			get {
				// The base directory alone is used outside a web request; inside one, the "bin"
				// subfolder is used instead.
				string path = AppDomain.CurrentDomain.BaseDirectory;
				if (HttpContext.Current != null) {
					path = Path.Combine(path, "bin");
				}
				return path;
			}
		}

		internal static DateTime GetLastWriteTime(string filename) {
			DateTime lastWriteTime = File.GetLastWriteTime(filename);
			// Drops the sub-second part so times compare by whole seconds, e.g. 10:15:30.750
			// becomes 10:15:30; the rebuilt value has Unspecified kind.
			lastWriteTime = new DateTime(lastWriteTime.Year, lastWriteTime.Month, lastWriteTime.Day, lastWriteTime.Hour, lastWriteTime.Minute, lastWriteTime.Second);
			return lastWriteTime;
		}

		internal static T LoadConfig<T>(string filename) {
			// The file is read as UTF-8 and its file name is also handed to the serializer before
			// the text is deserialized into T.
			string xml = File.ReadAllText(filename, System.Text.Encoding.UTF8);
			XmlSerializer serializer = new XmlSerializer();
			serializer.Filename = filename;
			T config = serializer.Deserialize<T>(xml);
			return config;
		}

	}
}
