/*
 * Backs a query dialog whose confirmed filter values are left in the public objparam field for the
 * caller to read. The unit name box opens a CrmSelectAction picker either from its button or on
 * Enter with the typed text, and the chosen entry fills the unit name and client id boxes. The
 * isEnter flag makes the button click that follows an Enter press be skipped once, so the picker
 * opens a single time. DoOKClick checks both date ranges when time data is shown, then gathers the
 * form values and closes the dialog through DoOk.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;

using CarpaClientScheme;
using Galbenia.Windows.Common;
using System.Windows;
using System.Windows.Browser;
using CarpaClient;
using CarpaClient.Common;
using Carpa.Net;
using CarpaClientScheme.Report;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaServer.Crm.Proxy;

using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Crm
{
    public class FrmLinkManagerQryAction
        : PageAction<FrmLinkManagerQryForm, FrmLinkManagerQryServiceProxy>
    {
        public FrmLinkManagerQryAction(FrmLinkManagerQryForm form)
            : base(form)
        {
        }

        public FrmLinkManagerQryAction()
        {
        }

        protected override FrmLinkManagerQryForm CreateForm()
        {
            return GamlReader.LoadForm<FrmLinkManagerQryForm>("Crm/FrmLinkManagerQry.gaml");
        }

        /// <summary>
        /// DoOKClick replaces this object entirely; until then it is an empty HashObject.
        /// </summary>
        public IHashObject objparam = new HashObject();

        public override void Initialize()
        {
            base.Initialize();
            Form.unitname.ButtonClick += new EventHandler(DoUnitNameSelect);
            Form.unitname.EnterPress += new EventHandler<EnterPressEventArgs>(DoEnterPress);
        }

        internal void DoQueryChange(object sender, EventArgs e)
        {
            // The time panel is shown exactly while the ShowTimeData box is checked.
            if (Form.ShowTimeData.IsChecked)
            {
                Form.TimePanel.IsVisible = true;
            }
            else
            {
                Form.TimePanel.IsVisible = false;
            }
        }

        internal void DoUnitNameSelect(object sender, EventArgs e)
        {
            // An Enter press sets this just before; the next button click clears it and returns
            // without opening a second picker.
            if (isEnter)
            {
                isEnter = false;
                return;
            }
            DoSelect();
        }

        bool isEnter = false;

        internal void DoEnterPress(object sender, EventArgs e)
        {
            isEnter = true;
            string szsearch = Form.unitname.Text.Trim();

            DoSelect(szsearch);
        }

        private void DoSelect(string szsearch = "")
        {
            CrmSelectAction action = new CrmSelectAction();
            // This local variable shadows the public objparam field, so the picker's parameters
            // never reach the query result.
            IHashObject objparam = new HashObject();
            objparam["FCrmType"] = "btnCrmGuest";
            objparam["FMultiSel"] = 0;//默认单选
            objparam["ncrmtype"] = 0; //（0客户，1企业，2个人）
            // credit is empty when the permission check passes or the user ID is "00000";
            // otherwise it is the current user ID.
            objparam["credit"] = CarpaClient.Common.LimitUtils.Limit(411, OperatorLimit.Print, 0) || UserInfo.UserID == "00000" ? "" : UserInfo.UserID;
            objparam["szsearch"] = szsearch; //查询条件
            action.PageParams = objparam;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                                  {
                                      // Only the first row of dataList is used, even when the
                                      // picker returns several.
                                      if (action.dataList != null && action.dataList.Count > 0)
                                      {
                                          IHashObject linkrow = action.dataList[0];
                                          Form.unitname.Text = action.dataList[0].GetValue<string>("fullname");
                                          Form.clientid.Text = linkrow.GetValue<string>("clientid");
                                      }
                                  };
        }

        internal void DoOKClick(object sender, EventArgs e)
        {
            if (Form.ShowTimeData.IsChecked)
            {
                DateTime? begintime = Form.CreateBeginDate.Date;
                DateTime? endtime = Form.CreateEndDate.Date;

                // A range with either end empty passes; only a begin date later than the end date
                // raises the error.
                UIUtils.CheckError(begintime.HasValue && endtime.HasValue && begintime.Value > endtime.Value,
                                   "开始时间不能大于结束时间！");

                DateTime? birthbegintime = Form.BirthBeginDate.Date;
                DateTime? birthendtime = Form.BirthEndDate.Date;

                UIUtils.CheckError(birthbegintime.HasValue && birthendtime.HasValue && birthbegintime.Value > birthendtime.Value,
                                   "开始时间不能大于结束时间！");
            }
            // SaveData fills the result first, and the keys set after it overwrite any values with
            // the same name.
            objparam = Form.SaveData();
            objparam["isShowTimeData"] = Form.ShowTimeData.IsChecked;
            objparam["sex"] = Form.sex.Text;
            objparam["clientid"] = Form.clientid.Text;
            Form.DoOk();
        }

    }
}
