/*
 * Lets the current operator view and toggle automatic notices for six alert kinds.
 * GetAutoNoticeConfig reads the operator's enabled rows from AutoNoticeConfig. For each alert id
 * from 1 to 6 that the operator has permission for, it returns the name, the id and an on/off
 * flag, and Initialize places that list in the context. ChangeAutoNoticeConfig updates the
 * operator's row for one alert, or inserts the row when it does not exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Service
{
    /// <summary>
    /// AutoNoticeSettingService 的摘要说明
    /// </summary>
    public class AutoNoticeSettingService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["dataSource"] = GetAutoNoticeConfig();
        }

        /// <summary>
        /// 获取当前操作员的通知权限信息
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetAutoNoticeConfig()
        {
            IHashObjectList dataSource = new HashObjectList();
            IHashObject data = null;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@EtypeID", AppUtils.UserInfo.UserID.ToString());
                // Only rows with AutoNotice = 1 are loaded, so a stored 0 and a missing row both
                // come out as 0.
                IList cfgList = AppUtils.ConvertDataTableToList(db.ExecuteSQL(@"SELECT [POWER],AutoNotice FROM AutoNoticeConfig WHERE EtypeID = @EtypeID AND AutoNotice = 1"));
                // Ids 1 to 6 match the cases of GetPowerName and CheckPower. Widening the range
                // needs new cases in both.
                for (int i = 1; i < 7; i++)
                {
                    // Alerts the operator has no permission for are left out of the list entirely,
                    // not shown as off.
                    if (CheckPower(i))
                    {
                        bool hasConfig = false;
                        data = new HashObject();
                        data.Add("powername", GetPowerName(i));
                        data.Add("power", i);
                        foreach (IHashObject cfg in cfgList)
                        {
                            if (cfg.GetValue<int>("power") == i)
                            {
                                hasConfig = true;
                                data.Add("autonotice", cfg.GetValue<int>("autonotice"));
                            }
                        }
                        if (!hasConfig)
                        {
                            data.Add("autonotice", 0);
                        }
                        dataSource.Add(data);
                    }
                }
                return dataSource;
            }
        }

        //FLVS_vch_15090 登录用户登录警报现变更需求
        private string GetPowerName(int powerID)
        {
            string powerName = null;
            switch (powerID)
            {
                case 1:
                    powerName = "库存上下限报警";
                    break;
                case 2:
                    powerName = "应收应付上限报警";
                    break;
                case 3:
                    powerName = "订单报警";
                    break;
                case 4:
                    powerName = "超期应收款报警";
                    break;
                case 5:
                    powerName = "断码报警";
                    break;
                case 6:
                    powerName = "会员生日报警";
                    break;
                default:
                    break;
            }
            // Ids outside 1 to 6 give a null name.
            return powerName;
        }

        //FLVS_vch_15090 登录用户登录警报现变更需求
        private bool CheckPower(int powerID)
        {
            bool flag = false;
            switch (powerID)
            {
                case 1:
                    flag = UserLimit.QYBJ_KCSXXBJ;//库存上下限报警
                    break;
                case 2:
                    flag = UserLimit.QYBJ_YSYFSXBJ;//应收应付上限报警
                    break;
                case 3:
                    flag = UserLimit.QYBJ_DDBJ;//订单报警
                    break;
                case 4:
                    flag = UserLimit.QYBJ_CQYSKBJ;//超期应收款报警
                    break;
                case 5:
                    flag = UserLimit.QYBJ_DMBJ;//断码报警
                    break;
                case 6:
                    flag = UserLimit.QYBJ_HYSRBJ;//会员生日报警
                    break;
                default:
                    // Unknown ids are never permitted, so they are never listed.
                    flag = false;
                    break;
            }

            return flag;
        }		

        /// <summary>
        /// 修改当前操作员的企业通知权限
        /// </summary>
        /// <param name="powerID"></param>
        /// <param name="autoNotice"></param>
        [WebMethod]
        public void ChangeAutoNoticeConfig(int powerID, int autoNotice)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@EtypeID", AppUtils.UserInfo.UserID.ToString());
                // Checks whether a row already exists. The power id is formatted into the SQL as
                // an integer; only the operator id is a parameter.
                DataRow r = db.ExecuteFirstRowSQL(String.Format("SELECT 1 FROM AutoNoticeConfig WHERE EtypeID = @EtypeID AND [POWER] = {0}", powerID));
                // @EtypeID is bound again for the second statement.
                db.AddParameter("@EtypeID", AppUtils.UserInfo.UserID.ToString());
                // Updating an existing row and inserting only when none was found keeps one row
                // per operator and alert id.
                if (r != null)
                    db.ExecuteNonQuerySQL(String.Format("UPDATE AutoNoticeConfig SET AutoNotice = {0} WHERE EtypeID = @EtypeID AND [POWER] = {1}", autoNotice, powerID));
                else
                    db.ExecuteNonQuerySQL(String.Format("INSERT INTO AutoNoticeConfig (EtypeID, [POWER], AutoNotice ) VALUES  ( @EtypeID,{0},{1})", powerID, autoNotice));
            }
        }
    }
}
