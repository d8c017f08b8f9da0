/*
 * Builds and drives a balance report over auxiliary accounting. Initialize sets control
 * visibility, then ExpandColumn adds a header group for each of four amount kinds. When the page
 * parameter cid is -1, each group gets debit and credit columns per currency from
 * Service.GetAllCurrency; otherwise it gets one debit and credit pair. The DataField names built
 * here must match the fields of the rows the grid loads. DoQuery reruns the report with new
 * conditions, and DoAuxiliaryAccountRepot opens a detail ledger for the selected row, carrying
 * over the current query parameters.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class AcBalanceAssistAction : ReportBasePager<AcBalanceAssistForm, CarpaServer.Base.Proxy.AcBalanceAssistServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The detail-ledger button is shown only to users who hold the general ledger check
            // right.
            Form.btnAuxiliaryAccountRepot.IsVisible = Limit.LIMIT_CHECK_GENERAL_LEDGER;
            // When produceName is "V3", the Stype field is hidden.
            if (AppUtilsClient.produceName == "V3")
                Form.Stype.IsVisible = false;
            ExpandColumn();
        }

        public void ExpandColumn()
        {
            //所有列
            IHashObject CnameHash = new HashObject();
            // Each key becomes a first-level ColumnName and the prefix of every DataField beneath
            // it; each value is that column's caption.
            CnameHash.Add("fbeginbalance", "期初余额");
            CnameHash.Add("f", "本期发生");
            CnameHash.Add("fytd", "本年累计");
            CnameHash.Add("fendbalance", "期末余额");
            // The currency list is fetched once, before the loop, and only when cid is -1;
            // otherwise it stays null because AddDefautColumn is used instead.
            IHashObject currencyHash = PageParams.GetValue<int>("cid") == -1 ? Service.GetAllCurrency() : null;
            foreach (var item in CnameHash)
            {
                //一级列
                Column ColumnPar = new Column();
                ColumnPar.ColumnName = item.Key;
                ColumnPar.Caption = item.Value.ToString();
                if (PageParams.GetValue<int>("cid") == -1)
                    AddChildrenColumn(currencyHash, ColumnPar);

                else
                    AddDefautColumn(ColumnPar);
                Form.grid.Columns.Add(ColumnPar);
            }
        }
        public void AddDefautColumn(Column ColumnPar)
        {
            //二级列
            XWNumberColumn Dcolumn = new XWNumberColumn();
            Dcolumn.NumberType = NumberType.Money;
            Dcolumn.TypeName = "total";
            // Example: for the group "fytd" the two fields are "fytddebitfor" and "fytdcreditfor".
            Dcolumn.DataField = ColumnPar.ColumnName + "debitfor";
            Dcolumn.Caption = "借";
            ColumnPar.Children.Add(Dcolumn);

            XWNumberColumn Ccolumn = new XWNumberColumn();
            Ccolumn.NumberType = NumberType.Money;
            Ccolumn.TypeName = "total";
            Ccolumn.DataField = ColumnPar.ColumnName + "creditfor";
            Ccolumn.Caption = "贷";
            ColumnPar.Children.Add(Ccolumn);
        }
        /// <summary>
        /// Builds the tree group, then debit or credit, then currency, then amount columns. The
        /// currency entries whose key is 所有币种 or 综合本位币 are skipped.
        /// </summary>
        public void AddChildrenColumn(IHashObject CnameHash, Column ColumnPar)
        {
            Column parentColumn = new Column();
            Column parentColumn1 = new Column();
            parentColumn.ColumnName = ColumnPar.ColumnName + "debit";
            parentColumn1.ColumnName = ColumnPar.ColumnName + "credit";
            parentColumn.Caption = "借";
            parentColumn1.Caption = "贷";
            foreach (var Cname in CnameHash)
            {
                if (Cname.Key == "所有币种" || Cname.Key == "综合本位币")
                    continue;

                Column Dcolumn = new Column();
                Column Ccolumn = new Column();
                Dcolumn.Caption = Cname.Value.ToString();
                Ccolumn.Caption = Cname.Value.ToString();
                XWNumberColumn DHCcolumn = new XWNumberColumn();
                DHCcolumn.NumberType = NumberType.Money;
                DHCcolumn.TypeName = "total";
                // For the 人民币 currency the amount column is captioned "-"; every other currency
                // gets 原币.
                DHCcolumn.Caption = Cname.Value.ToString() == "人民币" ? "-" : "原币";
                // Example: for currency value X in group "f", the original-amount field is
                // "Xfdebitfor" and, further below, the base-currency field is "Xfdebit".
                DHCcolumn.DataField = Cname.Value.ToString() + parentColumn.ColumnName + "for";
                Dcolumn.Children.Add(DHCcolumn);

                XWNumberColumn CHCcolumn = new XWNumberColumn();
                CHCcolumn.NumberType = NumberType.Money;
                CHCcolumn.TypeName = "total";
                CHCcolumn.Caption = Cname.Value.ToString() == "人民币" ? "-" : "原币";
                CHCcolumn.DataField = Cname.Value.ToString() + parentColumn1.ColumnName + "for";
                Ccolumn.Children.Add(CHCcolumn);
                string Hcolumn = DHCcolumn.DataField;
                string Hcolumn1 = CHCcolumn.DataField;
                // A second base-currency column (本位币) is added for every currency whose key is not
                // 人民币.
                if (Cname.Key != "人民币")
                {
                    XWNumberColumn Dcsum = new XWNumberColumn();
                    Dcsum.NumberType = NumberType.Money;
                    Dcsum.TypeName = "total";
                    Dcsum.Caption = "本位币";
                    Dcsum.DataField = Cname.Value.ToString() + parentColumn.ColumnName;
                    Dcolumn.Children.Add(Dcsum);

                    XWNumberColumn Ccsum = new XWNumberColumn();
                    Ccsum.NumberType = NumberType.Money;
                    Ccsum.TypeName = "total";
                    Ccsum.Caption = "本位币";
                    Ccsum.DataField = Cname.Value.ToString() + parentColumn1.ColumnName;
                    Ccolumn.Children.Add(Ccsum);

                }
                parentColumn.Children.Add(Dcolumn);
                parentColumn1.Children.Add(Ccolumn);

            }
            // The debit branch is added before the credit branch, so each group shows debit first.
            ColumnPar.Children.Add(parentColumn);
            ColumnPar.Children.Add(parentColumn1);
        }
        /// <summary>
        /// 导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            // Export and print are tied to the project balance export and print rights.
            return Limit.LIMIT_PROJECT_BALANCE_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PROJECT_BALANCE_PRINT;
        }
        /// <summary>
        /// 查询。
        /// </summary>
        public void DoQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcBalanceAssistConditionAction));
            // The condition page receives notre = 1 before it opens modally.
            action.PageParams["notre"] = 1;

            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject parameters = action.Form.SaveData();

                // When the dialog is confirmed, its data replaces this page's PageParams entirely,
                // so later drill-downs read the new conditions. The grid then reloads from its
                // current URL.
                this.PageParams = parameters;
                this.Form.Refresh(this.Form.Url,
                    parameters
                );

            };
        }

        /// <summary>
        /// 打开辅助核算明细账。
        /// </summary>
        public void DoAuxiliaryAccountRepot(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // Nothing happens when no row is selected or the selected row is empty.
            if (data == null || data.Count <= 0)
                return;

            // The subtotal row, whose usercode is 小计, is reported through UIUtils.CheckError with
            // a prompt to pick a data row.
            if (data.GetValue<string>("usercode").Equals("小计"))
                UIUtils.CheckError(true, "请选择数据行！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.AuxiliaryAccountRepotAction));
            action.PageParams["stypeid"] = PageParams["stypeid"];
            action.PageParams["sfullname"] = PageParams["stypename"];
            action.PageParams["aacategorytypeid"] = PageParams["ascids"];
            action.PageParams["aacategoryprotypeid"] = data["fieldtypeid"];
            action.PageParams["fyear"] = PageParams["fyear"];
            action.PageParams["fperiodstart"] = PageParams["fperiodstart"];
            action.PageParams["fperiodend"] = PageParams["fperiodend"];
            // The target page receives the parent account id returned by GetFatherTypeid for
            // stypeid and the row's atypeid, not the row's own atypeid.
            action.PageParams["atypeid"] = JudgeAtypeid(PageParams["stypeid"].ToString(), data["atypeid"].ToString());
            action.PageParams["leveal"] = PageParams["leveal"];
            // GetLevel overwrites the leveal value set on the line above only when the service
            // returns a level greater than 0; otherwise the current page's leveal stays.
            GetLevel(PageParams["stypeid"].ToString(), data["atypeid"].ToString(), action.PageParams);
            action.PageParams["Cid"] = PageParams["cid"];
            action.PageParams["isbalancenull"] = 0;
            action.PageParams["isbalancenot"] = 0;
            // Boolean query flags are turned into 1 or 0 under the target page's names:
            // isshowfnull becomes ispronull, isshownoaccount becomes isshownotpost and
            // isbalancenull becomes ispronot. The target's own isbalancenull and isbalancenot are
            // fixed at 0.
            action.PageParams["ispronull"] = PageParams.GetValue<bool>("isshowfnull") ? 1 : 0;
            action.PageParams["isshownotpost"] = PageParams.GetValue<bool>("isshownoaccount") ? 1 : 0;
            action.PageParams["ispronot"] = PageParams.GetValue<bool>("isbalancenull") ? 1 : 0;
            action.PageParams["flag"] = 0;
            action.PageParams["aacategoryfullname"] = PageParams["ascidsfullname"];
            action.ExecuteMDI();
        }
        /// <summary>
        /// Each of these two helpers makes a single service call using stypeid and the row's
        /// atypeid.
        /// </summary>
        private string JudgeAtypeid(string stypeid , string atypeid)
        {
            return Service.GetFatherTypeid(stypeid , atypeid);
        }
        private void GetLevel(string stypeid , string atypeid , IHashObject para)
        {
            int fatherLevel = Service.GetFatherLevel(stypeid , atypeid);
            if (fatherLevel > 0)
                para["leveal"] = fatherLevel;
        }


        /// <summary>
        /// 构造函数。
        /// </summary>
        public AcBalanceAssistAction(AcBalanceAssistForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public AcBalanceAssistAction()
        {
        }

        /// <summary>
        /// The form layout is loaded from the GAML file Base/AcBalanceAssist.gaml.
        /// </summary>
        protected override AcBalanceAssistForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AcBalanceAssistForm>("Base/AcBalanceAssist.gaml");
        }
    }
}
