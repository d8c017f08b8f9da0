/*
 * Prepares the opening-balance edit page for the "atype" type. It reads ctypeid, typeid and mode,
 * loads the stored record through IniGoodsPageHelper.GetBaseIni, exposes its ttl00 value as
 * obj.total, and picks the title by mode.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Ini
{
    public class IniAtypeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            var ctypeId = this.PageParams.GetValue<string>("ctypeid");
            var keyId = this.PageParams.GetValue<string>("typeid", "");
            // Upper-casing lets "c" and "C" select the first title; a missing mode becomes "" and
            // selects the second.
            var mode = this.PageParams.GetValue<string>("mode", "").ToUpper();
            var data = IniGoodsPageHelper.GetBaseIni("atype", ctypeId, keyId);

            var obj = new HashObject();
            // A record without ttl00 shows a total of 0.
            obj["total"] = data.GetValue<decimal>("ttl00", 0);

            this.Context["title"] = mode == "C" ? "期初现金银行" : "期初账务数据";
            this.Context["obj"] = obj;
            this.Context["mode"] = mode;
            AppUtils.GetDigits(this.Context);
            this.Context["dp_length"] = 12 + AppUtils.ConfigNum.Pub_Total;
        }

        [WebMethod]
        public bool Save(IHashObject data)
        {
            // Edited data goes straight to IniGoodsPageHelper.SaveData, whose result is returned
            // unchanged.
            return IniGoodsPageHelper.SaveData(data);
        }
    }
}
