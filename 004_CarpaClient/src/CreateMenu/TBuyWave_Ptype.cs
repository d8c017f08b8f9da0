/*
 * Opens the purchase turnover report for one dimension, chosen by the menu's "@cmode" parameter.
 * The chosen dimension sets both the TypeMode and the id key used later to derive "sztypeid". A
 * modal condition page collects the goods, unit, employee and warehouse filters. Its Ok handler
 * fills in the period settings from SysData and opens BuyQryDataWave. The typeid field carries the
 * chosen key from the switch into that handler.
 */
using System;
using CarpaClientScheme.Input;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using Carpa.Collections;
using CarpaServer.Common.Proxy;

using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 按商品统计采购周转率
    /// </summary>
    internal class TBuyWave_Ptype : BaseMenu
    {
        /// <summary>
        /// 执行创建
        /// </summary>
        public override void ExecuteCreatPage()
        {
            TypeMode mode = TypeMode.Goods;
            string szq = ExecuteParam.GetValue<string>("@cmode");
            // Codes other than p, b, e, k, r or d leave mode as Goods and do not touch typeid. In
            // that case typeid keeps its initial "" or whatever value an earlier call left in it.
            switch (szq)
            {
                case "p":
                    mode = TypeMode.Goods;
                    typeid = "ptypeid";
                    break;
                case "b":
                    mode = TypeMode.Unit;
                    typeid = "btypeid";
                    break;
                case "e":
                    mode = TypeMode.Employee;
                    typeid = "etypeid";
                    break;
                case "k":
                    mode = TypeMode.Warehouse;
                    typeid = "ktypeid";
                    break;
                case "r":
                    mode = TypeMode.Area;
                    typeid = "rtypeid";
                    break;
                case "d":
                    mode = TypeMode.Department;
                    typeid = "dtypeid";
                    break;
            }
            var action = new InputBasePageAction();
            if(mode == TypeMode.Warehouse)
            {
                // In warehouse mode the goods selector switches to the "pnoserver" mode name.
                action.Form.Ptype.ModeName = "pnoserver";
            }
            InputMode Inpmode = new InputMode
            {
                DataMode = InputDataMode.Normal,
                Units =
                {
                     InputUnit.Ptype,
                     InputUnit.Unit,
                     InputUnit.Employee,
                     InputUnit.Warehouse
                },
                Lable = { InputUnit.Unit, InputUnit.Employee, InputUnit.Warehouse, InputUnit.Ptype }
            };
            Inpmode.BillMode = InputBillMode.Goods;
            action.PageParams["mode"] = Inpmode;
            //窗体关闭事件处理
            action.Form.Ok += (sender1, e1) =>
            {
                // pdata is the condition page's result object itself, so the keys below are added
                // to that object.
                IHashObject pdata = action.result;
                pdata["mode"] = "i";
                pdata["cmode"] = szq;
                pdata["pricemode"] = 1;
                pdata["operator"] = UserInfo.UserID;
                pdata["flag"] = 0;
                pdata["typeMode"] = mode;
                //判断周期类型
                if (SysData.WaveType == "")
                {
                    pdata["type"] = "2";
                    pdata["datey"] = DateTime.Now.Year.ToString();
                    SysData.SetSysData("wave_type", "2");
                    SysData.SetSysData("time_y", DateTime.Now.Year.ToString());
                }
                else if (SysData.WaveType == "0")
                {
                    pdata["type"] = "0";
                    pdata["begindate"] = SysData.BeginDate;
                    pdata["cycletype"] = SysData.ZqType;
                    pdata["cyclenum"] = SysData.ZqQty;
                }
                else
                {
                    pdata["type"] = SysData.WaveType;
                    pdata["datey"] = SysData.TimeY;
                    pdata["datem"] = SysData.TimeM;
                }
                BuyQryDataWave wave = new BuyQryDataWave();
                // For example, with szq "b" the value under "btypeid" is read and trimmed by
                // GetSzTypeId before being stored.
                pdata["sztypeid"] = GetSzTypeId(pdata.GetValue<string>(typeid));
                wave.PageParams = pdata;
                wave.ExecuteMDI();
            };
            //窗体模态显示加载窗体  
            action.ExecuteModal();
        }

        /// <summary>
        /// 截取应用于分店
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public string GetSzTypeId(string typeid)
        {
            // The method drops the last 5 characters when the id has at least 5. For example,
            // "0000100002" becomes "00001" and "00001" becomes "". Shorter ids such as "001" are
            // returned unchanged, and null yields an empty string.
            if (typeid == null) return string.Empty;
            string szq = typeid;
            if (typeid.Length >= 5)
            {
                szq = typeid.Substring(0, typeid.Length - 5);
            }
            return szq;
        }

        /// <summary>
        /// This field is shared between ExecuteCreatPage and its Ok handler, and it keeps its value
        /// between calls on the same instance.
        /// </summary>
        private string typeid = "";
    }
}
