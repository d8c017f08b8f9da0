/*
 * Runs the list page that UBuySaleSaveCountAction.doShowLine opens with its form values.
 * Initialize sets up eight selectors from ServerContext["AssisttypeList"] after the base setup.
 * doStat checks the dates and then refreshes the paged grid with the form's saved values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.SysUtils;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public class UBuySaleSaveCountListAction : PageAction<UBuySaleSaveCountListForm, UBuySaleSaveCountListServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            InitAttribType();
        }

        private void InitAttribType()
        {
            // The list must hold at least eight entries, each with "readonly", "typeid" and
            // "fullname". Entry i configures sOtype(i+1) and otypeParentId(i+1), so list[0] drives
            // sOtype1 and otypeParentId1. A null list, a shorter list, or a null value under one
            // of these keys makes this method throw, and Initialize throws with it.
            IList list = ServerContext["AssisttypeList"] as IList;
            IHashObject v = list[0] as IHashObject;
            IHashObject v1 = list[1] as IHashObject;
            IHashObject p = list[2] as IHashObject;
            IHashObject p1 = list[3] as IHashObject;
            IHashObject bcode = list[4] as IHashObject;
            IHashObject bcode1 = list[5] as IHashObject;
            IHashObject bcode2 = list[6] as IHashObject;
            IHashObject jd = list[7] as IHashObject;

            // Each selector's IsEnabled is set straight from the boolean "readonly" value of its
            // entry.
            Form.sOtype1.IsEnabled = (bool)v["readonly"];
            Form.sOtype2.IsEnabled = (bool)v1["readonly"];
            Form.sOtype3.IsEnabled = (bool)p["readonly"];
            Form.sOtype4.IsEnabled = (bool)p1["readonly"];
            Form.sOtype5.IsEnabled = (bool)bcode["readonly"];
            Form.sOtype6.IsEnabled = (bool)bcode1["readonly"];
            Form.sOtype7.IsEnabled = (bool)bcode2["readonly"];
            Form.sOtype8.IsEnabled = (bool)jd["readonly"];

            // Each entry's typeid is used in three places: it is stored in the matching
            // otypeParentId field, and it is given to SelectorUtils below as the selector's parent
            // id. The fullname becomes the selector's label.
            Form.otypeParentId1.Value = v["typeid"].ToString();
            Form.otypeParentId2.Value = v1["typeid"].ToString();
            Form.otypeParentId3.Value = p["typeid"].ToString();
            Form.otypeParentId4.Value = p1["typeid"].ToString();
            Form.otypeParentId5.Value = bcode["typeid"].ToString();
            Form.otypeParentId6.Value = bcode1["typeid"].ToString();
            Form.otypeParentId7.Value = bcode2["typeid"].ToString();
            Form.otypeParentId8.Value = jd["typeid"].ToString();

            Form.sOtype1.Label = v["fullname"].ToString();
            Form.sOtype2.Label = v1["fullname"].ToString();
            Form.sOtype3.Label = p["fullname"].ToString();
            Form.sOtype4.Label = p1["fullname"].ToString();
            Form.sOtype5.Label = bcode["fullname"].ToString();
            Form.sOtype6.Label = bcode1["fullname"].ToString();
            Form.sOtype7.Label = bcode2["fullname"].ToString();
            Form.sOtype8.Label = jd["fullname"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, v["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, v1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, p["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, p1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, bcode["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, bcode1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, bcode2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, jd["typeid"].ToString());
        }

        #region 自定义事件

        internal void doStat(object sender, EventArgs e)
        {
            // The same three checks apply in the same order: a start date, an end date, and a
            // start no later than the end.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            IHashObject pagedQueryParams = this.Form.SaveData();
            Form.grid.Pager.Refresh(pagedQueryParams);
        }
        #endregion

        public UBuySaleSaveCountListAction(UBuySaleSaveCountListForm form) : base(form) { }

        public UBuySaleSaveCountListAction() { }

        protected override UBuySaleSaveCountListForm CreateForm()
        {
            return GamlReader.LoadForm<UBuySaleSaveCountListForm>("SaleSystem/UBuySaleSaveCountList.gaml");
        }
    }
}
