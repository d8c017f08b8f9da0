/*
 * Criteria form for the goods sales statistics report. Initialize sets the cross-year flag and the
 * report name before the base pager initializes, then defaults the dates to the first of the month
 * and today. doConfirm validates the account set and normalizes the display mode. It then flattens
 * each multi-select picker's Tag into id, code and name strings via SetParams. Finally it either
 * returns to the caller or opens GoodsSellStatAction with those values. doChange empties all five
 * pickers so stale selections are not sent.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.SA.Proxy;
using Carpa.Collections;

using CarpaClient.Base;
namespace CarpaClient.SA
{
    public class GoodsSellStatInputAction : ReportBasePager<GoodsSellStatInputForm, GoodsSellStatInputServiceProxy>
    {
        public override void Initialize()
        {

            // Both values are assigned before base.Initialize, so they are already set when it
            // runs.
            IsBeyondYear = true;
            inputtype = PageParams.GetValue<string>("reportname", "");
           
            base.Initialize();
          

            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;

            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // A missing account set is passed to UIUtils.CheckError as an error. When the user's
            // config saves input, the current criteria are also stored as the default scheme.
            if (string.IsNullOrEmpty(Form.BeyondYearScheme.Text))
                UIUtils.CheckError(true, "请选择查询账套！");
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            IHashObject returnObj = Form.SaveData(false, true);

            // Unchecked always gives "full". Checked maps "2" to "season" and "3" to "year", and
            // any other value passes through unchanged.
            if (!Form.cxShowway.IsChecked)
            {
                returnObj["showway"] = "full";
            }
            else
            {
                if (returnObj.GetValue<string>("showway", "full") == "2")
                {
                    returnObj["showway"] = "season";
                }
                else if (returnObj.GetValue<string>("showway", "full") == "3")
                {
                    returnObj["showway"] = "year";
                }
            }
            returnObj["reportname"] = PageParams["reportname"];
            // The prefixes s, p, b, deal and k name the output keys; for example, "p" fills pid,
            // pusercode and pfullname.
            SetParams(Form.stypeFullName.Tag as IHashObject, "s", returnObj);
            SetParams(Form.ptypeFullname.Tag as IHashObject, "p", returnObj);
            SetParams(Form.btypeFullname.Tag as IHashObject, "b", returnObj);
            SetParams(Form.dealbtype.Tag as IHashObject, "deal", returnObj);
            SetParams(Form.ktypeFullname.Tag as IHashObject, "k", returnObj);
            // notre equal to 1 returns the criteria through DoOk instead of opening a new report
            // window.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjFty.New<GoodsSellStatAction>(), returnObj, this.Form);


            }

        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="details">要选择的集合参数</param>
        /// <param name="type">类型 s,p,b</param>
        /// <param name="pageparams">起始页面参数</param>
        private void SetParams(IHashObject details, string type, IHashObject pageparams)
        {
            string usercode = "";
            string fullname = "";
            string xid = "";
            string idtype = string.Format("{0}id", type);
            // A null Tag still writes all three keys as empty strings, so they are present either
            // way. Each value in details must be an IHashObject. For example, two items with codes
            // A1 and B2 give "A1,B2," with a trailing comma.
            if (details == null)
            {
                pageparams[idtype] = xid;
                pageparams[string.Format("{0}usercode", type)] = usercode;
                pageparams[string.Format("{0}fullname", type)] = fullname;
            }
            else
            {
                foreach (KeyValuePair<string, object> item in details)
                {
                    IHashObject detail = (IHashObject)item.Value;
                    usercode += detail.GetValue<string>("usercode") + ",";
                    fullname += detail.GetValue<string>("fullname") + ",";
                    xid += detail.GetValue<string>("xid") + ",";
                }
                pageparams[idtype] = xid;
                pageparams[string.Format("{0}usercode", type)] = usercode;
                pageparams[string.Format("{0}fullname", type)] = fullname;
            }

        }

        /// <summary>
        /// 当商品条件选择改变时需要额外传递值的清除
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            // Text, Value and Tag are all reset, because SetParams reads only Tag and would
            // otherwise send the old selection.
            Form.stypeFullName.Text = "";
            Form.stypeFullName.Value = null;
            Form.stypeFullName.Tag = null;
            Form.ptypeFullname.Text = "";
            Form.ptypeFullname.Value = null;
            Form.ptypeFullname.Tag = null;
            Form.dealbtype.Text = "";
            Form.dealbtype.Value = null;
            Form.dealbtype.Tag = null;
            Form.btypeFullname.Text = "";
            Form.btypeFullname.Value = null;
            Form.btypeFullname.Tag = null;
            Form.ktypeFullname.Text = "";
            Form.ktypeFullname.Value = null;
            Form.ktypeFullname.Tag = null;
         
        }
    }
};
