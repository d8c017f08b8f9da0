/*
 * Serves client downloads. Kind=Config returns a zip of all client config files, and Kind=Plugin
 * with Name returns a zip of that plugin's DLLs. Either request is answered as not modified when
 * the client's copy is current, judged by the catalogue's maximum time or the plugin's DLL time.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Framework.Plugins;

namespace Galbenia.Web.Framework.UI
{
	public class XapDownload : FileContent
	{
		enum SendKind
		{
			None,
			Config,
			Plugin,
		}
		
		public override void Initialize()
		{
			base.Initialize();
			Response.ContentType = "application/x-silverlight";

			string sendKind = Request.QueryString["Kind"];

			SendKind kind = SendKind.None;
			DateTime lastModificationTime = DateTime.MinValue;
			
			string errorMessage = "This is an invalid resource request.";

			ConfigInfoCollection configs = ClientPluginManager.LoadConfigs();

			ConfigInfo pluginConfig = null;
			if (sendKind == "Config")
			{
				kind = SendKind.Config;
				lastModificationTime = configs.MaxLastModifiedTime;
			}
			else if (sendKind == "Plugin")
			{
				string pluginName = Request.QueryString["Name"];
				if (!string.IsNullOrEmpty(pluginName))
				{
					pluginConfig = configs.FindConfig(pluginName);
					if (pluginConfig == null)
					{
						errorMessage = "找不到插件 " + pluginName;
					}
					else
					{
						kind = SendKind.Plugin;
						lastModificationTime = pluginConfig.DllLastModifiedTime;
					}
				}
			}
			
			// An unknown kind, a missing name and an unknown plugin all end as 404; only the
			// unknown plugin gets its own message.
			if (kind == SendKind.None)
			{
				throw new HttpException(404, errorMessage);
			}
			
			System.Web.HttpContext httpContext = this.Context.HttpContext;
			
			if (Galbenia.Web.Common.InternalUtils.IsRequestNotModified(httpContext, lastModificationTime))
			{
				End();
				return;
			}

			// The last-modified time is set before the body is sent, so the next request can pass
			// the not-modified check above.
			Galbenia.Web.Common.InternalUtils.SetCacheLastModified(httpContext, lastModificationTime, true);

			System.IO.MemoryStream memStream = null;
			
			if (kind == SendKind.Config)
			{
				memStream = ClientPluginManager.MakeConfigZip();
			}
			else if (kind == SendKind.Plugin)
			{
				memStream = ClientPluginManager.MakePluginZip(pluginConfig);
			}	

			// MemoryStream.WriteTo copies the whole buffer without moving Position, so the cached
			// stream stays unchanged.
			memStream.WriteTo(Response.OutputStream);
			
			End();
		}
	}
}
