/*
 * Serves the VIP parameter settings page. On load it reads the point rule list and several saved
 * config values into the page context. Its Save web method writes every submitted key back through
 * a stored procedure. All reads and writes go through VipParameterSetHelper, which uses the
 * DbHelper the caller creates and disposes in its own using block. Saved values live in the
 * userconfig table, keyed by config name, and GetSet reads them from there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class VipParameterSetService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                VipParameterSetHelper vipParameterSetHelper = new VipParameterSetHelper(dbHelper);

                base.Context["rule"] = vipParameterSetHelper.GetVipRule(base.PageParams);
                // Each GetSet call runs its own query, so a present key is read twice. A missing
                // key gives an empty string here and "0" for the two repair-item settings below.
                base.Context["MinCanUseCent"] = vipParameterSetHelper.GetSet("MinCanUseCent") == null ? "" : vipParameterSetHelper.GetSet("MinCanUseCent")["value"];
                // This is true only when the stored value's text is exactly "1". A missing row or
                // any other value gives false.
                base.Context["VipCardBlurSearch"] = (vipParameterSetHelper.GetSet("VipCardBlurSearch") == null ? 0 : Convert.ToString(vipParameterSetHelper.GetSet("VipCardBlurSearch")["value"]) == "1" ? 1 : 0) == 1 ? true : false;
                base.Context["typeindex"] = vipParameterSetHelper.GetSet("RepairItemsDiscountType") == null ? "0" : vipParameterSetHelper.GetSet("RepairItemsDiscountType")["value"];
                base.Context["jfindex"] = vipParameterSetHelper.GetSet("RepairItemsIntegral") == null ? "0" : vipParameterSetHelper.GetSet("RepairItemsIntegral")["value"];
            }
            SetContext();
        }

        private void SetContext()
        {
            base.Context["showQp"] = AppUtils.productName == "QP";
        }

        /// <summary>
        /// 保存vip参数设置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.WebMethod]
        public bool Save(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                VipParameterSetHelper vipParameterSetHelper = new VipParameterSetHelper(dbHelper);
                // UserConfig's cache is cleared in the same call, before the write runs.
                UserConfig.InvalidateCache();
                return vipParameterSetHelper.SaveSet(data);
            }
        }
    }

    public class VipParameterSetHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;

        /// <summary>
        /// The helper keeps the caller's DbHelper but never disposes it; the caller owns its
        /// lifetime.
        /// </summary>
        public VipParameterSetHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable GetVipRule(IHashObject queryParams)
        {
            // 由于以前的设计只能积分商品
            DataTable table = dbHelper.ExecuteSQL("SELECT * FROM nVipJfSet ORDER BY Title");
            // 插入无积分
            DataTable result = table.Clone();
            // Clone copies only the schema, so the extra row can be placed first. For example,
            // rules A and B give the rows [不积分 (id -1), A, B].
            DataRow newRow = result.NewRow();
            newRow["title"] = "不积分";
            // The page receives -1 as the id of the no-points choice.
            newRow["id"] = "-1";
            result.Rows.Add(newRow);

            object[] ss = null;
            foreach (DataRow row in table.Rows)
            {
                // Rows are copied as value arrays because a DataRow that already belongs to one
                // table cannot be added to another.
                ss = row.ItemArray;
                result.Rows.Add(ss);
            }
            return result;
        }

        /// <summary>
        /// 保存vip参数设置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SaveSet(IHashObject data)
        {
            // Each key/value pair in data becomes one Web_SaveConfig call, in enumeration order.
            // Null values are saved as empty strings. An empty data object saves nothing but still
            // returns true.
            IEnumerator<KeyValuePair<string, object>> current = data.GetEnumerator();
            while (current.MoveNext())
            {
                string value = current.Current.Value == null ? "" : current.Current.Value.ToString();
                dbHelper.AddParameter("@szEtypeid", string.Empty);
                dbHelper.AddParameter("@ConfigName", current.Current.Key);
                dbHelper.AddParameter("@value", value == null ? string.Empty : value);
                dbHelper.AddParameter("@IsAll", string.Empty);
                dbHelper.AddParameter("@flag", "0");
                dbHelper.ExecuteNonQueryProcedure("Web_SaveConfig");
            }
            return true;
        }

        /// <summary>
        /// 获取设置参数
        /// </summary>
        /// <param name="configname"></param>
        /// <returns></returns>
        public DataRow GetSet(string configname)
        {
            string sql = "select * from userconfig where configname=@configname";
            // Callers treat a null result as "not configured".
            dbHelper.AddParameter("@configname", configname);
            return dbHelper.ExecuteFirstRowSQL(sql);
        }
    }

}
