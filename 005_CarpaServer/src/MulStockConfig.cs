/*
 * Provides the multi-stock settings as a hash object that maps lower-cased billtype values to
 * their ischecked flags from Qp_MulStockConfig. Reading Data and clearing the cache both go
 * through one ConfigTools object, built in the static constructor around GetConfigData.
 */
using CarpaServer.Utils;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer
{
	/// <summary>
	/// 多库存配置文件
	/// </summary>
	public static class MulStockConfig
	{
		static CarpaServer.Utils.ConfigTools configTools;

		static MulStockConfig()
		{
			configTools = new CarpaServer.Utils.ConfigTools(GetConfigData);
		}

		/// <summary>
		/// 取得或设置配置文件的值
		/// </summary>
		public static IHashObject Data
		{
			get
			{
				return configTools.Data;
			}
		}

		static IHashObject GetConfigData()
		{
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				return ConfigHelper.ConvertToHashObject(db.Select("SELECT billtype,ischecked FROM Qp_MulStockConfig"), "billtype", "ischecked");
			}
		}

		/// <summary>
		/// 清除缓存
		/// </summary>
		public static void InvalidateCache()
		{
			configTools.InvalidateCache();
		}
	}
}
