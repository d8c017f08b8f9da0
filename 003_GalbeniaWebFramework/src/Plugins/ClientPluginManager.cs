/*
 * Keeps an in-memory catalogue of client configuration files in ClientBin: Client.config, plus
 * every *.plugin file below it with its folder's DLLs and their newest write time. The catalogue
 * loads lazily under loadLock. A file watcher on ClientBin clears it on change, so the next
 * LoadConfigs rebuilds it. Zips of all config files, or of one plugin's DLLs, are built on first
 * request and cached on the catalogue or on the ConfigInfo, so they are discarded along with it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Galbenia.Web.Framework.Plugins
{
	internal sealed class ConfigInfo 
	{
		string filename;
		string fullFilename;
		DateTime lastModifiedTime;
		string entryName;
		DateTime dllLastModifiedTime;
		string[] dllFiles;
		MemoryStream pluginZipStream;

		public string Filename
		{
			get { return filename; }
			set { filename = value; }
		}
	
		public string FullFilename
		{
			get { return fullFilename; }
			set { fullFilename = value; }
		}
	
		public DateTime LastModifiedTime
		{
			get { return lastModifiedTime; }
			set { lastModifiedTime = value; }
		}
		
		public string EntryName
		{
			get { return entryName; }
			set { entryName = value; }
		}
		
		public DateTime DllLastModifiedTime
		{
			get { return dllLastModifiedTime; }
			set { dllLastModifiedTime = value; }
		}
		public string[] DllFiles
		{
			get { return dllFiles; }
			set { dllFiles = value; }
		}
		public MemoryStream PluginZipStream
		{
			get { return pluginZipStream; }
			set { pluginZipStream = value; }
		}
	
		/// <summary>
		/// In divide mode, the name is the entry's file name without extension, so
		/// Sales\Orders.plugin gives Orders. Otherwise it is the entry's folder, giving Sales.
		/// </summary>
		internal string PluginName
		{
			get
			{
				return ClientPluginManager.FileDividePluginName ? Path.GetFileNameWithoutExtension(EntryName) : Path.GetDirectoryName(EntryName);
			}
		}
	}

	internal sealed class ConfigInfoCollection : List<ConfigInfo>
	{
		DateTime maxLastModifiedTime;
		MemoryStream configZipStream;
		
		/// <summary>
		/// Reads the write time through ConfigUtils and appends the entry. Callers set EntryName
		/// and the DLL fields afterwards.
		/// </summary>
		public ConfigInfo Add(string fullFilename)
		{
			DateTime lastModifiedTime = Common.ConfigUtils.GetLastWriteTime(fullFilename);
			
			ConfigInfo info = new ConfigInfo 
			{ 
				Filename = Path.GetFileName(fullFilename),
				FullFilename = fullFilename,
				LastModifiedTime = lastModifiedTime,
			};
			
			Add(info);
			return info;
		}
		public DateTime MaxLastModifiedTime
		{
			get { return maxLastModifiedTime; }
			set { maxLastModifiedTime = value; }
		}
		
		public MemoryStream ConfigZipStream
		{
			get { return configZipStream; }
			set { configZipStream = value; }
		}

		/// <summary>
		/// Linear search that returns the first match or null; if two entries share a name, the
		/// later one is never found.
		/// </summary>
		public ConfigInfo FindConfig(string pluginName)
		{
			foreach (ConfigInfo config in this)
			{
				if (config.PluginName == pluginName)
					return config;
			}
			
			return null;
		}
	}

	public static class ClientPluginManager
	{
		public static bool FileDividePluginName { get; set; }
		
		private static ConfigInfoCollection configs;
		private static FileSystemWatcher fileSystemWatcher;
		private static readonly object loadLock = new object();

		/// <summary>
		/// Double-checked loading: the unlocked test skips the lock once the catalogue is loaded,
		/// and the locked retest keeps two threads from both loading.
		/// </summary>
		internal static ConfigInfoCollection LoadConfigs()
		{
			if (configs == null)
			{
				lock (loadLock)
				{
					if (configs == null)
					{
						DoLoadConfigs();
					}
				}
			}
			
			return configs;
		}

		private static void DoLoadConfigs()
		{
			ConfigInfoCollection configs = new ConfigInfoCollection();

			string baseDir = AppDomain.CurrentDomain.BaseDirectory;
			string clientBin = Path.Combine(baseDir, "ClientBin");
			string clientConfigFile = Path.Combine(clientBin, "Client.config");

			if (File.Exists(clientConfigFile))
			{
				// Client.config has no DLL folder, so its entry name is its bare file name and its
				// DLL time is its own write time.
				ConfigInfo info = configs.Add(clientConfigFile);
				info.EntryName = info.Filename;
				info.DllLastModifiedTime = info.LastModifiedTime;
			}
			
			string[] pluginConfigFiles = Directory.GetFiles(clientBin, "*.plugin", SearchOption.AllDirectories);

			// Entry names are relative to ClientBin. Skipping its length plus one separator turns
			// ...\ClientBin\Sales\Orders.plugin into Sales\Orders.plugin.
			int startIndex = clientBin.Length;
			if (!clientBin.EndsWith("\\"))
				startIndex++;
			
			foreach (string pluginConfigFile in pluginConfigFiles)
			{
				ConfigInfo info = configs.Add(pluginConfigFile);
				info.EntryName = pluginConfigFile.Substring(startIndex);

				InitConfigDlls(info, pluginConfigFile);
			}
			
			// config max time
			configs.MaxLastModifiedTime = DateTime.MinValue;

			// Only config file times count toward the maximum; DLL times do not. With no files,
			// the maximum stays MinValue.
			foreach (ConfigInfo info in configs)
			{
				if (configs.MaxLastModifiedTime < info.LastModifiedTime)
				{
					configs.MaxLastModifiedTime = info.LastModifiedTime;
				}
			}
			
			// The collection is assigned only after it is fully built, so readers never see a
			// partial list.
			ClientPluginManager.configs = configs;

			// The watcher is created once and kept across reloads, and it covers every file under
			// ClientBin.
			if (fileSystemWatcher == null)
			{
				fileSystemWatcher = new FileSystemWatcher(clientBin);
				fileSystemWatcher.Filter = "*.*";
				fileSystemWatcher.IncludeSubdirectories = true;
				fileSystemWatcher.Changed += new FileSystemEventHandler(ClientBinFileChanged);
				fileSystemWatcher.EnableRaisingEvents = true;
			}
		}

		static void ClientBinFileChanged(object sender, FileSystemEventArgs e)
		{
			// Clearing under loadLock drops the catalogue together with its cached zips.
			if (configs != null)
			{
				lock (loadLock)
				{
					configs = null;
					Logging.Log.Info("客户端文件变动: " + e.FullPath + " " + e.ChangeType);
				}
			}
		}
		
		private static void InitConfigDlls(ConfigInfo config, string pluginFilename)
		{
			string pluginDirName = Path.GetDirectoryName(pluginFilename);
			string[] dlls = Directory.GetFiles(pluginDirName, "*.dll", SearchOption.TopDirectoryOnly);
					
			// Only DLLs in the .plugin file's own folder are taken, not those in subfolders. With
			// none, the time stays MinValue.
			DateTime lastWriteTime = DateTime.MinValue;
			foreach (string dll in dlls)
			{
				DateTime lastMod = Common.ConfigUtils.GetLastWriteTime(dll);
				if (lastWriteTime < lastMod)
				{
					lastWriteTime = lastMod;
				}
			}
			
			config.DllLastModifiedTime = lastWriteTime;
			config.DllFiles = dlls;
		}

		/// <summary>
		/// Uses the same double-checked pattern as LoadConfigs, under the same lock.
		/// </summary>
		public static MemoryStream MakeConfigZip()
		{
			LoadConfigs();
			
			if (configs.ConfigZipStream == null)
			{
				lock (loadLock)
				{
					if (configs.ConfigZipStream == null)
					{
						DoMakeConfigZip();
					}
				}
			}
			
			return configs.ConfigZipStream;
		}

		/// <summary>
		/// Each entry carries its config's DLL time, not the file's own time. The finished stream
		/// is rewound to position zero before it is cached.
		/// </summary>
		private static void DoMakeConfigZip()
		{
			MemoryStream memStream = new MemoryStream();
			ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(memStream);

			byte[] buf = new byte[4096];

			foreach (ConfigInfo config in configs)
			{
				ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(config.EntryName);
				zipStream.PutNextEntry(entry);
				
				using (FileStream srcStream = File.OpenRead(config.FullFilename))
				{
					entry.Size = srcStream.Length;
					entry.DateTime = config.DllLastModifiedTime;
					
					ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(srcStream, zipStream, buf);
				}
			}
			
			zipStream.Finish();
			memStream.Position = 0;
			
			configs.ConfigZipStream = memStream;
		}

		/// <summary>
		/// Locks on the ConfigInfo itself, so different plugins build in parallel while concurrent
		/// requests for one plugin build its zip once.
		/// </summary>
		internal static MemoryStream MakePluginZip(ConfigInfo config)
		{
			if (config.PluginZipStream == null)
			{
				lock (config)
				{
					if (config.PluginZipStream == null)
					{
						DoMakePluginZip(config);
					}
				}
			}
			
			return config.PluginZipStream;
		}

		private static void DoMakePluginZip(ConfigInfo config)
		{
			MemoryStream memStream = new MemoryStream();
			ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(memStream);

			byte[] buf = new byte[4096];

			foreach (string dll in config.DllFiles)
			{
				ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(dll));
				zipStream.PutNextEntry(entry);
				
				using (FileStream srcStream = File.OpenRead(dll))
				{
					entry.Size = srcStream.Length;
					entry.DateTime = config.DllLastModifiedTime;
					
					ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(srcStream, zipStream, buf);
				}
			}
			
			zipStream.Finish();
			memStream.Position = 0;
			
			config.PluginZipStream = memStream;
		}
	}
}
