/*
 * Builds the columns of an account balance grid at run time from the page parameters. Three text
 * columns come first: code, name and currency. When showtype is 1, one header column is added per
 * year from sfyear to efyear. Each header holds three groups (opening balance, activity and
 * closing balance), each with a debit and a credit number column bound to fields prefixed with the
 * year. Otherwise a single set of the three groups uses the prefix 0. DoQuery opens a condition
 * dialog; on Ok it stores the returned condition as PageParams and refreshes the form with it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.SA.Proxy;
using System.Windows.Browser;

namespace CarpaClient.SA
{
    /// <summary>
    /// 科目余额查询
    /// </summary>
    public class CountDownAcBalanceAction : PageAction<CountDownAcBalanceForm, CountDownAcBalanceServiceProxy>
    {
        /// <summary>
        /// 初始化表单
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The Stype control is hidden only when produceName is exactly "V3".
            if (AppUtilsClient.produceName == "V3")
                this.Form.Stype.IsVisible = false;
            // The grid and the CountDownAcBalance control share the same export permission, and
            // the control also gets the print permission.
            Form.grid.AllowExport = Limit.LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_EXPORT;
            Form.CountDownAcBalance.AllowExport = Limit.LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_EXPORT;
            Form.CountDownAcBalance.AllowPrint = Limit.LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_PRINT;
            // Columns are added after the permission settings and are appended after any columns
            // the gaml layout already defines.
            ExpandColumn();
        }
        /// <summary>
        /// 扩展列
        /// </summary>
        private void ExpandColumn()
        {
            // AutoMerge is set on the code and name columns but not on the currency column.
            TextColumn usercode = new TextColumn()
            {
                AutoMerge = true,
                Caption = "科目编号",
                DataField = "usercode"
            };
            Form.grid.Columns.Add(usercode);
            TextColumn fullname = new TextColumn()
            {
                AutoMerge = true,
                Caption = "科目名称",
                DataField = "fullname"
            };
            Form.grid.Columns.Add(fullname);
            TextColumn cidname = new TextColumn()
            {
                Caption = "币种",
                DataField = "cidname",
            };
            Form.grid.Columns.Add(cidname);
            // Only a showtype of exactly 1 selects the per-year layout; any other value, including
            // a missing one read as the default, takes the single-set branch.
            if (PageParams.GetValue<int>("showtype") == 1)
            {

                int sfyear = PageParams.GetValue<int>("sfyear");
                int efyear = PageParams.GetValue<int>("efyear");
                // The loop bounds are inclusive. If efyear equals sfyear + 2, three year headers
                // are added. If efyear is below sfyear, no number columns are added at all.
                for (int i = sfyear; i <= efyear; ++i)
                {
                    // The header caption is the loop's year value as text, and every year header
                    // is given the same ColumnName "Customer".
                    Column customer = new Column();
                    customer.Caption = i.ToString();
                    customer.ColumnName = "Customer";
                    Column customer1;
                    Column customer2;
                    Column customer3;
                    XWNumberColumn fdebitbegin;
                    XWNumberColumn fcreditbegin;
                    XWNumberColumn fdebit;
                    XWNumberColumn fcredit;
                    XWNumberColumn fdebitend;
                    XWNumberColumn fcreditend;
                    // The debit and credit out values are already nested inside the three groups,
                    // so only the groups are attached here.
                    AddColumn(i, out customer1, out customer2, out customer3, out fdebitbegin, out fcreditbegin, out fdebit, out fcredit, out fdebitend, out fcreditend);
                    customer.Children.Add(customer1);
                    customer.Children.Add(customer2);
                    customer.Children.Add(customer3);
                    Form.grid.Columns.Add(customer);
                }
            }

            else
            {
                Column customer1;
                Column customer2;
                Column customer3;
                XWNumberColumn fdebitbegin;
                XWNumberColumn fcreditbegin;
                XWNumberColumn fdebit;
                XWNumberColumn fcredit;
                XWNumberColumn fdebitend;
                XWNumberColumn fcreditend;
                // Prefix 0 makes the activity caption "本期发生" and binds fields such as "0fdebit"
                // and "0fcreditend".
                AddColumn(0, out customer1, out customer2, out customer3, out fdebitbegin, out fcreditbegin, out fdebit, out fcredit, out fdebitend, out fcreditend);
                Form.grid.Columns.Add(customer1);
                Form.grid.Columns.Add(customer2);
                Form.grid.Columns.Add(customer3);
            }
        }

        /// <summary>
        /// Creates the three group columns and their six number columns for one prefix i. The value
        /// i selects the activity caption and is prepended to every data field name; 0 is the value
        /// that selects the period caption over the year caption. All objects are new on each call,
        /// so every year gets its own instances.
        /// </summary>
        private static void AddColumn(int i, out Column customer1, out Column customer2, out Column customer3, out XWNumberColumn fdebitbegin, out XWNumberColumn fcreditbegin, out XWNumberColumn fdebit, out XWNumberColumn fcredit, out XWNumberColumn fdebitend, out XWNumberColumn fcreditend)
        {
            customer1 = new Column();
            customer1.Caption = "期初余额";
            customer1.ColumnName = "Customer1";
            customer2 = new Column();
            // Any non-zero i, meaning every year, gets "本年发生"; only 0 gets "本期发生".
            customer2.Caption = i == 0 ? "本期发生" : "本年发生";
            customer2.ColumnName = "Customer1";
            customer3 = new Column();
            customer3.Caption = "期末余额";
            customer3.ColumnName = "Customer1";
            fdebitbegin = new XWNumberColumn()
            {
                Caption = "借方",
                TypeName = "total",
                NumberType = NumberType.Decimal,
                TextAlign = HorizontalAlignment.Right,
                DataField = i + "fdebitbegin"
            };
            fcreditbegin = new XWNumberColumn()
            {
                Caption = "贷方",
                TypeName = "total",
                NumberType = NumberType.Decimal,
                TextAlign = HorizontalAlignment.Right,
                DataField = i + "fcreditbegin"
            };
            fdebit = new XWNumberColumn()
            {
                Caption = "借方",
                TypeName = "total",
                NumberType = NumberType.Decimal,
                TextAlign = HorizontalAlignment.Right,
                DataField = i + "fdebit"
            };

            fcredit = new XWNumberColumn()
            {
                Caption = "贷方",
                TypeName = "total",
                NumberType = NumberType.Decimal,
                TextAlign = HorizontalAlignment.Right,
                DataField = i + "fcredit"
            };
            fdebitend = new XWNumberColumn()
            {
                Caption = "借方",
                TypeName = "total",
                NumberType = NumberType.Decimal,
                TextAlign = HorizontalAlignment.Right,
                DataField = i + "fdebitend"
            };
            fcreditend = new XWNumberColumn()
            {
                Caption = "贷方",
                TypeName = "total",
                NumberType = NumberType.Decimal,
                TextAlign = HorizontalAlignment.Right,
                DataField = i + "fcreditend"
            };
            // Attaching debit before credit in each group fixes that display order under every
            // group.
            customer1.Children.Add(fdebitbegin);
            customer1.Children.Add(fcreditbegin);
            customer2.Children.Add(fdebit);
            customer2.Children.Add(fcredit);
            customer3.Children.Add(fdebitend);
            customer3.Children.Add(fcreditend);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoQuery(object sender, EventArgs e)
        {
            // The condition page is flagged with notre = 1 before it is shown.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CountDownAcBalanceConditionAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // The handler replaces PageParams as a whole with the saved condition, so later reads
            // of showtype, sfyear and efyear see the new values.
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject condition = action.Form.SaveData();
                PageParams = condition;
                // The form reloads its current Url with the new condition.
                Form.Refresh(Form.Url, condition);

            };
        }

        /// <summary>
        /// 单元格正在渲染
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
        }

        #region === 构造函数 ===
        /// <summary>
        /// 构造函数
        /// </summary>
        public CountDownAcBalanceAction(CountDownAcBalanceForm form)
            : base(form)
        { }

        public CountDownAcBalanceAction() { }

        #region === 创建界面 ===
        /// <summary>
        /// 创建界面
        /// </summary>
        protected override CountDownAcBalanceForm CreateForm()
        {
            return GamlReader.LoadForm<CountDownAcBalanceForm>("SA/CountDownAcBalance.gaml");
        }
        #endregion
        #endregion
    }
}
