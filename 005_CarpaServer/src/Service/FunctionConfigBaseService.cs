/*
 * Loads the function configuration page. It merges the stored settings with the XML defaults and
 * derives visibility flags from the settings and the edition. Save writes the settings back and
 * then clears the settings cache.
 */
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
	 [NeedLogin]
	public class FunctionConfigBaseService : PageService
	{
		public override void Initialize()
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				base.Initialize();

				FunctionConfigHelper helper = new FunctionConfigHelper(dbHelper);

				IHashObject defSet = helper.GetSettingDefaultValue();
                foreach (string key in defSet.Keys)
                {
                    if (!helper.SysSettingsList.ContainsKey(key))
                        helper.SysSettingsList[key] = defSet[key];

                    if (key == "ifbillcode")
                    {
                        // ifbillcode is shown inverted. FunctionConfigHelper.SaveConfigData
                        // inverts it again when saving.
                        helper.SysSettingsList[key] = helper.SysSettingsList[key].ToString() == "0" ? "1" : "0";
                    }
                }
				this.Context["sysSettings"] = helper.SysSettingsList;
				this.Context["invalidGoodsForbidSaleVisible"] = helper.SysSettingsList["costing"].ToString() == "3" && AppUtils.GetEdition() != "1";
				this.Context["canModify"] = helper.CanModify;
			}

			string edition = AppUtils.GetEdition();
			string fxOrNet = AppUtils.CheckUserConfig("SysData", "FxOrNet", "1");
			// rule1 holds for edition "2" or "5". rule2 also needs FxOrNet to be "1", which is the
			// default when it is unset.
			bool rule = ((edition == "2" || edition == "5"));
			this.Context["rule1"] = rule;
			this.Context["rule2"] = fxOrNet == "1" && rule;

			AppUtils.GetDigits(this.Context);
		}

		[WebMethod]
		public void Save(HashObject data)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				FunctionConfigHelper helper = new FunctionConfigHelper(dbHelper);

				helper.SaveConfigData(data);

				// The cache is cleared after the save so that later reads see the new values.
				AppUtils.ClearSystemSettingCache();
			}
		}
	}
}
