/*
 * Opens a filter dialog for a sales price trend report and then SaleQryDataWave, with the grouping
 * chosen by the menu's "@cmode" parameter. ExecuteCreatPage maps cmode to a TypeMode and stores,
 * in the typeid field, the name of the result key holding that grouping's id. The Ok handler reads
 * that key, trims its value with GetSzTypeId into "sztypeid", and adds the period settings taken
 * from SysData.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Report;

namespace CarpaClient.CreateMenu
{
    class TSaleWave_Ptype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // An unmatched or null cmode leaves TypeMode.Ptype, and typeid stays the empty string.
            TypeMode typeMode = TypeMode.Ptype;
            string cmode = this.ExecuteParam.GetValue<string>("@cmode");
            switch (cmode)
            {
                case "p": typeMode = TypeMode.Ptype; typeid = "ptypeid"; break;
                case "b": typeMode = TypeMode.Btype; typeid = "btypeid"; break;
                case "e": typeMode = TypeMode.Etype; typeid = "etypeid"; break;
                case "k": typeMode = TypeMode.Ktype; typeid = "ktypeid"; break;
                case "d": typeMode = TypeMode.Dtype; typeid = "dtypeid"; break;
                case "r": typeMode = TypeMode.Rtype; typeid = "rtypeid"; break;
            }
            InputBasePageAction action = new InputBasePageAction();
            // For warehouse grouping, the form's Ptype selector switches to ModeName "pnoserver"
            // before the dialog is built.
            if (typeMode == TypeMode.Ktype)
            {
                action.Form.Ptype.ModeName = "pnoserver";
            }
            var mode = new InputMode
            {
                DataMode = InputDataMode.DetailMode,
                //记录需要输入的项 
                Units = { InputUnit.Ptype, InputUnit.Btype, InputUnit.Ktype, InputUnit.Datetime },
                //需要在标题显示的项
                Lable = { InputUnit.Btype, InputUnit.Ktype, InputUnit.Datetime, InputUnit.Ptype },
                //menu 层调用 结算方式
                BillMode = InputBillMode.Sale
            };

            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject para = action.result;
                para["mode"] = "s"; //"s" 代表来自销售
                para["cmode"] = cmode;
                para["pricemode"] = 1;
                para["operator"] = UserInfo.UserID; //操作员
                para["flag"] = 0;
                para["typeMode"] = typeMode;
                //1.取收款周期。 
                if (SysData.WaveTypes == "")
                {
                    //否则默认按月
                    para["type"] = "2";
                    para["datey"] = DateTime.Now.Year.ToString();
                    SysData.SetSysData("wave_type_s", "2");
                    SysData.SetSysData("time_y_s", DateTime.Now.Year.ToString());
                }
                else if (SysData.WaveTypes == "0")
                {
                    //若是按账期收款，取账期
                    para["type"] = "0";
                    para["begindate"] = SysData.BeginDates;
                    para["cycletype"] = SysData.ZqTypes;
                    para["cyclenum"] = SysData.ZqQtys;
                }
                else
                {
                    // Any other stored wave type is passed on unchanged, together with the stored
                    // year and month.
                    para["type"] = SysData.WaveTypes;
                    para["datey"] = SysData.TimeYs;
                    para["datem"] = SysData.TimeMs;

                }           
                SaleQryDataWave page = new SaleQryDataWave();
                // typeid here is the field set by the cmode switch, so the trimmed id follows the
                // chosen grouping. For example, cmode "p" reads the "ptypeid" value.
                para["sztypeid"] = GetSzTypeId(para.GetValue<string>(typeid));
                page.PageParams = para as IHashObject;
                page.ExecuteMDI();
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// Set in ExecuteCreatPage and read later by the Ok handler, so it carries the key name
        /// across the modal dialog.
        /// </summary>
        string typeid = "";
        /// <summary>
        /// Cuts the last five characters off the id: null gives an empty string, and "" or "00000"
        /// come back unchanged. For example, "0000100002" becomes "00001". Any other id shorter
        /// than five characters makes Substring throw.
        /// </summary>
        public string GetSzTypeId(string typeid)
        {
            if (typeid == null)
            {
                return string.Empty;
            }
            string rval = typeid;
            if (typeid != "" && typeid != "00000")
            {
                rval = typeid.Substring(0, typeid.Length - 5);
            }
            return rval;
        }
    }
}
