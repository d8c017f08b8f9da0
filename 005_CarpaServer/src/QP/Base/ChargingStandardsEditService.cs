/*
 * Edits a charging standard. Initialize prepares the form record along with the save and read-only
 * flags. SaveData sends the form fields to QP_DealChargingStandards. When the procedure returns 0,
 * SaveData clears the cached charge defaults.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.QP.Base
{
	[NeedLogin]
	public class ChargingStandardsEditService : PageService
	{
		public override void Initialize()
		{
            base.Initialize();

            IHashObject pds = new HashObject();
            pds["fullname"] = "";
            pds["gsfl"] = "0";

            // For ntype "m" the page parameters themselves become the form record, replacing the
            // blank defaults. Any other ntype starts from an empty name with gsfl "0".
            if (PageParams["ntype"].ToString() == "m")
            {
                pds = PageParams;
            }
            Context["pds"] = pds;

            if (PageParams["ntype"].ToString() == "m")
            {
                // Editing an existing record allows saving only with the edit limit; otherwise the
                // form is shown read-only. New records can always be saved.
                Context["IsSave"] = Limit.LIMIT_QP_CHARGINGSTANDARDS_EDIT;
                Context["showRead"] = !Limit.LIMIT_QP_CHARGINGSTANDARDS_EDIT;
            }
            else
            {
                Context["IsSave"] = true;
                Context["showRead"] = false;
            }
		}

        [WebMethod]
        public int SaveData(IHashObject data)
        {
            int value = 0;
            using (DbHelper Db = AppUtils.CreateDbHelper())
            {
                Db.AddParameter("@id", data["id"].ToString());
                Db.AddParameter("@fullname", data["fullname"].ToString());
                Db.AddParameter("@gsfl", data["gsfl"].ToString());
                Db.AddParameter("@ntype", data["ntype"].ToString());
                Db.AddParameter("@pycode", data["pycode"].ToString());
                try
                {
                    Db.ExecuteProcedureAndReturnValue("QP_DealChargingStandards", ref value);
                }
                catch (Exception ex)
                {
                    // Any database error is replaced by a generic message, so the original
                    // exception detail is not passed on.
                    throw new Exception("执行算法出错！");
                }
                // 0 is the procedure's success code. Other values go back to the caller as they
                // are, with no cache changes.
                if (value == 0) //调用add/update的算法成功
                {
                    CarpaServer.Common.CacheUtils.RemoveCache("FastTab_CarpaServer_NewOA_Alarm_CostDetail_defaultValue");
                    CarpaServer.Common.CacheUtils.RemoveCache("FastTab_CarpaServer_NewOA_PhotoGallery_CostDetail_defaultValue");
                    CarpaServer.Common.CacheUtils.RemoveCache("FastTab_CarpaServer_Common_FineForm_ChargeInfo_DefaultValue");
                    CarpaServer.Common.CacheUtils.RemoveCache("FastTab_CarpaServer_Affairs_QueueForsee_CostDetail_defaultValue");
                    CarpaServer.Common.CacheUtils.RemoveCache("FastTab_CarpaServer_Common_FineForm_ChargeInfo_DefaultValue");
                   
                    Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("wcitype");
                }
            }
            return value;
        }
	}
}
