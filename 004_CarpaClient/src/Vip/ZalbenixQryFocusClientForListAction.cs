/*
 * Runs a VIP consumption query page. A BCGroupControl ties a branch-type radio list to a branch
 * selector, and the card-type and card-number selectors are narrowed by SQL where fragments built
 * from the current selections. A branch change rebuilds the card-type filter and clears the card
 * number, except for the first change after Initialize, which the isFirst flag lets through.
 * doStat refreshes the grid from the form's saved values. A reader button turns a read code into a
 * card id and fills the card-number selector.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.Vip.Proxy;
using System.Security.Cryptography;

namespace CarpaClient.Vip
{
    public class ZalbenixQryFocusClientForListAction : PageAction<ZalbenixQryFocusClientForListForm, ZalbenixQryFocusClientForListServiceProxy>
    {
        #region 初始化事件
        /// <summary>
        /// Set true at the end of Initialize so that the first Branch_Change keeps the card number;
        /// Branch_Change then resets it to false.
        /// </summary>
        private bool isFirst = false;
        private XWSelectorEdit Branch;
        //member
        private BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();
            // A clone of the form data; its ctypeid and cfullname become the locked branch for
            // IsJmOperator operators, and it is later set back as the DataSource.
            IHashObject Params = Form.SaveData().Clone();
            string ctypeid = Params.GetValue<string>("ctypeid");
            string cfullname = Params.GetValue<string>("cfullname");
            this._BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");

            // Employee, card type and card number are passed for both index 0 and index 1, so
            // neither branch control clears these fields.
            string notClear = Form.Employee.Name + "," + Form.sOtype.Name + "," + Form.vipcardno.Name;
            this._BCGroup.TCControl_SetClearControls(0, notClear);
            this._BCGroup.TCControl_SetClearControls(1, notClear);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            Branch.TextChanged += Branch_Change;
            // When rdobcgroup is 1, SELECTTYPE=15 in the selector's Tag text is replaced with
            // SELECTTYPE=16.
            if (Params.GetValue<int>("rdobcgroup", 0) == 1)
            {
                Branch.Tag = Branch.Tag.ToString().Replace("SELECTTYPE=15", "SELECTTYPE=16");
            }
            Branch.Label = "消费机构：";
            RadioButtonList radioList = (Form.FindControl("BranchType")) as RadioButtonList;
            radioList.Change += rdo_Change;
            // Other operators get the branch value and text from the page params; IsJmOperator
            // operators are locked to the second radio option and to the branch taken from the
            // form data.
            if (!AppUtils.IsJmOperator)
            {
                this._BCGroup.TCControl_SetValueAndText(
                Form.PageParams.GetValue<string>(Branch.DataField),
                Form.PageParams.GetValue<string>(Branch.DisplayField));
            }
            else
            {
                this._BCGroup.RdoControl_SetIsEnabled(false);
                this._BCGroup.RdoControl_SetSelectIndex(1);
                this._BCGroup.TCControl_SetIsEnabled(1, false);
                this._BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                this._BCGroup.TCControl_SetDefaultText(1, cfullname);
            }


            //设置卡类型的过滤标记
            Form.sOtype.TextChanged += sOtype_Change;

            Form.DataSource = Params;
            isFirst = true;
            Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal in the fragments
        /// below, and turns null into an empty string; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// For IsJmOperator operators, card numbers are also limited to those whose HandOutDept is
        /// the operator's own branch.
        /// </summary>
        void sOtype_Change(object sender, EventArgs e)
        {
            if (AppUtils.IsJmOperator)
                SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, string.Format("AND CardTypeId = '{0}' AND HandOutDept = '{1}'", SqlText(Form.sOtype.Value), SqlText(AppUtils.branchid)));
            else
                SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, string.Format("AND CardTypeId = '{0}'", SqlText(Form.sOtype.Value)));
        }

        /// <summary>
        /// Index 0 sets the branch to 00001 with the text 内部机构; any other index sets it to 00004
        /// with the text 加盟机构.
        /// </summary>
        private void rdo_Change(object sender, EventArgs e)
        {
            RadioButtonList rdo = sender as RadioButtonList;
            if (rdo.SelectedIndex == 0)
                this._BCGroup.TCControl_SetValueAndText("00001", "内部机构");
            else
                this._BCGroup.TCControl_SetValueAndText("00004", "加盟机构");
        }

        private void Branch_Change(object sender, EventArgs e)
        {
            SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");
            // A branch code starting with 00004 keeps only card types bound to a branch whose
            // leading LEN(code) characters equal the selected code; any other branch filters card
            // types through the user's power-range branch list.
            if (SqlText(Branch.Value).StartsWith("00004"))
                SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " And EXISTS (SELECT CardTypeId FROM dbo.VipCardbound WHERE OtypeId = CardTypeId AND LEFT(BranchId,LEN('" + SqlText(Branch.Value) + "')) = '" + SqlText(Branch.Value) + "') ");
            else
                SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " AND A.branchid like '00001%' And EXISTS (SELECT DISTINCT B.CardTypeId FROM DBO.FN_GetPowerRangeBCList('" + SqlText(AppUtils.UserID) + "','') A " +
                            "INNER JOIN dbo.VipCardbound B ON A.BranchID = B.BranchId WHERE B.CardTypeId = OrderID)");

            // Skipping the clear once keeps the card number set in Initialize; every later branch
            // change empties it, because the old card may not fit the new filter.
            if (!isFirst)
            {
                Form.vipcardno.Value = null;
                Form.vipcardno.Text = null;
            }
            else
            {
                isFirst = false;
            }
        }

        internal void doStat(object sender, EventArgs e)
        {
            // The grid uses the filter values present at click time.
            IHashObject Params = Form.SaveData();
            Form.grid.Pager.Refresh(Params);
        }
        #endregion
        #region 读卡
        internal void btnLoadClick(object sender, EventArgs e)
        {
            // An empty read code returns silently; a code with no matching card id shows an error
            // and changes nothing.
            string rfid = AppUtils.GetVipCardCode();

            if (string.IsNullOrEmpty(rfid))
                return;
            string vipcardid = Service.VipCardId(rfid);
            if (string.IsNullOrEmpty(vipcardid))
            {
                MessageBox.Show("错误：不存在此卡！");
                return;
            }
            // The id goes into Value and the read code into Text, and the same pair is also
            // written to the data controller fields.
            Form.vipcardno.Value = vipcardid;
            Form.vipcardno.Text = rfid;

            Form.DataController.SetValue(Form.vipcardno.DataField, vipcardid);
            Form.DataController.SetValue(Form.vipcardno.DisplayField, rfid);
        }
        #endregion

        public ZalbenixQryFocusClientForListAction(ZalbenixQryFocusClientForListForm form) : base(form) { }
        public ZalbenixQryFocusClientForListAction() { }
        protected override ZalbenixQryFocusClientForListForm CreateForm()
        {
            // Loads the page form from the gaml layout at this path.
            return GamlReader.LoadForm<ZalbenixQryFocusClientForListForm>("Vip/ZalbenixQryFocusClientForList.gaml");
        }
    }
}
