/*
 * General ledger report page. Initialize binds the header labels and rows from ServerContext. When
 * PageParams cid is -1, it hides the four single-currency columns and builds debit, credit and
 * balance column groups from the dyncol entry. The query handler reopens the query page and
 * refreshes this form with the new result. The row-click and subsidiary-ledger handlers open the
 * subsidiary ledger for a selected period-total row, and the compare handler opens the period
 * comparison page; the detail-ledger actions depend on Limit.LIMIT_DETAIL_LEDGER.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Account.Proxy;
using CarpaServer.Account;
using CarpaClient.Utils;
using CarpaClient.AC;
using CarpaClient.Report;

namespace CarpaClient.Account
{
    /// <summary>
    /// 总账
    /// </summary>
    public class GeneralLedgerAction : ReportBasePager<GeneralLedgerForm, GeneralLedgerServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            BindData();
        }

        #region 绑定数据
        private void BindData()
        {
            // For the V3 product the branch label is hidden; otherwise it shows the branch value
            // from ServerContext.
            if (AppUtilsClient.produceName == "V3") Form.branch.IsVisible = false;
            else Form.branch.Text = ServerContext["branch"].ToString();
            Form.period.Text = ServerContext["period"].ToString();
            Form.currency.Text = ServerContext["currency"].ToString();
            // The rows arrive ready in ServerContext, so this method only binds them to the grid.
            Form.grid.DataSource = (IList)ServerContext["list"];

            IHashObject param = PageParams;
            int wheretobq = param.GetValue<int>("cid");

            // A cid of -1 switches the grid to the multi-currency layout: the single total columns
            // are hidden and per-currency groups are added.
            if (wheretobq == -1)
            {
                VisibleSelf(false);
                AddCol();
            }

            // Without detail-ledger rights the button is hidden; doRowClick also returns early on
            // the same flag.
            if (!Limit.LIMIT_DETAIL_LEDGER)//优化--权限控制明细账按钮
                Form.btnSubsidiary.IsVisible = false;
        }
        #endregion

        #region 设置列的可见性
        private void VisibleSelf(bool isVisible)
        {
            // These four fields hold the single-currency figures. When isVisible is false, the
            // dynamic column groups take their place.
            Form.grid.FindColumn("fdebittotal").IsVisible = isVisible;
            Form.grid.FindColumn("fcredittotal").IsVisible = isVisible;
            Form.grid.FindColumn("fdc").IsVisible = isVisible;
            Form.grid.FindColumn("total").IsVisible = isVisible;
        }
        #endregion

        #region 动态加列
        private void AddCol()
        {
            // Each dyncol entry describes one currency. Its key becomes the sub-column caption and
            // its lowercased value becomes the field-name suffix.
            IHashObject dyncol = (IHashObject)ServerContext["dyncol"];
            Galbenia.Windows.Controls.Column bc, lc, yec;
            bc = new Column(); bc.Caption = "借方";
            lc = new Column(); lc.Caption = "贷方";
            yec = new Column(); yec.Caption = "余额";
            TextColumn col = new TextColumn();
            col.Caption = "方向"; col.DataField = "fdc";
            // The balance group starts with the direction column, so it ends up with one more
            // child than the debit and credit groups.
            yec.Children.Add(col);
            foreach (KeyValuePair<string, object> k in dyncol)
            {
                string summary = k.Key.ToString();
                // Example: an entry with key X and value ABC yields the columns borrowabc, lendabc
                // and balanceabc, each captioned X.
                string fperiod = k.Value.ToString().ToLower();
                XWNumberColumn ncolb = new XWNumberColumn();
                ncolb.TypeName = "total"; ncolb.DisplayEmptyForZero = true;
                ncolb.Caption = summary; ncolb.DataField = "borrow" + fperiod;
                bc.Children.Add(ncolb);

                XWNumberColumn ncoll = new XWNumberColumn();
                ncoll.DisplayEmptyForZero = true; ncoll.TypeName = "total";
                ncoll.Caption = summary; ncoll.DataField = "lend" + fperiod;
                lc.Children.Add(ncoll);

                XWNumberColumn ncoly = new XWNumberColumn();
                ncoly.DisplayEmptyForZero = true; ncoly.TypeName = "total";
                ncoly.Caption = summary; ncoly.DataField = "balance" + fperiod;
                yec.Children.Add(ncoly);
            }

            // The base-currency columns are added after the loop, so in every group they come
            // after all the currency columns.
            XWNumberColumn ncolbs = new XWNumberColumn();
            ncolbs.DisplayEmptyForZero = true; ncolbs.TypeName = "total";
            ncolbs.Caption = "本位币"; ncolbs.DataField = "borrowself";
            bc.Children.Add(ncolbs);

            XWNumberColumn ncolls = new XWNumberColumn();
            ncolls.DisplayEmptyForZero = true; ncolls.TypeName = "total";
            ncolls.Caption = "本位币"; ncolls.DataField = "lendself";
            lc.Children.Add(ncolls);

            XWNumberColumn ncolys = new XWNumberColumn();
            ncolys.DisplayEmptyForZero = true; ncolys.TypeName = "total";
            ncolys.Caption = "本位币"; ncolys.DataField = "balanceself";
            yec.Children.Add(ncolys);

            // The three groups are appended after the columns that the gaml layout defines.
            Form.grid.Columns.Add(bc);
            Form.grid.Columns.Add(lc);
            Form.grid.Columns.Add(yec);
        }
        #endregion

        #region 重新查询
        public void DoQuery(object sender, EventArgs e)
        {
            //查询
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryGeneralLedgerAction));
            // notre=1 is passed to the query page, and its result comes back through the Ok
            // handler attached below.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                // The handler takes the query form's data, adds year from the query action's
                // PageParams, and reloads this page using its own Url and the new parameters.
                IHashObject formparams = action.Form.SaveData(false,true);//先存一份
                formparams["year"] = action.PageParams["year"];
                Form.Refresh(Form.Url, formparams);
            };
        }
        #endregion

        #region 权限
        /// <summary>
        /// 导出部分
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GENERAL_LEDGER_EXPORT;
        }

        /// <summary>
        /// 打印部分
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GENERAL_LEDGER_PRINT;
        }
        #endregion

        #region 查看明细账
        public void doRowClick(object sender, EventArgs e)
        {
            //优化--权限控制明细账按钮
            if (!Limit.LIMIT_DETAIL_LEDGER)
                return;
            IHashObject action = new HashObject();
            IHashObject selectedRow = Form.grid.SelectedRowData;
            // Only a row whose summary is 本期合计 opens the ledger. Any other row, or no selection,
            // is ignored without a message.
            if (null == selectedRow || !selectedRow.GetValue<string>("summary").Equals("本期合计"))
                return;
            // The current PageParams are copied first so the ledger page inherits the query
            // conditions. The keys set after this override any copied values.
            PageParams.CopyTo(action);
            action["atypeid"] = selectedRow.GetValue<string>("typeid", string.Empty);
            action["BillDateStart"] = DateTime.Now;
            action["BillDateEnd"] = DateTime.Now;
            action["period"] = true;
            action["flag"] = 1;
            // The start and end period are both taken from the row's fperiod, so the ledger covers
            // only that one period.
            action["fperiodstart"] = selectedRow["fperiod"];
            action["fperiodend"] = selectedRow["fperiod"];
            action["isdetail1"] = true;
            PageAction action2 = ObjectFactory.Create<PageAction>(typeof(SubsidiaryLedgerAction));
            action2.PageParams = action;
            action2.ExecuteMDI();
        }
        #endregion

        #region 查看明细账
        /// <summary>
        /// 查看明细账
        /// </summary>
        public void DoSubsidiaryLedger(object sender, EventArgs e)
        {
            IHashObject action = new HashObject();
            IHashObject selectedRow = Form.grid.SelectedRowData;
            // Unlike doRowClick, a wrong selection here raises an error message through
            // CheckError. This handler also forwards isdetail from this page.
            if (null == selectedRow || !selectedRow.GetValue<string>("summary").Equals("本期合计"))
                UIUtils.CheckError(true, "请选择'本期合计'行！");
            PageParams.CopyTo(action);
            action["atypeid"] = selectedRow.GetValue<string>("typeid", string.Empty);
            action["BillDateStart"] = DateTime.Now;
            action["BillDateEnd"] = DateTime.Now;
            action["fperiodstart"] = selectedRow["fperiod"];
            action["fperiodend"] = selectedRow["fperiod"];
            action["flag"] = 1;
            action["period"] = true;
            action["isdetail"] = PageParams["isdetail"];
            action["isdetail1"] = true;
            PageAction action2 = ObjectFactory.Create<PageAction>(typeof(SubsidiaryLedgerAction));
            action2.PageParams = action;
            action2.ExecuteMDI();
        }
        #endregion

        #region 期间对比
        /// <summary>
        /// 期间对比
        /// </summary>
        public void DoCompare(object sender, EventArgs e)
        {
            IHashObject action = new HashObject();
            IHashObject selectedRow = Form.grid.SelectedRowData;
            // Any selected row is accepted here, not only 本期合计 rows. The displayed currency text
            // is passed along with the row's typeid.
            if (null == selectedRow)
                UIUtils.CheckError(true, "请选择数据行！");
            PageParams.CopyTo(action);
            action["atypeid"] = selectedRow.GetValue<string>("typeid", string.Empty);
            action["currency"] = Form.currency.Text;
            PageAction action2 = ObjectFactory.Create<PageAction>(typeof(AcComparePeriodAction));
            action2.PageParams = action;
            action2.ExecuteMDI();
        }
        #endregion

        #region 初始化相关
        public GeneralLedgerAction(GeneralLedgerForm form)
            : base(form)
        {
        }

        public GeneralLedgerAction()
        { }

        protected override GeneralLedgerForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<GeneralLedgerForm>("Account/GeneralLedger.gaml");
        }
        #endregion
    }
}
