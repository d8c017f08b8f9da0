/*
 * Runs a grid page for entering one account's balances split by auxiliary-accounting items.
 * Initialize reads the page parameters and server context, inserts one selector column per
 * auxiliary item, then appends either local-currency columns or paired ori/self foreign-currency
 * columns, each with optional quantity children. Column Change handlers recompute the edited row's
 * dependent balances from newfdc, isSunYi and, for foreign currency, the exchange rate and
 * basistype. doGetIhashObject runs when a cell begins editing, blocks some cells and stores the
 * row's self amounts in oldValue, which ModifySelfCurrency reads during the following Change.
 * doSave checks every row and may ask to fill sunyi before Save calls the service; modifyFlag
 * tracks unsaved edits for alertSave.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using CarpaClient.Utils;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Service
{
    public class AccountingPeriodAssistAction : PageAction<AccountingPeriodAssistForm, AccountingPeriodAssistServiceProxy>
    {
        #region transient fields
        /// <summary>
        /// Parsed from ServerContext["hasdata"] in Initialize. doSave reads 0 as nothing stored
        /// yet, and then calls UIUtils.CheckError with the no-data message before asking the
        /// service to delete all rows.
        /// </summary>
        int rowCount = 0;                           //接收后台的数据行数，目的为新增删除第一行数据时，不会报错 
        /// <summary>
        /// Filled from ServerContext["dynamicColum"] in AddAssistColumn. Each entry supplies
        /// usercode, the key of the row field, and fullname, the caption. IsHaveData, IsHasData and
        /// the service Save call all walk this same list.
        /// </summary>
        System.Collections.IList assistList = null;//存储的是辅助核算项目列表，因为要判断每一行的辅助核算项不能为空值等所需的列表
        /// <summary>
        /// Replaced by PageParams in Initialize, so the empty HashObject from the initializer is
        /// only seen by code that runs before that.
        /// </summary>
        IHashObject obj = new HashObject();         //从前一页面传来的数据
        /// <summary>
        /// Row 0 of the grid, read once in Initialize after all columns exist. GetColValue uses its
        /// keys as the template of fields that every saved row must carry.
        /// </summary>
        IHashObject verifyObj = new HashObject();   //为每一行数据检查确保涵盖所有数据行
        /// <summary>
        /// Parsed from the "issunyi" page parameter. It picks which formula the Change handlers
        /// use, either sunyi and qichu from debit minus credit or nianchu from qichu, and it
        /// controls sunyi column visibility.
        /// </summary>
        bool isSunYi = false;                       //判断是否显示损益实际发生额列
        /// <summary>
        /// Set to true by doSave when a row has equal, non-zero borrow and lend but a zero sunyi.
        /// This file never sets it back to false. Save reads it to decide whether to ask before
        /// filling sunyi.
        /// </summary>
        bool profitAndLoss = false;                 //默认为不是损益项目
        /// <summary>
        /// modifyData sets it to 1. A successful save or delete sets it back to 0. alertSave only
        /// lets the page close without a prompt while it is 0.
        /// </summary>
        int modifyFlag = 0;                         //修改标记。1为已修改未保存，0为已保存或未修改
        /// <summary>
        /// Taken from PageParams["exchange"] only when isSelf is false, so it stays null for
        /// local-currency pages. Its "rate" and "basistype" drive every ori/self conversion:
        /// basistype 0 multiplies ori by rate, and any other value divides by it.
        /// </summary>
        IHashObject exchange;                       //外币汇率信息
        /// <summary>
        /// The usercode of each auxiliary column, in the same order as assistList. doGetIhashObject
        /// scans these keys for the "****" marker.
        /// </summary>
        string[] assist;                            //辅助核算项目字段
        /// <summary>
        /// Filled by doGetIhashObject when a cell begins editing on a foreign-currency page: [0]
        /// selfborrow, [1] selflend, [2] selfqichu, with 0 for an empty row. ModifySelfCurrency
        /// subtracts these old values so that a changed ori amount replaces its previous self
        /// contribution.
        /// </summary>
        decimal[] oldValue;                         //编辑前的本币借方、贷方、期初值
        #endregion

        public AccountingPeriodAssistAction(AccountingPeriodAssistForm form)
            : base(form)
        {
        }

        public AccountingPeriodAssistAction()
        {
        }

        /// <summary>
        /// Loads the layout from the GAML resource. The title, grid and btnSave controls used
        /// throughout this class come from that form.
        /// </summary>
        protected override AccountingPeriodAssistForm CreateForm()
        {
            return GamlReader.LoadForm<AccountingPeriodAssistForm>("Service/AccountingPeriodAssist.gaml");
        }

        internal void OnLoaded(object sender, EventArgs e)
        {
        }

        #region initialize

        /// <summary>
        /// The order of steps matters. The auxiliary columns are inserted at positions 0..n-1
        /// first. Amount columns are then appended, ending with a RowDeleteColumn. Only after that
        /// can the RowDeleteColumn be found and row 0 be read as the verifyObj template.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            obj = PageParams;

            // Boolean.Parse accepts only "True" or "False", in any letter case. Any other text
            // throws FormatException, and a missing value throws ArgumentNullException.
            isSunYi = Boolean.Parse(PageParams.GetValue<string>("issunyi"));

            //是否显示数量栏
            int isShowQty = obj.GetValue<int>("isshowqty", 0);

            AddAssistColumn();

            // Only cid equal to 1 builds local-currency columns. A missing cid also defaults to 1,
            // so it takes the local-currency branch too.
            if (obj.GetValue<int>("cid", 1) == 1)
            {
                RMBAddColumns(isShowQty);
            }
            else
            {
                ForeignCurrencyAddColumn(isShowQty);
            }

            // Missing usercode or fullname become empty strings. Only usercode is trimmed.
            Form.title.Text = "科目" + obj.GetValue<string>("usercode", string.Empty).Trim() + "——" +
                              obj.GetValue<string>("fullname", string.Empty);

            // The cast unboxes the parameter directly, so "isstypemodify" must be present as a
            // bool. When it is true, the grid becomes read-only and saving is disabled.
            if ((bool)PageParams["isstypemodify"])
            {
                Form.grid.IsReadOnly = true;
                Form.btnSave.IsEnabled = false;
            }

            verifyObj = Form.grid.GetRowData(0);

            // int.Parse throws FormatException if the server value is not a whole number.
            rowCount = int.Parse(ServerContext["hasdata"].ToString());

            // Foreign-currency pages need exchange for rate conversion. On local-currency pages it
            // stays null.
            if (!(bool)PageParams["isSelf"])
            {
                exchange = (IHashObject)PageParams["exchange"];
            }


            // Both column builders append exactly one RowDeleteColumn, so the first one found is
            // that column. Clicking its header opens the insert/append popup in
            // RowDeleteColumnInsertClick.
            Form.grid.Columns.OfType<RowDeleteColumn>().ToList()[0].AllowInsertRowByClickHeader = true;
            Form.grid.Columns.OfType<RowDeleteColumn>().ToList()[0].HeaderClick += RowDeleteColumnInsertClick;
        }

        /// <summary>
        /// Builds one XWSelectorColumn per auxiliary item. Its DataField is usercode, and its
        /// Caption and DisplayField are fullname. assist[] records the same DataFields in order.
        /// </summary>
        public void AddAssistColumn()
        {
            assistList = ServerContext["dynamicColum"] as System.Collections.IList;
            assist = new string[assistList.Count]; //辅助核算项目，为了判断每一行，辅助核算项均不能为空


            int i = 0;
            /*创建动态列*/

            XWSelectorColumn c;
            foreach (IHashObject o in assistList)
            {
                c = new XWSelectorColumn();
                c.Caption = o.GetValue<string>("fullname", "");
                c.DataField = o.GetValue<string>("usercode", "");
                assist[i] = c.DataField;
                c.DisplayField = o.GetValue<string>("fullname", "");

                // ascids 1 to 4 pick dedicated selector type names. Any other value, including a
                // missing one read as 0, uses the generic detail selector and passes the id along.
                // For example, ascids 7 gives DefaultParams "ascids=7".
                if (o.GetValue<int>("ascids", 0) == 1)
                    c.TypeName = "arstypecolumn";
                else if (o.GetValue<int>("ascids", 0) == 2)
                    c.TypeName = "ardtypecolumn";
                else if (o.GetValue<int>("ascids", 0) == 3)
                    c.TypeName = "aretypecolumn";
                else if (o.GetValue<int>("ascids", 0) == 4)
                    c.TypeName = "arbtypecolumn";
                else
                {
                    c.TypeName = "aassistdetailscolumn";
                    c.Selector.DefaultParams = "ascids=" + o.GetValue<int>("ascids", 0);
                }
                // Inserting at index i places each auxiliary column ahead of any column already in
                // the grid and keeps them in list order.
                Form.grid.Columns.Insert(i, c);
                i = i + 1;
            }
        }

        /// <summary>
        /// Adds the local-currency columns nianchu, borrow/lend under the bn group, qichu, then
        /// sunyi and a RowDeleteColumn. With type 0 each one is a single number column. Otherwise
        /// each is a group holding "&lt;name&gt;qty" and "&lt;name&gt;" children.
        /// </summary>
        void RMBAddColumns(int type)
        {
            //本币 全部
            //本币 数量
            if (type == 0) //不显示数量
            {
                // nianchu is read-only because doFunctionalNumChange computes it from qichu,
                // borrow and lend.
                XWNumberColumn nianchucol = new XWNumberColumn();
                nianchucol.NumberType = NumberType.Currency;
                nianchucol.DisplayEmptyForZero = true;
                nianchucol.IsReadOnly = true;
                nianchucol.TypeName = "total";
                nianchucol.Caption = "年初余额";
                nianchucol.DataField = "nianchu";
                Form.grid.Columns.Add(nianchucol);

                // The bn group header holds borrow and lend. It is built every time but only added
                // to the grid when isfirstperiod is false. In the first period the borrow and lend
                // columns therefore do not exist, and the emptiness checks in doSave skip those
                // fields.
                Column bncol = new Column();
                bncol.ColumnName = "bn";
                bncol.Caption = "本年累计";
                bncol.AllowHide = false;

                XWNumberColumn borrowcol = new XWNumberColumn();
                borrowcol.NumberType = NumberType.Currency;
                borrowcol.DisplayEmptyForZero = true;
                // Editing borrow, lend or qichu runs doFunctionalNumChange, which recomputes
                // either sunyi and qichu or nianchu for the row.
                borrowcol.Change += doFunctionalNumChange;
                borrowcol.TypeName = "total";
                borrowcol.Caption = "借方";
                borrowcol.DataField = "borrow";
                bncol.Children.Add(borrowcol);

                XWNumberColumn lendcol = new XWNumberColumn();
                lendcol.NumberType = NumberType.Currency;
                lendcol.DisplayEmptyForZero = true;
                lendcol.Change += doFunctionalNumChange;
                lendcol.TypeName = "total";
                lendcol.Caption = "贷方";
                lendcol.DataField = "lend";
                bncol.Children.Add(lendcol);

                if (!(bool)PageParams["isfirstperiod"])
                {
                    Form.grid.Columns.Add(bncol);
                }

                XWNumberColumn qichucol = new XWNumberColumn();
                qichucol.NumberType = NumberType.Currency;
                qichucol.DisplayEmptyForZero = true;
                qichucol.Change += doFunctionalNumChange;

                qichucol.TypeName = "total";
                qichucol.Caption = "期初余额";
                qichucol.DataField = "qichu";
                Form.grid.Columns.Add(qichucol);
            }

            else
            {
                // With quantities shown, isShowAmountChildrenAdd with type 1 gives each group a
                // "<name>qty" child and a "<name>" amount child. For example, borrow gets
                // "borrowqty" and "borrow", and the amount child gets doFunctionalNumChange.
                Column nianchucol = new Column();
                nianchucol.ColumnName = "nianchu";
                nianchucol.Caption = "年初余额";
                nianchucol.IsReadOnly = true;
                this.isShowAmountChildrenAdd(nianchucol, 1);
                Form.grid.Columns.Add(nianchucol);

                Column bncol = new Column();
                bncol.ColumnName = "bn";
                bncol.Caption = "本年累计";

                Column borrowcol = new Column();
                borrowcol.ColumnName = "borrow";
                borrowcol.Caption = "借方";
                this.isShowAmountChildrenAdd(borrowcol, 1);
                bncol.Children.Add(borrowcol);

                Column lendcol = new Column();
                lendcol.ColumnName = "lend";
                lendcol.Caption = "贷方";
                this.isShowAmountChildrenAdd(lendcol, 1);
                bncol.Children.Add(lendcol);

                if (!(bool)PageParams["isfirstperiod"])
                {
                    Form.grid.Columns.Add(bncol);
                }

                Column qichucol = new Column();
                qichucol.ColumnName = "qichu";
                qichucol.Caption = "期初余额";
                this.isShowAmountChildrenAdd(qichucol, 1);
                Form.grid.Columns.Add(qichucol);
            }

            XWNumberColumn sunyicol = new XWNumberColumn();
            sunyicol.NumberType = NumberType.Currency;
            sunyicol.DisplayEmptyForZero = true;
            sunyicol.TypeName = "total";
            // sunyi is shown only when the page is in local currency (isSelf) and isSunYi is set.
            // Otherwise the column exists but is hidden.
            sunyicol.IsVisible = (obj.GetValue<bool>("isSelf") == true && isSunYi) ? true : false;
            sunyicol.Caption = "本年累计损益实际发生额";
            sunyicol.DataField = "sunyi";
            // A sunyi edit runs doSunyiChange, which clamps the entered value against borrow, lend
            // and qichu.
            sunyicol.Change += doSunyiChange;
            Form.grid.Columns.Add(sunyicol);

            // The RowDeleteColumn must be the last column added here. Initialize looks it up right
            // after this method to attach the header-click insert menu.
            RowDeleteColumn indexcol = new RowDeleteColumn();
            indexcol.AllowSort = false;
            indexcol.AllowHide = false;
            Form.grid.Columns.Add(indexcol);
        }

        /// <summary>
        /// Adds the foreign-currency columns, each balance as an ori/self pair: nianchu, bn with
        /// ori/self borrow and lend, qichu, sunyi, then a RowDeleteColumn. The "ori" and "self"
        /// prefixes of the DataFields are what doForeignNumChange and doSunyiChange branch on.
        /// </summary>
        void ForeignCurrencyAddColumn(int type)
        {
            if (type == 0) //不显示数量
            {
                Column nianchucol = new Column();
                nianchucol.ColumnName = "nianchu";
                nianchucol.Caption = "年初余额";
                nianchucol.AllowHide = false;
                // Both nianchu children are read-only because doForeignNumChange derives them.
                XWNumberColumn orinianchucol = new XWNumberColumn();
                orinianchucol.NumberType = NumberType.Currency;
                orinianchucol.IsReadOnly = true;
                orinianchucol.DisplayEmptyForZero = true;
                orinianchucol.TypeName = "total";
                orinianchucol.Caption = "原币";
                orinianchucol.DataField = "orinianchu";
                nianchucol.Children.Add(orinianchucol);

                XWNumberColumn selfnianchucol = new XWNumberColumn();
                selfnianchucol.NumberType = NumberType.Currency;
                selfnianchucol.DisplayEmptyForZero = true;
                selfnianchucol.IsReadOnly = true;
                selfnianchucol.TypeName = "total";
                selfnianchucol.Caption = "本币";
                selfnianchucol.DataField = "selfnianchu";
                nianchucol.Children.Add(selfnianchucol);
                Form.grid.Columns.Add(nianchucol);

                Column bncol = new Column();
                bncol.ColumnName = "bn";
                bncol.Caption = "本年累计";
                bncol.AllowHide = false;


                // Every editable ori and self amount reports to doForeignNumChange. That handler
                // tells ori edits from self edits by the column name.
                XWNumberColumn oriborrowcol = new XWNumberColumn();
                oriborrowcol.NumberType = NumberType.Currency;
                oriborrowcol.DisplayEmptyForZero = true;
                oriborrowcol.Change += doForeignNumChange;
                oriborrowcol.TypeName = "total";
                oriborrowcol.Caption = "借方原币";
                oriborrowcol.DataField = "oriborrow";
                bncol.Children.Add(oriborrowcol);

                XWNumberColumn selfborrowcol = new XWNumberColumn();
                selfborrowcol.NumberType = NumberType.Currency;
                selfborrowcol.DisplayEmptyForZero = true;
                selfborrowcol.Change += doForeignNumChange;
                selfborrowcol.TypeName = "total";
                selfborrowcol.Caption = "借方本币";
                selfborrowcol.DataField = "selfborrow";
                bncol.Children.Add(selfborrowcol);

                XWNumberColumn orilendcol = new XWNumberColumn();
                orilendcol.NumberType = NumberType.Currency;
                orilendcol.DisplayEmptyForZero = true;
                orilendcol.Change += doForeignNumChange;
                orilendcol.TypeName = "total";
                orilendcol.Caption = "贷方原币";
                orilendcol.DataField = "orilend";
                bncol.Children.Add(orilendcol);

                XWNumberColumn selflendcol = new XWNumberColumn();
                selflendcol.NumberType = NumberType.Currency;
                selflendcol.DisplayEmptyForZero = true;
                selflendcol.Change += doForeignNumChange;
                selflendcol.TypeName = "total";
                selflendcol.Caption = "贷方本币";
                selflendcol.DataField = "selflend";
                bncol.Children.Add(selflendcol);

                // As in the local-currency layout, borrow and lend exist only outside the first
                // period.
                if (!(bool)PageParams["isfirstperiod"])
                {
                    Form.grid.Columns.Add(bncol);
                }

                Column qichucol = new Column();
                qichucol.ColumnName = "qichu";
                qichucol.Caption = "期初余额";
                qichucol.AllowHide = false;
                XWNumberColumn oriqichucol = new XWNumberColumn();
                oriqichucol.NumberType = NumberType.Currency;
                oriqichucol.DisplayEmptyForZero = true;
                oriqichucol.Change += doForeignNumChange;
                oriqichucol.TypeName = "total";
                oriqichucol.Caption = "原币";
                oriqichucol.DataField = "oriqichu";
                qichucol.Children.Add(oriqichucol);

                XWNumberColumn selfqichucol = new XWNumberColumn();
                selfqichucol.NumberType = NumberType.Currency;
                selfqichucol.DisplayEmptyForZero = true;
                selfqichucol.Change += doForeignNumChange;
                selfqichucol.TypeName = "total";
                selfqichucol.Caption = "本币";
                selfqichucol.DataField = "selfqichu";
                qichucol.Children.Add(selfqichucol);

                Form.grid.Columns.Add(qichucol);
            }

            else
            {
                // With quantities, each ori/self child becomes a group from
                // isShowAmountChildrenAdd with type 2. For example, "oriborrow" gets
                // "oriborrowqty" and "oriborrow", and the amount child gets doForeignNumChange.
                Column nianchucol = new Column();
                nianchucol.ColumnName = "nianchu";
                nianchucol.Caption = "年初余额";
                nianchucol.AllowHide = false;

                Column orinianchucol = new Column();
                orinianchucol.ColumnName = "orinianchu";
                orinianchucol.Caption = "原币";
                /*显示金额的下属列*/
                isShowAmountChildrenAdd(orinianchucol, 2);
                nianchucol.Children.Add(orinianchucol);

                Column selfnianchucol = new Column();
                selfnianchucol.ColumnName = "selfnianchu";
                selfnianchucol.Caption = "本币";
                isShowAmountChildrenAdd(selfnianchucol, 2);
                nianchucol.Children.Add(selfnianchucol);

                Form.grid.Columns.Add(nianchucol);

                Column bncol = new Column();
                bncol.ColumnName = "bn";
                bncol.Caption = "本年累计";
                bncol.AllowHide = false;

                Column oriborrowcol = new Column();
                oriborrowcol.ColumnName = "oriborrow";
                oriborrowcol.Caption = "借方原币";
                isShowAmountChildrenAdd(oriborrowcol, 2);
                bncol.Children.Add(oriborrowcol);

                Column selfborrowcol = new Column();
                selfborrowcol.ColumnName = "selfborrow";
                selfborrowcol.Caption = "借方本币";
                isShowAmountChildrenAdd(selfborrowcol, 2);
                bncol.Children.Add(selfborrowcol);

                Column orilendcol = new Column();
                orilendcol.ColumnName = "orilend";
                orilendcol.Caption = "贷方原币";
                isShowAmountChildrenAdd(orilendcol, 2);
                bncol.Children.Add(orilendcol);

                Column selflendcol = new Column();
                selflendcol.ColumnName = "selflend";
                selflendcol.Caption = "贷方本币";
                isShowAmountChildrenAdd(selflendcol, 2);
                bncol.Children.Add(selflendcol);

                if (!(bool)PageParams["isfirstperiod"])
                {
                    Form.grid.Columns.Add(bncol);
                }

                Column qichucol = new Column();
                qichucol.ColumnName = "qichu";
                qichucol.Caption = "期初余额";
                qichucol.AllowHide = false;

                Column oriqichucol = new Column();
                oriqichucol.ColumnName = "oriqichu";
                oriqichucol.Caption = "原币";
                isShowAmountChildrenAdd(oriqichucol, 2);
                qichucol.Children.Add(oriqichucol);

                Column selfqichucol = new Column();
                selfqichucol.ColumnName = "selfqichu";
                selfqichucol.Caption = "本币";
                isShowAmountChildrenAdd(selfqichucol, 2);
                qichucol.Children.Add(selfqichucol);

                Form.grid.Columns.Add(qichucol);
            }

            // The sunyi group is always added. Its two children are visible only when isSunYi is
            // set, whatever isSelf is.
            Column sunyicol = new Column();
            sunyicol.ColumnName = "sunyi";
            sunyicol.Caption = "本年累计损益实际发生额";
            sunyicol.AllowHide = false;
            XWNumberColumn orisunyicol = new XWNumberColumn();
            orisunyicol.NumberType = NumberType.Currency;
            orisunyicol.DisplayEmptyForZero = true;
            orisunyicol.TypeName = "total";
            orisunyicol.Caption = "原币";
            orisunyicol.DataField = "orisunyi";
            orisunyicol.IsVisible = isSunYi;
            orisunyicol.Change += doSunyiChange;
            sunyicol.Children.Add(orisunyicol);

            XWNumberColumn selfsunyicol = new XWNumberColumn();
            selfsunyicol.NumberType = NumberType.Currency;
            selfsunyicol.DisplayEmptyForZero = true;
            selfsunyicol.TypeName = "total";
            selfsunyicol.Caption = "本币";
            selfsunyicol.DataField = "selfsunyi";
            selfsunyicol.IsVisible = isSunYi;
            selfsunyicol.Change += doSunyiChange;
            sunyicol.Children.Add(selfsunyicol);

            Form.grid.Columns.Add(sunyicol);


            RowDeleteColumn indexcol = new RowDeleteColumn();
            indexcol.AllowSort = false;
            indexcol.AllowHide = false;
            Form.grid.Columns.Add(indexcol);
        }

        /// <summary>
        /// Gives a balance group two children: a quantity column named "&lt;ColumnName&gt;qty" and
        /// an amount column named "&lt;ColumnName&gt;". For example, "selfqichu" yields
        /// "selfqichuqty" and "selfqichu". Any name containing "nianchu" makes both children
        /// read-only, since those values are derived.
        /// </summary>
        public void isShowAmountChildrenAdd(Column column, int type)
        {
            XWNumberColumn qtycol = new XWNumberColumn();
            qtycol.NumberType = NumberType.Currency;
            // Every quantity edit goes to doFunctionalQtyChange, on both local and foreign pages.
            // That handler checks isSelf itself.
            qtycol.Change += doFunctionalQtyChange;
            qtycol.MaxValue = decimal.MaxValue;
            // Quantities allow 24 digits with 10 after the decimal point, and MaxValue is lifted
            // to decimal.MaxValue, unlike the amount columns.
            qtycol.DecimalPrecision = 24;
            qtycol.DecimalScale = 10;
            qtycol.DisplayEmptyForZero = true;
            qtycol.TypeName = "qty";
            qtycol.Caption = "数量";
            qtycol.DataField = column.ColumnName + "qty";
            if (column.ColumnName.Contains("nianchu")) qtycol.IsReadOnly = true;
            column.Children.Add(qtycol);

            XWNumberColumn amountcol = new XWNumberColumn();
            amountcol.NumberType = NumberType.Currency;
            // type 1 hooks the local-currency handler and type 2 the foreign one. Any other type
            // leaves the amount column without a Change handler.
            if (type == 1)
                amountcol.Change += doFunctionalNumChange;
            else if (type == 2)
                amountcol.Change += doForeignNumChange;
            amountcol.DisplayEmptyForZero = true;
            amountcol.TypeName = "total";
            amountcol.Caption = "金额";
            amountcol.DataField = column.ColumnName;
            if (column.ColumnName.Contains("nianchu")) amountcol.IsReadOnly = true;
            column.Children.Add(amountcol);
        }
        #endregion

        #region event function

        /// <summary>
        /// Clamps the profit-and-loss figure of the selected row. The clamping works on the "self"
        /// or "ori" fields depending on which column fired; a column without either prefix uses the
        /// unprefixed local fields. All the comparisons below read the values as decimal.
        /// </summary>
        public void doSunyiChange(object sender, ColumnChangeEventArgs e)
        {
            //自动更正损益类项目的金额，保证期初余额+损益实际发生额=借方；期初余额-损益实际发生额=贷方，且没有明显超出的结果。
            IHashObject temp = Form.grid.SelectedRowData;
            // With no selected row there is nothing to correct.
            if (null == temp) return;

            XWNumberColumn col = sender as XWNumberColumn;
            string iscno = "";
            // "self" is tested before "ori". A column with neither prefix, such as the local
            // "sunyi", leaves iscno empty, so the unprefixed fields are used.
            if (col.DataField.Contains("self"))
                iscno = "self";
            else if (col.DataField.Contains("ori"))
                iscno = "ori";

            // The rules run in order, and each reads the sunyi left by the one before. Example:
            // borrow 100, lend 60, sunyi 150. Here sunyi > borrow > lend, so sunyi becomes 100.
            // The next rule checks against lend and does not fire.
            if (temp.GetValue<decimal>(iscno + "sunyi", 0) > temp.GetValue<decimal>(iscno + "borrow", 0) && temp.GetValue<decimal>(iscno + "borrow", 0) > temp.GetValue<decimal>(iscno + "lend", 0))
            {
                temp[iscno + "sunyi"] = temp.GetValue<decimal>(iscno + "borrow", 0);
            }
            if (temp.GetValue<decimal>(iscno + "sunyi", 0) > temp.GetValue<decimal>(iscno + "lend", 0) && temp.GetValue<decimal>(iscno + "lend", 0) > temp.GetValue<decimal>(iscno + "borrow", 0))
            {
                temp[iscno + "sunyi"] = temp.GetValue<decimal>(iscno + "lend", 0);
            }
            // When borrow equals lend, sunyi may not exceed that shared value. For example, borrow
            // 80, lend 80, sunyi 90 gives sunyi 80.
            if (temp.GetValue<decimal>(iscno + "sunyi", 0) > temp.GetValue<decimal>(iscno + "borrow", 0) && temp.GetValue<decimal>(iscno + "borrow", 0) == temp.GetValue<decimal>(iscno + "lend", 0))
            {
                temp[iscno + "sunyi"] = temp.GetValue<decimal>(iscno + "borrow", 0);
            }
            // With both borrow and lend at 0, any sunyi is reset to 0.
            if (temp.GetValue<decimal>(iscno + "sunyi", 0) != 0
                && temp.GetValue<decimal>(iscno + "lend", 0) == 0
                && temp.GetValue<decimal>(iscno + "borrow", 0) == 0)
            {
                temp[iscno + "sunyi"] = 0;
            }
            //保证损益实际发生额的正负与期初的正负保持一致
            if (temp.GetValue<decimal>(iscno + "qichu", 0) > 0 && temp.GetValue<decimal>(iscno + "sunyi", 0) < 0
             || temp.GetValue<decimal>(iscno + "qichu", 0) < 0 && temp.GetValue<decimal>(iscno + "sunyi", 0) > 0
                ) temp[iscno + "sunyi"] = 0;
            // Writes the corrected values back into the selected row so the grid shows the clamped
            // figure.
            Form.grid.ModifySelectedRowData(temp);
        }

        /// <summary>
        /// 插入一行函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void RowDeleteColumnInsertClick(object sender, EventArgs e)
        {
            XWGrid grid = (sender as RowDeleteColumn).OwningGrid as XWGrid;
            // GetPosition(null) takes the mouse point relative to the root element, which is where
            // PopupAt shows the menu.
            Point p = (e as MouseButtonEventArgs).GetPosition(null);
            EventHandler insertRow = (sender1, e1) =>
            {
                int row = grid.SelectedRowIndex;
                // Inserts an empty HashObject at the currently selected row index.
                grid.InsertRowData(row, new HashObject());
            };
            EventHandler appendRow = (sender2, e2) =>
            {
                grid.AppendRowData(new HashObject(), true);
                // Selection and focus go through the dispatcher, so they run after the append has
                // been processed and RowCount - 1 is the new row.
                grid.Dispatcher.BeginInvoke(new Action(() =>
                {
                    grid.SelectedRowIndex = grid.RowCount - 1;
                    // Focus goes to the first column. After Initialize that is the first auxiliary
                    // selector when any exist.
                    grid.FocusSelectedRowColumn(grid.Columns[0].DataField);
                }));
            };
            var pop = grid.Form.FindControl<PopupMenu>("addpop");
            if (null != pop)
            {
                pop.PopupAt(p);
            }
            else
            {
                MenuItem newitem = new MenuItem();
                newitem.Text = "插入一行";
                newitem.IsVisible = true;
                newitem.Click += insertRow;
                MenuItem newitem1 = new MenuItem();
                newitem1.Text = "新增一行";
                newitem1.IsVisible = true;
                newitem1.Click += appendRow;

                pop = grid.Form.CreateControl<PopupMenu>();
                pop.Name = "addpop";
                pop.Items.Add(newitem);
                pop.Items.Add(newitem1);
                pop.IsVisible = true;
                pop.PopupAt(p);
            }

        }

        /// <summary>
        /// Shows the local-currency columns and hides the foreign ones when isSelf is true, and the
        /// reverse otherwise. The sunyi columns of the active mode are only ever switched on here,
        /// never off.
        /// </summary>
        private void VisibleField(IHashObject obj)
        {
            if (obj.GetValue<bool>("isSelf"))
            {
                VisibleFunctional(true);
                VisibleForeign(false);
                if (isSunYi)
                {
                    ((XWNumberColumn)Form.grid.FindColumn("sunyi")).IsVisible = true;
                }
            }
            else
            {
                VisibleFunctional(false);
                VisibleForeign(true);
                if (isSunYi)
                {
                    ((XWNumberColumn)Form.grid.FindColumn("selfsunyi")).IsVisible = true;
                    ((XWNumberColumn)Form.grid.FindColumn("orisunyi")).IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Toggles the four local-currency balance columns together. FindColumn results are cast to
        /// XWNumberColumn.
        /// </summary>
        private void VisibleFunctional(bool visible)
        {
            ((XWNumberColumn)Form.grid.FindColumn("nianchu")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("borrow")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("lend")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("qichu")).IsVisible = visible;
        }

        /// <summary>
        /// Toggles all eight ori/self balance columns together.
        /// </summary>
        private void VisibleForeign(bool visible)
        {
            ((XWNumberColumn)Form.grid.FindColumn("orinianchu")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("selfnianchu")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("oriborrow")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("selfborrow")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("orilend")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("selflend")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("oriqichu")).IsVisible = visible;
            ((XWNumberColumn)Form.grid.FindColumn("selfqichu")).IsVisible = visible;
        }

        private void VisibleFieldByFirstPeriod(bool isFirstPeriod)
        {
            // Reads isSelf as text and compares it case-insensitively to "true". Other methods
            // read the same parameter as a bool.
            if (PageParams.GetValue<string>("isSelf").ToLower().Equals("true"))
            {
                ((XWNumberColumn)Form.grid.FindColumn("borrow")).IsVisible = !isFirstPeriod;
                ((XWNumberColumn)Form.grid.FindColumn("lend")).IsVisible = !isFirstPeriod;
            }
            else
            {
                ((XWNumberColumn)Form.grid.FindColumn("oriborrow")).IsVisible = !isFirstPeriod;
                ((XWNumberColumn)Form.grid.FindColumn("selfborrow")).IsVisible = !isFirstPeriod;
                ((XWNumberColumn)Form.grid.FindColumn("orilend")).IsVisible = !isFirstPeriod;
                ((XWNumberColumn)Form.grid.FindColumn("selflend")).IsVisible = !isFirstPeriod;
            }
            // The bn group header is only toggled in quantity mode.
            if (obj.GetValue<int>("isshowqty", 0) == 1)
            {
                Form.grid.FindColumn("bn").IsVisible = !isFirstPeriod;
            }
        }

        /// <summary>
        /// When the row already has data, recomputes from the edited row. If isSunYi and newfdc is
        /// "借", sunyi = qichu = borrow - lend; for example, borrow 300 and lend 100 give 200.
        /// Otherwise nianchu = qichu + lend - borrow; for example, qichu 500, borrow 300 and lend
        /// 100 give 300. When newfdc is anything else, the subtraction is reversed, giving 500 +
        /// 300 - 100 = 700.
        /// </summary>
        public void doFunctionalNumChange(object sender, ColumnChangeEventArgs e)
        {
            //此函数处理本币的情况
            IHashObject newValue = e.RowData as IHashObject;

            // A null RowData means the edit started on an empty row, so FunctionalCalByNull builds
            // the row from the entered value alone.
            if (null == newValue) FunctionalCalByNull(newValue, e);            /*如果之前没有值*/
            else                                                               /*如果之前就有值*/
            {
                if (isSunYi)                                                   //辅助核算损益类项目
                {
                    if (obj.GetValue<string>("newfdc").Equals("借"))
                        newValue["sunyi"] = newValue["qichu"] = newValue.GetValue<decimal>("borrow") - newValue.GetValue<decimal>("lend");
                    else
                        newValue["sunyi"] = newValue["qichu"] = newValue.GetValue<decimal>("lend") - newValue.GetValue<decimal>("borrow");
                }
                else                                                            //辅助核算非损益类项目
                {
                    if (obj.GetValue<string>("newfdc").Equals("借"))
                        newValue["nianchu"] = newValue.GetValue<decimal>("qichu") + newValue.GetValue<decimal>("lend") - newValue.GetValue<decimal>("borrow");
                    else
                        newValue["nianchu"] = newValue.GetValue<decimal>("qichu") + newValue.GetValue<decimal>("borrow") - newValue.GetValue<decimal>("lend");
                }
                // The result is written to the selected row, which is the row being edited.
                Form.grid.ModifySelectedRowData(newValue);
            }

        }

        /// <summary>
        /// Builds a new row containing only the edited field and what follows from it, with every
        /// other amount taken as 0. Example: newfdc "借", not isSunYi, borrow 80 entered gives
        /// nianchu -80, while lend 80 or qichu 80 gives nianchu 80. This matches qichu + lend -
        /// borrow with the other fields at 0.
        /// </summary>
        void FunctionalCalByNull(IHashObject newValue, ColumnChangeEventArgs e)
        {
            /*本币且之前没有值，执行创建*/
            newValue = new HashObject();//为其增加一个空值

            // decimal.Parse throws if the entered value's text is not a number.
            decimal atemp = decimal.Parse(e.Value.ToString());
            Column temp = e.Column;//获取列名

            //赋值
            if (temp.ColumnName.Equals("borrow")) newValue["borrow"] = atemp;
            if (temp.ColumnName.Equals("lend")) newValue["lend"] = atemp;
            if (temp.ColumnName.Equals("qichu")) newValue["qichu"] = atemp;


            if (obj.GetValue<string>("newfdc").Equals("借"))
            {
                if (isSunYi)
                {
                    // In isSunYi mode qichu cannot be typed, because doGetIhashObject cancels that
                    // edit. So only borrow or lend reach this line. Debit input gives positive
                    // sunyi and qichu when newfdc is "借", and negative ones otherwise.
                    if (temp.ColumnName.Equals("borrow")) newValue["sunyi"] = newValue["qichu"] = atemp;
                    else newValue["sunyi"] = newValue["qichu"] = -atemp;
                }
                else
                {
                    if (temp.ColumnName.Equals("borrow")) newValue["nianchu"] = -atemp;
                    else newValue["nianchu"] = atemp;
                }
            }

            else
            {
                if (isSunYi)
                {
                    if (temp.ColumnName.Equals("lend")) newValue["sunyi"] = newValue["qichu"] = atemp;
                    else newValue["sunyi"] = newValue["qichu"] = -atemp;
                }
                else
                {
                    if (temp.ColumnName.Equals("lend")) newValue["nianchu"] = -atemp;
                    else newValue["nianchu"] = atemp;
                }
            }
            Form.grid.ModifySelectedRowData(newValue);
        }

        /// <summary>
        /// Keeps the ori and self sides of a foreign-currency row consistent. An ori edit updates
        /// the ori balances and converts the result into self amounts through ModifySelfCurrency
        /// and the rate. A self edit updates the self balances and, if the matching ori amount is
        /// still 0, back-fills it through GetOriValueBySelfValue. The rate comes from exchange,
        /// which must be set.
        /// </summary>
        public void doForeignNumChange(object sender, ColumnChangeEventArgs e)
        {
            //此函数处理外币的情况
            IHashObject newValue = e.RowData as IHashObject;
            Column temp;

            // First value typed into an empty row. The row starts as a new HashObject holding only
            // what is set below.
            if (null == newValue)  /*第一次录入*/
            {
                //创建一个空值对象
                newValue = new HashObject();//为其增加一个空值
                decimal atemp = decimal.Parse(e.Value.ToString());
                temp = e.Column;//获取列名

                //通过列名赋值
                if (temp.ColumnName.Equals("oriborrow")) newValue["oriborrow"] = atemp;
                if (temp.ColumnName.Equals("orilend")) newValue["orilend"] = atemp;
                if (temp.ColumnName.Equals("oriqichu")) newValue["oriqichu"] = atemp;

                //对原币 (第一次输入)部分进行计算
                if (temp.ColumnName.Contains("ori"))
                {
                    if (isSunYi)
                    {
                        if (obj.GetValue<string>("newfdc").Equals("借"))
                        {
                            if (temp.ColumnName.Equals("oriborrow")) newValue["orisunyi"] = newValue["oriqichu"] = atemp;
                            else newValue["orisunyi"] = newValue["oriqichu"] = -atemp;
                        }

                        else
                        {
                            if (temp.ColumnName.Equals("orilend")) newValue["orisunyi"] = newValue["oriqichu"] = atemp;
                            else newValue["orisunyi"] = newValue["oriqichu"] = -atemp;
                        }
                    }
                    else
                    {
                        if (obj.GetValue<string>("newfdc").Equals("借"))
                        {
                            if (temp.ColumnName.Equals("oriborrow")) newValue["orinianchu"] = -atemp;
                            else newValue["orinianchu"] = atemp;
                        }

                        else
                        {
                            if (temp.ColumnName.Equals("orilend")) newValue["orinianchu"] = -atemp;
                            else newValue["orinianchu"] = atemp;
                        }

                    }
                }

                //即只有原币，没有本币的情况。当本币随之变动会出现错误，所以要对本币进行保证不能随意修改

                //本币有录入值
                if (temp.ColumnName.Equals("selfborrow"))
                {
                    newValue["selfborrow"] = atemp;
                    if (isSunYi)
                    {
                        if (newValue.GetValue<int>("oriqichu", 0) == 0) newValue["orisunyi"] = newValue["oriqichu"] = 0;
                    }
                    else
                    {
                        if (newValue.GetValue<int>("orinianchu", 0) == 0) newValue["orinianchu"] = 0;
                    }


                }
                if (temp.ColumnName.Equals("selflend"))
                {
                    newValue["selflend"] = atemp;
                    if (isSunYi)
                    {
                        if (newValue.GetValue<int>("oriqichu", 0) == 0) newValue["orisunyi"] = newValue["oriqichu"] = 0;
                    }
                    else
                    {
                        if (newValue.GetValue<int>("orinianchu", 0) == 0) newValue["orinianchu"] = 0;
                    }
                }
                if (temp.ColumnName.Equals("selfqichu"))
                {
                    newValue["selfqichu"] = atemp;
                    // selfqichu only seeds orinianchu. In isSunYi mode qichu cells cannot be
                    // edited, so oriqichu is not needed here.
                    if (newValue.GetValue<int>("orinianchu", 0) == 0) newValue["orinianchu"] = 0;
                }
                // Writes the new row into the grid. The shared code below then updates the same
                // object and writes it again at the end.
                Form.grid.ModifySelectedRowData(newValue);

            }
            else                                            /*之前就有值*/
            {
                // The row already has data, so the ori balances are recomputed from all three
                // stored ori amounts instead of from the typed value alone.
                temp = e.Column;
                if (temp.ColumnName.Contains("ori"))
                {
                    if (isSunYi)
                    {
                        // Example with newfdc "借": oriborrow 120 and orilend 20 give orisunyi =
                        // oriqichu = 100.
                        if (obj.GetValue<string>("newfdc").Equals("借")) newValue["orisunyi"] = newValue["oriqichu"] =
                             newValue.GetValue<decimal>("oriborrow") - newValue.GetValue<decimal>("orilend");
                        else newValue["orisunyi"] = newValue["oriqichu"] = newValue.GetValue<decimal>("orilend") - newValue.GetValue<decimal>("oriborrow");
                    }
                    else
                    {
                        // Example with newfdc "借": oriqichu 50, orilend 10 and oriborrow 30 give
                        // orinianchu 30.
                        if (obj.GetValue<string>("newfdc").Equals("借")) newValue["orinianchu"] =
                             newValue.GetValue<decimal>("oriqichu") + newValue.GetValue<decimal>("orilend") - newValue.GetValue<decimal>("oriborrow");
                        else newValue["orinianchu"] = newValue.GetValue<decimal>("oriqichu") + newValue.GetValue<decimal>("oriborrow") - newValue.GetValue<decimal>("orilend");
                    }
                }
                else//本币也进行修改
                {
                    // A self edit on an existing row does not touch the ori amounts. It only makes
                    // sure the ori balance the later block reads holds an explicit 0 when it is
                    // zero or missing.
                    if (isSunYi)
                    {
                        if (newValue.GetValue<int>("oriqichu", 0) == 0) newValue["orisunyi"] = newValue["oriqichu"] = 0;
                    }
                    else
                    {
                        if (newValue.GetValue<int>("orinianchu", 0) == 0) newValue["orinianchu"] = 0;
                    }

                }
            }

            //辅助核算对本币的计算
            temp = e.Column;

            // After an ori edit, ModifySelfCurrency returns [0], the converted self amount of the
            // edited field, and [1], the self balance adjusted by the change. Both are copied into
            // the row.
            if (temp.ColumnName.Equals("oriborrow") || temp.ColumnName.Equals("orilend") || temp.ColumnName.Equals("oriqichu"))
            {
                decimal[] tvalue = ModifySelfCurrency(temp, newValue, obj.GetValue<string>("newfdc"));
                if (temp.ColumnName.Equals("oriborrow")) newValue["selfborrow"] = tvalue[0];
                if (temp.ColumnName.Equals("orilend")) newValue["selflend"] = tvalue[0];
                if (temp.ColumnName.Equals("oriqichu")) newValue["selfqichu"] = tvalue[0];
                if (isSunYi) newValue["selfqichu"] = newValue["selfsunyi"] = tvalue[1];
                else newValue["selfnianchu"] = tvalue[1];

                // selfnianchu is then recomputed directly from orinianchu at the rate. In the
                // non-isSunYi case this replaces the tvalue[1] written just above. Example:
                // basistype 0 and rate 6.5 turn orinianchu 100 into 650 before ToTotal.
                decimal rate = exchange.GetValue<decimal>("rate");
                int type = exchange.GetValue<int>("basistype");

                if (type == 0)
                {
                    newValue["selfnianchu"] = (newValue.GetValue<decimal>("orinianchu") * rate).ToTotal();
                }
                else
                {
                    newValue["selfnianchu"] = (newValue.GetValue<decimal>("orinianchu") / rate).ToTotal();
                }
            }


            // A self edit recomputes the self balances with the same formulas used for ori and
            // local amounts, with the self prefix.
            if (temp.ColumnName.Equals("selfborrow") || temp.ColumnName.Equals("selflend") || temp.ColumnName.Equals("selfqichu"))
            {
                if (isSunYi)
                {
                    if (obj.GetValue<string>("newfdc").Equals("借")) newValue["selfqichu"] = newValue["selfsunyi"] =
                         newValue.GetValue<decimal>("selfborrow") - newValue.GetValue<decimal>("selflend");
                    else newValue["selfqichu"] = newValue["selfsunyi"] =
                        newValue.GetValue<decimal>("selflend") - newValue.GetValue<decimal>("selfborrow");
                }
                else
                {
                    if (obj.GetValue<string>("newfdc").Equals("借")) newValue["selfnianchu"] =
                        newValue.GetValue<decimal>("selfqichu") + newValue.GetValue<decimal>("selflend") - newValue.GetValue<decimal>("selfborrow");
                    else newValue["selfnianchu"] =
                        newValue.GetValue<decimal>("selfqichu") + newValue.GetValue<decimal>("selfborrow") - newValue.GetValue<decimal>("selflend");
                }


                // If no ori debit has been entered yet, it is derived from the self value and the
                // ori balance moves by the same amount. Example: newfdc "借", not isSunYi,
                // basistype 0, rate 6.5, selfborrow 650 gives oriborrow 100, and orinianchu goes
                // down by 100.
                if (temp.ColumnName.Equals("selfborrow"))
                {
                    if (newValue.GetValue<decimal>("oriborrow", 0) == 0)
                    {
                        decimal tem = GetOriValueBySelfValue(newValue.GetValue<decimal>("selfborrow", 0));
                        newValue["oriborrow"] = tem;
                        if (isSunYi)
                        {
                            if (obj.GetValue<string>("newfdc").Equals("借")) newValue["orisunyi"] = newValue["oriqichu"] =
                                decimal.Parse(newValue["oriqichu"].ToString()) + tem;
                            else newValue["orisunyi"] = newValue["oriqichu"] = decimal.Parse(newValue["oriqichu"].ToString()) - tem;
                        }
                        else
                        {
                            if (obj.GetValue<string>("newfdc").Equals("借")) newValue["orinianchu"] =
                                 decimal.Parse(newValue["orinianchu"].ToString()) - tem;
                            else
                                newValue["orinianchu"] = decimal.Parse(newValue["orinianchu"].ToString()) + tem;
                        }
                    }
                }
                // Same back-fill for the credit side, with the opposite sign. With newfdc "借",
                // orinianchu goes up by the derived orilend.
                if (temp.ColumnName.Equals("selflend"))
                {
                    if (newValue.GetValue<decimal>("orilend", 0) == 0)
                    {
                        decimal tem = GetOriValueBySelfValue(newValue.GetValue<decimal>("selflend", 0));
                        newValue["orilend"] = tem;
                        if (isSunYi)
                        {
                            if (obj.GetValue<string>("newfdc").Equals("借")) newValue["orisunyi"] =
                                    newValue["oriqichu"] = decimal.Parse(newValue["oriqichu"].ToString()) - tem;
                            else newValue["orisunyi"] = newValue["oriqichu"] = decimal.Parse(newValue["oriqichu"].ToString()) + tem;
                        }
                        else
                        {
                            if (obj.GetValue<string>("newfdc").Equals("借")) newValue["orinianchu"] = decimal.Parse(
                                    newValue["orinianchu"].ToString()) + tem;
                            else
                                newValue["orinianchu"] = decimal.Parse(newValue["orinianchu"].ToString()) - tem;
                        }
                    }
                }
                // A derived oriqichu always adds to orinianchu, whatever newfdc is. This block
                // does not touch orisunyi.
                if (temp.ColumnName.Equals("selfqichu"))
                {
                    if (newValue.GetValue<decimal>("oriqichu", 0) == 0)
                    {
                        decimal tem = GetOriValueBySelfValue(newValue.GetValue<decimal>("selfqichu", 0));
                        newValue["oriqichu"] = tem;
                        newValue["orinianchu"] = decimal.Parse(
                                newValue["orinianchu"].ToString()) + tem;
                    }
                }
            }
            // Writes the row, with both ori and self sides updated, back into the selected grid
            // row.
            Form.grid.ModifySelectedRowData(newValue);

        }

        /// <summary>
        /// The inverse of the ori-to-self conversion: basistype 0 divides by rate, and any other
        /// basistype multiplies. For example, 650 at rate 6.5 with basistype 0 gives 100. The
        /// result is not passed through ToTotal. A rate of 0 with basistype 0 makes the decimal
        /// division throw DivideByZeroException.
        /// </summary>
        private decimal GetOriValueBySelfValue(decimal selfValue)
        {
            decimal rate = exchange.GetValue<decimal>("rate");
            int type = exchange.GetValue<int>("basistype");

            if (type == 0)
            {
                return selfValue / rate;
            }
            else
            {
                return selfValue * rate;
            }

        }


        /// <summary>
        /// Converts the edited ori amount to self (tempCaclue). It then adjusts the self balance,
        /// selfqichu in isSunYi mode or selfnianchu otherwise, by swapping the old self amount
        /// saved in oldValue for the new one. oldValue must have been filled by doGetIhashObject
        /// for this same edit.
        /// </summary>
        private decimal[] ModifySelfCurrency(Column temp, IHashObject newValue, string fdc)
        {
            decimal tempCaclue = 0;
            decimal selValue = 0;

            int type = exchange.GetValue<int>("basistype");

            decimal rate = exchange.GetValue<decimal>("rate");

            // Only the edited column is converted: multiplied by rate when basistype is 0, divided
            // otherwise. If the column is none of the three, tempCaclue stays 0.
            if (temp.ColumnName.Equals("oriborrow"))
            {
                if (type == 0)
                {
                    tempCaclue = newValue.GetValue<decimal>("oriborrow") * rate;
                }
                else
                {
                    tempCaclue = newValue.GetValue<decimal>("oriborrow") / rate;
                }
            }
            if (temp.ColumnName.Equals("orilend"))
            {
                if (type == 0)
                {
                    tempCaclue = newValue.GetValue<decimal>("orilend") * rate;
                }
                else
                {
                    tempCaclue = newValue.GetValue<decimal>("orilend") / rate;
                }
            }
            if (temp.ColumnName.Equals("oriqichu"))
            {
                if (type == 0)
                {
                    tempCaclue = newValue.GetValue<decimal>("oriqichu") * rate;
                }
                else
                {
                    tempCaclue = newValue.GetValue<decimal>("oriqichu") / rate;
                }
            }

            if (isSunYi)
            {
                // In isSunYi mode with newfdc "借", a debit raises selfqichu and a credit lowers
                // it. Example: selfqichu 500, old selfborrow 300, new oriborrow converted to 650
                // gives 500 + 650 - 300 = 850.
                if (fdc.Equals("借"))
                {
                    if (temp.ColumnName.Equals("oriborrow"))
                        selValue = newValue.GetValue<decimal>("selfqichu") + tempCaclue - oldValue[0];
                    else selValue = newValue.GetValue<decimal>("selfqichu") - tempCaclue + oldValue[1];
                }

                else
                {
                    if (temp.ColumnName.Equals("oriborrow"))
                        selValue = newValue.GetValue<decimal>("selfqichu") - tempCaclue + oldValue[0];
                    else selValue = newValue.GetValue<decimal>("selfqichu") + tempCaclue - oldValue[1];
                }
            }
            else
            {
                // Here nianchu moves against the debit when newfdc is "借". Example: selfnianchu
                // 1000, old selfborrow 300, new converted debit 650 gives 1000 + 300 - 650 = 650.
                if (fdc.Equals("借"))
                {
                    if (temp.ColumnName.Equals("oriborrow"))
                        selValue = newValue.GetValue<decimal>("selfnianchu") + oldValue[0] - tempCaclue;
                    else if (temp.ColumnName.Equals("orilend")) selValue = newValue.GetValue<decimal>("selfnianchu") - oldValue[1] + tempCaclue;
                    else selValue = newValue.GetValue<decimal>("selfnianchu") - oldValue[2] + tempCaclue;
                }

                else
                {
                    if (temp.ColumnName.Equals("orilend"))
                        selValue = newValue.GetValue<decimal>("selfnianchu") + oldValue[1] - tempCaclue;
                    else if (temp.ColumnName.Equals("oriborrow")) selValue = newValue.GetValue<decimal>("selfnianchu") - oldValue[0] + tempCaclue;
                    else selValue = newValue.GetValue<decimal>("selfnianchu") - oldValue[2] + tempCaclue;
                }

            }



            // Returns {converted amount, adjusted balance}, both through ToTotal.
            // doForeignNumChange reads them by these positions.
            return new decimal[] { tempCaclue.ToTotal(), selValue.ToTotal() };
        }

        /// <summary>
        /// grid激发CellBegin行文件；此处提供某些辅助核算类别全年只读特性；以及外币情况下，某些列的全年只读情况
        /// </summary>
        /// <param name="e">只读性设置</param>            
        public void doGetIhashObject(object sender, DataGridCellBeginEditEventArgs e)
        {
            // RowData is null when editing starts on an empty row. The checks below treat that row
            // as having no values.
            IHashObject temp = e.RowData as IHashObject;

            // sunyi cells of a row with data stay locked unless the first five characters of
            // typeid equal "00003". Substring(0, 5) throws ArgumentOutOfRangeException if typeid
            // is shorter than five characters.
            if (temp != null && temp.Count > 0 && e.Column.DataField.Contains("sunyi") && PageParams.GetValue<string>("typeid").Substring(0, 5) != "00003")
            {
                e.Cancel = true;
            }
            else if (e.Column.DataField.Contains("qty") && PageParams.GetValue<int>("adjustaccounts", 0) == 0)
            {
                e.Cancel = true;
            }
            else
            {
                if (temp != null)
                {
                    // If any auxiliary field of the row holds "****", the edit is cancelled for
                    // every column of that row.
                    for (int i = 0; i < assist.Length; i++)
                    {
                        if (temp.ContainsKey(assist[i]) && temp.GetValue<string>(assist[i]) == "****")
                        {
                            e.Cancel = true;
                            break;
                        }
                    }
                }

                // Foreign-currency pages store the row's current self amounts before the edit, as
                // zeros for an empty row. The matching ori Change can then replace the old
                // contribution instead of adding to it.
                if (!obj.GetValue<bool>("isSelf"))
                {
                    if (null == temp)
                    {
                        oldValue = new decimal[3];
                        oldValue[0] = 0;
                        oldValue[1] = 0;
                        oldValue[2] = 0;
                    }
                    else
                    {
                        oldValue = new decimal[3];
                        oldValue[0] = temp.GetValue<decimal>("selfborrow", 0);
                        oldValue[1] = temp.GetValue<decimal>("selflend", 0);
                        oldValue[2] = temp.GetValue<decimal>("selfqichu", 0);
                    }
                }

                // In isSunYi mode every qichu value comes from debit minus credit, so qichu,
                // oriqichu and selfqichu are never typed. FunctionalCalByNull and
                // doForeignNumChange rely on this.
                if (isSunYi && (e.Column.ColumnName.Equals("qichu") || e.Column.ColumnName.Equals("oriqichu")
                    || e.Column.ColumnName.Equals("selfqichu")))
                    e.Cancel = true;
            }
        }
        /// <summary>
        /// 保存按钮，做所有的基础工作，误差提示等
        /// </summary>

        public void doSave(object sender, EventArgs e)
        {
            HashObjectList list = new HashObjectList();
            string[] abool;
            /*如果一行辅助项目数据都没有，则调用一次"全部删除"方法*/
            if (Form.grid.RecordCount == 0)
            {
                if (rowCount == 0)
                {
                    modifyFlag = 0;
                    UIUtils.CheckError(true, "无任何数据!");
                }
                // The reply is asynchronous. modifyFlag is cleared, and the form closed through
                // DoOk, only after the success message is dismissed.
                Service.DeleteAll(obj, result =>
                {
                    if (result) MessageBox.Show("删除成功！", () =>
                    {
                        modifyFlag = 0;
                        Form.DoOk();
                    });
                    else
                    {
                        MessageBox.Show("删除失败！");
                    }
                });
                return; //  没数据了直接删除了，没必要再传了
            }


            // Row numbers in the messages are 1-based. For example, index 2 is reported as row 3.
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject temp = Form.grid.GetRowData(i);
                if (null == temp)            /*如果这一行为空行*/
                {
                    MessageBox.Show(string.Format("第{0}行为空行，请录入数据或删除！", (i + 1).ToString()));
                    return;
                }

                // Adds every field of the row-0 template that this row lacks, so the later checks
                // and the server see the same key set for every row.
                GetColValue(temp, verifyObj);/*将每一行数据都封装到temp里*/

                /*一行也不录*/
                bool flag = false;
                // A lone row with no data at all is treated like an empty grid. flag makes the
                // method return after starting the delete.
                if (Form.grid.RecordCount == 1)
                {
                    if (!IsHasData(temp))
                    {
                        if (rowCount == 0)
                        {
                            modifyFlag = 0;
                            UIUtils.CheckError(true, "无任何数据!");
                        }
                        flag = true;
                        Service.DeleteAll(obj, result =>
                        {
                            if (result) MessageBox.Show("删除成功！", () =>
                            {
                                modifyFlag = 0;
                                Form.DoOk();
                            });
                            else
                            {
                                MessageBox.Show("删除失败!");
                            }
                        });
                    }
                }
                else
                {
                    // With several rows, a row that has neither an auxiliary value nor any
                    // non-zero amount stops the save.
                    if (!IsHasData(temp))
                    {
                        MessageBox.Show(string.Format("第{0}行为空行，请录入数据或删除！", (i + 1).ToString()));
                        return;
                    }
                }

                if (flag) return;

                // IsHaveData returns { "true"/"True", reason } when the row must be completed. The
                // reason is "isNoData" or the fullname of the first auxiliary item left empty.
                // IsHasData passes a row with only one of these present; this stricter check then
                // requires all auxiliary values and some data.
                abool = IsHaveData(temp);
                if (abool[0].ToLower().Equals("true"))/*必须添加辅助核算项值或输入数据*/
                {
                    if (abool[1].Equals("isNoData"))
                        MessageBox.Show(string.Format("请在第{0}行录入数值！", (i + 1).ToString()));
                    else
                        MessageBox.Show(string.Format("请在第{0}行为辅助核算项【{1}】选择值！", (i + 1).ToString(), (object)abool[1].ToString()));
                    return;
                }


                //本年累计的借贷方 、损益本年累计损益实际发生额 、辅助核算损益类主方法
                if (!profitAndLoss)
                {
                    //辅助核算的损益类项目，本年累计损益实际发生额的验证
                    if (PageParams.GetValue<string>("typeid").Substring(0, 5) == "00003")
                    {
                        // Equal cid and selfcid means the unprefixed fields hold the amounts.
                        // Otherwise both the ori and self triplets are checked. For example,
                        // borrow = lend = 500 with sunyi 0 sets profitAndLoss.
                        if (PageParams.GetValue<int>("cid", 0) == PageParams.GetValue<int>("selfcid", 0))
                        {
                            if (temp.GetValue<decimal>("borrow", 0) == temp.GetValue<decimal>("lend", 0) && temp.GetValue<decimal>("borrow", 0) != 0 && temp.GetValue<decimal>("sunyi", 0) == 0)
                                profitAndLoss = true;
                        }
                        else
                        {
                            if (temp.GetValue<decimal>("oriborrow", 0) == temp.GetValue<decimal>("orilend", 0) && temp.GetValue<decimal>("oriborrow", 0) != 0 && temp.GetValue<decimal>("orisunyi", 0) == 0)
                                profitAndLoss = true;

                            if (temp.GetValue<decimal>("selfborrow", 0) == temp.GetValue<decimal>("selflend", 0) && temp.GetValue<decimal>("selfborrow", 0) != 0 && temp.GetValue<decimal>("selfsunyi", 0) == 0)
                                profitAndLoss = true;

                        }
                    }
                }

                // Every saved row carries the page's isSelf and its year and month, as fyear and
                // fperiod.
                temp["isSelf"] = obj["isSelf"];
                temp["fyear"] = PageParams["year"];
                temp["fperiod"] = PageParams["month"];

                list.Add(temp);/*将这一行数据封装到列表里*/
            }
            // Reached only when every row passed. Save may still ask for confirmation before
            // anything is sent.
            Save(list);/*方法保存。并提示成功或失败信息*/
        }

        /// <summary>
        /// Returns { "true", fullname } for the first auxiliary item whose value is null or an
        /// empty string. Otherwise it returns { dataempty, "isNoData" }. dataempty is true when
        /// every amount and quantity that exists for this page mode is 0. Foreign-currency rows are
        /// judged only on their self fields.
        /// </summary>
        string[] IsHaveData(IHashObject o)
        {
            string temp = string.Empty;

            // Inside this loop obj is the assistList entry. After the loop, obj means the
            // page-parameter field again.
            foreach (IHashObject obj in assistList)         /*遍历所有的辅助核算*/
            {
                if (null == o[obj.GetValue<string>("usercode")] || string.IsNullOrEmpty(o[obj.GetValue<string>("usercode")].ToString()))
                {
                    temp = obj.GetValue<string>("fullname");
                    return new[] { "true", temp };//没有给辅助核算项赋值
                }
            }

            /*所有辅助项均不为空，所以要看有不能有数据*/
            bool dataempty = false;
            if (obj.GetValue<bool>("isSelf"))   //本币情况下，无数据
            {
                // In the first period the borrow and lend columns are not in the grid, so only the
                // opening-balance, sunyi and quantity fields are checked.
                if ((bool)PageParams["isfirstperiod"])     //期初余额的情况
                {
                    if (PageParams.GetValue<string>("issunyi").ToLower().Equals("true"))    //损益类
                    {
                        if (o.GetValue<decimal>("nianchu", 0) == 0 && o.GetValue<decimal>("qichu", 0) == 0 && o.GetValue<decimal>("sunyi", 0) == 0
                               && o.GetValue<decimal>("nianchuqty", 0) == 0 && o.GetValue<decimal>("qichuqty", 0) == 0
                            ) dataempty = true;
                    }
                    else                                            //非损益类
                    {
                        if (o.GetValue<decimal>("nianchu", 0) == 0 && o.GetValue<decimal>("qichu", 0) == 0
                            && o.GetValue<decimal>("nianchuqty", 0) == 0 && o.GetValue<decimal>("qichuqty", 0) == 0)
                            dataempty = true;
                    }
                }

                else                                                //非期初余额的情况
                {
                    if (PageParams.GetValue<string>("issunyi").ToLower().Equals("true"))    //损益类
                    {
                        if (o.GetValue<decimal>("nianchu", 0) == 0 && o.GetValue<decimal>("qichu", 0) == 0 && o.GetValue<decimal>("sunyi", 0) == 0
                            && o.GetValue<decimal>("borrow", 0) == 0 && o.GetValue<decimal>("lend", 0) == 0
                            && o.GetValue<decimal>("nianchuqty", 0) == 0 && o.GetValue<decimal>("qichuqty", 0) == 0 && o.GetValue<decimal>("borrowqty", 0) == 0 && o.GetValue<decimal>("lendqty", 0) == 0)
                            dataempty = true;
                    }
                    else   //非损益类
                    {
                        if (o.GetValue<decimal>("nianchu", 0) == 0 && o.GetValue<decimal>("qichu", 0) == 0
                        && o.GetValue<decimal>("borrow", 0) == 0 && o.GetValue<decimal>("lend", 0) == 0
                        && o.GetValue<decimal>("nianchuqty", 0) == 0 && o.GetValue<decimal>("qichuqty", 0) == 0 && o.GetValue<decimal>("borrowqty", 0) == 0 && o.GetValue<decimal>("lendqty", 0) == 0)
                            dataempty = true;

                    }
                }
            }
            else //外币情况下，无数据
            {
                if ((bool)PageParams["isfirstperiod"])     //期初余额的情况
                {
                    if (PageParams.GetValue<string>("issunyi").ToLower().Equals("true"))    //损益类
                    {
                        if (o.GetValue<decimal>("selfnianchu", 0) == 0 && o.GetValue<decimal>("selfqichu", 0) == 0 && o.GetValue<decimal>("selfsunyi", 0) == 0
                               && o.GetValue<decimal>("selfnianchuqty", 0) == 0 && o.GetValue<decimal>("selfqichuqty", 0) == 0)
                            dataempty = true;
                    }
                    else                                            //非损益类
                    {
                        if (o.GetValue<decimal>("selfnianchu", 0) == 0 && o.GetValue<decimal>("selfqichu", 0) == 0 && o.GetValue<decimal>("selfnianchuqty", 0) == 0 && o.GetValue<decimal>("selfqichuqty", 0) == 0)
                            dataempty = true;
                    }
                }

                else                                                //非期初余额的情况
                {
                    if (PageParams.GetValue<string>("issunyi").ToLower().Equals("true"))    //损益类
                    {
                        if (o.GetValue<decimal>("selfnianchu", 0) == 0 && o.GetValue<decimal>("selfqichu", 0) == 0 && o.GetValue<decimal>("selfsunyi", 0) == 0
                            && o.GetValue<decimal>("selfborrow", 0) == 0 && o.GetValue<decimal>("selflend", 0) == 0
                            && o.GetValue<decimal>("selfnianchuqty", 0) == 0 && o.GetValue<decimal>("selfqichuqty", 0) == 0 && o.GetValue<decimal>("selfborrowqty", 0) == 0 && o.GetValue<decimal>("selflendqty", 0) == 0)
                            dataempty = true;
                    }
                    else   //非损益类
                    {
                        if (o.GetValue<decimal>("selfnianchu", 0) == 0 && o.GetValue<decimal>("selfqichu", 0) == 0
                        && o.GetValue<decimal>("selfborrow", 0) == 0 && o.GetValue<decimal>("selflend", 0) == 0
                        && o.GetValue<decimal>("selfnianchuqty", 0) == 0 && o.GetValue<decimal>("selfqichuqty", 0) == 0 && o.GetValue<decimal>("selfborrowqty", 0) == 0 && o.GetValue<decimal>("selflendqty", 0) == 0)
                            dataempty = true;

                    }
                }

            }

            // bool.ToString() gives "True" or "False", which doSave lowercases before comparing.
            return (new string[] { dataempty.ToString(), "isNoData" });//记录无数据
        }

        /// <summary>
        /// Returns true when at least one auxiliary field has a value or at least one amount or
        /// quantity of the current page mode is non-zero. doSave uses it to spot wholly empty rows.
        /// IsHaveData then does the stricter completeness check.
        /// </summary>
        private bool IsHasData(IHashObject o)
        {
            var isHasData = false;
            foreach (IHashObject obj in assistList)         /*遍历所有的辅助核算*/
            {
                if (null != o[obj.GetValue<string>("usercode")] && !string.IsNullOrEmpty(o[obj.GetValue<string>("usercode")].ToString()))
                    isHasData = true;
            }

            // These branches mirror IsHaveData's field lists: unprefixed fields for local
            // currency, self fields for foreign, and no borrow or lend in the first period.
            if (obj.GetValue<bool>("isSelf"))   //本币情况下，无数据
            {
                if ((bool)PageParams["isfirstperiod"])     //期初余额的情况
                {
                    if (PageParams.GetValue<string>("issunyi").ToLower().Equals("true"))    //损益类
                    {
                        if (o.GetValue<decimal>("nianchu", 0) != 0 || o.GetValue<decimal>("qichu", 0) != 0 || o.GetValue<decimal>("sunyi", 0) != 0
                               || o.GetValue<decimal>("nianchuqty", 0) != 0 || o.GetValue<decimal>("qichuqty", 0) != 0
                            ) isHasData = true;
                    }
                    else                                            //非损益类
                    {
                        if (o.GetValue<decimal>("nianchu", 0) != 0 || o.GetValue<decimal>("qichu", 0) != 0
                            || o.GetValue<decimal>("nianchuqty", 0) != 0 || o.GetValue<decimal>("qichuqty", 0) != 0)
                            isHasData = true;
                    }
                }

                else                                                //非期初余额的情况
                {
                    if (PageParams.GetValue<string>("issunyi").ToLower().Equals("true"))    //损益类
                    {
                        if (o.GetValue<decimal>("nianchu", 0) != 0 || o.GetValue<decimal>("qichu", 0) != 0 || o.GetValue<decimal>("sunyi", 0) != 0
                            || o.GetValue<decimal>("borrow", 0) != 0 || o.GetValue<decimal>("lend", 0) != 0
                            || o.GetValue<decimal>("nianchuqty", 0) != 0 || o.GetValue<decimal>("qichuqty", 0) != 0 || o.GetValue<decimal>("borrowqty", 0) != 0 || o.GetValue<decimal>("lendqty", 0) != 0)
                            isHasData = true;
                    }
                    else   //非损益类
                    {
                        if (o.GetValue<decimal>("nianchu", 0) != 0 || o.GetValue<decimal>("qichu", 0) != 0
                        || o.GetValue<decimal>("borrow", 0) != 0 || o.GetValue<decimal>("lend", 0) != 0
                        || o.GetValue<decimal>("nianchuqty", 0) != 0 || o.GetValue<decimal>("qichuqty", 0) != 0 || o.GetValue<decimal>("borrowqty", 0) != 0 || o.GetValue<decimal>("lendqty", 0) != 0)
                            isHasData = true;

                    }
                }
            }
            else //外币情况下，无数据
            {
                if ((bool)PageParams["isfirstperiod"])     //期初余额的情况
                {
                    if (PageParams.GetValue<string>("issunyi").ToLower().Equals("true"))    //损益类
                    {
                        if (o.GetValue<decimal>("selfnianchu", 0) != 0 || o.GetValue<decimal>("selfqichu", 0) != 0
                               || o.GetValue<decimal>("selfnianchuqty", 0) != 0 || o.GetValue<decimal>("selfqichuqty", 0) != 0 || o.GetValue<decimal>("selfsunyi", 0) != 0
                            ) isHasData = true;
                    }
                    else                                            //非损益类
                    {
                        if (o.GetValue<decimal>("selfnianchu", 0) != 0 || o.GetValue<decimal>("selfqichu", 0) != 0
                            || o.GetValue<decimal>("selfnianchuqty", 0) != 0 || o.GetValue<decimal>("selfqichuqty", 0) != 0)
                            isHasData = true;
                    }
                }

                else                                                //非期初余额的情况
                {
                    if (PageParams.GetValue<string>("issunyi").ToLower().Equals("true"))    //损益类
                    {
                        if (o.GetValue<decimal>("selfnianchu", 0) != 0 || o.GetValue<decimal>("selfqichu", 0) != 0 || o.GetValue<decimal>("selfsunyi", 0) != 0
                            || o.GetValue<decimal>("selfborrow", 0) != 0 || o.GetValue<decimal>("selflend", 0) != 0
                            || o.GetValue<decimal>("selfnianchuqty", 0) != 0 || o.GetValue<decimal>("selfqichuqty", 0) != 0 || o.GetValue<decimal>("selfborrowqty", 0) != 0 || o.GetValue<decimal>("selflendqty", 0) != 0)
                            isHasData = true;
                    }
                    else   //非损益类
                    {
                        if (o.GetValue<decimal>("selfnianchu", 0) != 0 || o.GetValue<decimal>("selfqichu", 0) != 0
                        || o.GetValue<decimal>("selfborrow", 0) != 0 || o.GetValue<decimal>("selflend", 0) != 0
                        || o.GetValue<decimal>("selfnianchuqty", 0) != 0 || o.GetValue<decimal>("selfqichuqty", 0) != 0 || o.GetValue<decimal>("selfborrowqty", 0) != 0 || o.GetValue<decimal>("selflendqty", 0) != 0)
                            isHasData = true;

                    }
                }
            }

            return isHasData;
        }

        /// <summary>
        /// Only adds keys that the row lacks, and never overwrites an existing value. stypeid,
        /// typeid and cid are copied from row 0, so every row shares them. Any other missing field
        /// is set to null.
        /// </summary>
        private void GetColValue(IHashObject temp, IHashObject verifyObj)
        {
            foreach (var atem in verifyObj.Keys)
            {
                var i = atem.ToString();
                if (!temp.ContainsKey(i))
                {
                    if (i.Equals("stypeid") || i.Equals("typeid") || i.Equals("cid"))
                        temp[i] = verifyObj[i];
                    else
                        temp[i] = null;
                }
            }
        }

        /// <summary>
        /// Without profitAndLoss the checked list is sent as is. With it, saveList starts empty and
        /// fills only after the user confirms. Declining saves nothing and leaves modifyFlag
        /// unchanged.
        /// </summary>
        private void Save(HashObjectList list)
        {
            var saveList = !profitAndLoss ? list : new HashObjectList();

            if (profitAndLoss)//如果损益项目没有录入本年累计损益实际发生额
            {
                MessageBox.Confirm("损益类科目本年借贷方累计均有值且相等时【本年累计损益实际发生额】列必须有值，\n\n否则开账后会造成利润表中【本年累计数】无法取到期初的本年累计值！\n\n请确认是否默认【本年累计损益实际发生额】等于【本年借/贷方累计】的值？", ret =>
                   {
                       if (ret)
                       {
                           // For each row with equal, non-zero debit and credit and a zero sunyi,
                           // sunyi is set to the debit amount, for example borrow = lend = 500
                           // gives sunyi 500. In foreign currency the ori and self sides are
                           // handled separately. Every row is added, changed or not.
                           foreach (var item in list)//默认直接等于借贷方最大值
                           {
                               if (PageParams.GetValue<int>("cid", 0) == PageParams.GetValue<int>("selfcid", 0))
                               {
                                   if (item.GetValue<decimal>("borrow", 0) == item.GetValue<decimal>("lend", 0) && item.GetValue<decimal>("borrow", 0) != 0 && item.GetValue<decimal>("sunyi", 0) == 0)
                                       item["sunyi"] = item.GetValue<decimal>("borrow", 0);
                               }
                               else
                               {
                                   if (item.GetValue<decimal>("oriborrow", 0) == item.GetValue<decimal>("orilend", 0) && item.GetValue<decimal>("oriborrow", 0) != 0 && item.GetValue<decimal>("orisunyi", 0) == 0)
                                       item["orisunyi"] = item.GetValue<decimal>("oriborrow", 0);
                                   if (item.GetValue<decimal>("selfborrow", 0) == item.GetValue<decimal>("selflend", 0) && item.GetValue<decimal>("selfborrow", 0) != 0 && item.GetValue<decimal>("selfsunyi", 0) == 0)
                                       item["selfsunyi"] = item.GetValue<decimal>("selfborrow", 0);
                               }

                               saveList.Add(item);
                           }
                           Service.Save(saveList, assistList, result =>
                           {
                               if (result)
                               {
                                   MessageBox.Show("保存成功！", () => Form.DoOk());
                                   // Unlike the delete path, modifyFlag is cleared here without
                                   // waiting for the success message to be dismissed.
                                   modifyFlag = 0;
                               }
                               else
                               {
                                   MessageBox.Show("保存失败！");
                               }
                           });
                       } return;
                   });
            }
            else Service.Save(saveList, assistList, result =>
                    {
                        if (result)
                        {
                            MessageBox.Show("保存成功！", () => Form.DoOk());
                            modifyFlag = 0;
                        }
                        else
                        {
                            MessageBox.Show("保存失败！");
                        }
                    });
        }

        /// <summary>
        /// Marks the page as having unsaved edits so that alertSave asks before closing.
        /// </summary>
        public void modifyData(object sender, EventArgs e)
        {
            modifyFlag = 1;
        }

        /// <summary>
        /// Closing is cancelled by default and allowed only when modifyFlag is 0. With 1, the user
        /// is asked, and Form.Close runs only on confirmation.
        /// </summary>
        public void alertSave(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            if (modifyFlag == 0)
            {
                e.Cancel = false;
            }
            if (modifyFlag == 1)
                MessageBox.ConfirmOk("有未保存的数据,确认离开此页面?", Form.Close);
        }

        #endregion

        #region verify
        /// <summary>
        /// Recomputes nianchu quantities after a quantity edit. On local pages, with newfdc "借",
        /// nianchuqty = qichuqty + lendqty - borrowqty; for example, 10 + 2 - 5 = 7. On foreign
        /// pages the edited ori or self quantity is first copied to its partner, so both sides hold
        /// the same quantity, and then both nianchu quantities are recomputed.
        /// </summary>
        public void doFunctionalQtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject newValue = e.RowData as HashObject;

            // RowData that is not a HashObject, including an empty row, is ignored.
            if (newValue == null) return;

            string fdc = obj.GetValue<string>("newfdc");

            if (PageParams.GetValue<bool>("isSelf", false))
            {
                if (fdc.Equals("借")) newValue["nianchuqty"] = newValue.GetValue<decimal>("qichuqty", 0) + newValue.GetValue<decimal>("lendqty", 0) - newValue.GetValue<decimal>("borrowqty", 0);
                else newValue["nianchuqty"] = newValue.GetValue<decimal>("qichuqty", 0) + newValue.GetValue<decimal>("borrowqty", 0) - newValue.GetValue<decimal>("lendqty", 0);
            }
            else
            {
                // Exactly one of these copies fires, chosen by the edited DataField. For example,
                // oriborrowqty 5 makes selfborrowqty 5.
                if (e.Column.DataField == "oriqichuqty") newValue["selfqichuqty"] = newValue["oriqichuqty"];
                if (e.Column.DataField == "oriborrowqty") newValue["selfborrowqty"] = newValue["oriborrowqty"];
                if (e.Column.DataField == "orilendqty") newValue["selflendqty"] = newValue["orilendqty"];
                if (e.Column.DataField == "selfqichuqty") newValue["oriqichuqty"] = newValue["selfqichuqty"];
                if (e.Column.DataField == "selfborrowqty") newValue["oriborrowqty"] = newValue["selfborrowqty"];
                if (e.Column.DataField == "selflendqty") newValue["orilendqty"] = newValue["selflendqty"];
                if (fdc.Equals("借"))
                {
                    newValue["orinianchuqty"] = newValue.GetValue<decimal>("oriqichuqty", 0) + newValue.GetValue<decimal>("orilendqty", 0) - newValue.GetValue<decimal>("oriborrowqty", 0);
                    newValue["selfnianchuqty"] = newValue.GetValue<decimal>("selfqichuqty", 0) + newValue.GetValue<decimal>("selflendqty", 0) - newValue.GetValue<decimal>("selfborrowqty", 0);
                }
                else
                {
                    newValue["orinianchuqty"] = newValue.GetValue<decimal>("oriqichuqty", 0) + newValue.GetValue<decimal>("oriborrowqty", 0) - newValue.GetValue<decimal>("orilendqty", 0);
                    newValue["selfnianchuqty"] = newValue.GetValue<decimal>("selfqichuqty", 0) + newValue.GetValue<decimal>("selfborrowqty", 0) - newValue.GetValue<decimal>("selflendqty", 0);
                }
            }
            Form.grid.ModifySelectedRowData(newValue);


        }
        /// <summary>
        /// Totals the quantities of the rows whose parid equals parid into the row whose typeid
        /// equals parid. Children with the same newfdc as fdc add and the others subtract. For
        /// example, qichuqty 10 (same) and 4 (other) give 6. The parent's nianchu quantities are
        /// derived from these totals and written back at its index.
        /// </summary>
        private void ModifyFatherQty(string parid, string fdc)
        {
            decimal orinianchuqty = 0;
            decimal oriborrowqty = 0;
            decimal orilendqty = 0;
            decimal selfqichuqty = 0;
            decimal selfborrowqty = 0;
            decimal selflendqty = 0;
            int n = 0;
            IHashObject row = null;
            IHashObject others = null;
            int isBreak = 0;
            int pRow = 0;
            // Children are counted whether they come before or after the parent. The scan stops at
            // the first iteration where the parent is known and at least its sonnum children have
            // been counted.
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                if (others != null && (n >= pRow))//如果已经找到并且已把子科目全部加进去时，才跳出循环
                {
                    break;
                }
                row = Form.grid.GetRowData(i);
                if (row.GetValue<string>("typeid") == parid)//获取父亲科目的具体信息
                {
                    pRow = row.GetValue<int>("sonnum", 0);
                    isBreak = i;
                    others = row;
                }
                if (row.GetValue<string>("parid") == parid)//相加父亲的所有子科目的数量信息
                {
                    if (PageParams.GetValue<bool>("isSelf", false))
                    {
                        if (row.GetValue<string>("newfdc") == fdc)
                        {
                            selfqichuqty += row.GetValue<decimal>("qichuqty");
                            selfborrowqty += row.GetValue<decimal>("borrowqty");
                            selflendqty += row.GetValue<decimal>("lendqty");
                        }
                        else
                        {
                            selfqichuqty -= row.GetValue<decimal>("qichuqty");
                            selfborrowqty -= row.GetValue<decimal>("borrowqty");
                            selflendqty -= row.GetValue<decimal>("lendqty");
                        }
                    }
                    else
                    {
                        if (row.GetValue<string>("newfdc") == fdc)
                        {
                            // In the foreign branch, orinianchuqty accumulates the children's
                            // oriqichuqty and is later stored as the parent's oriqichuqty.
                            orinianchuqty += row.GetValue<decimal>("oriqichuqty");
                            oriborrowqty += row.GetValue<decimal>("oriborrowqty");
                            orilendqty += row.GetValue<decimal>("orilendqty");
                            selfqichuqty += row.GetValue<decimal>("selfqichuqty");
                            selfborrowqty += row.GetValue<decimal>("selfborrowqty");
                            selflendqty += row.GetValue<decimal>("selflendqty");

                        }
                        else
                        {
                            orinianchuqty -= row.GetValue<decimal>("oriqichuqty");
                            oriborrowqty -= row.GetValue<decimal>("oriborrowqty");
                            orilendqty -= row.GetValue<decimal>("orilendqty");
                            selfqichuqty -= row.GetValue<decimal>("selfqichuqty");
                            selfborrowqty -= row.GetValue<decimal>("selfborrowqty");
                            selflendqty -= row.GetValue<decimal>("selflendqty");
                        }
                    }
                    n++;
                }
            }
            if (PageParams.GetValue<bool>("isSelf", false))
            {
                others["qichuqty"] = selfqichuqty;
                others["borrowqty"] = selfborrowqty;
                others["lendqty"] = selflendqty;
                if (others.GetValue<string>("newfdc", "").Equals("借"))
                {
                    others["nianchuqty"] = selfqichuqty + selflendqty - selfborrowqty;
                }
                else
                {
                    others["nianchuqty"] = selfqichuqty + selfborrowqty - selflendqty;
                }
            }
            else
            {
                others["oriqichuqty"] = orinianchuqty;
                others["oriborrowqty"] = oriborrowqty;
                others["orilendqty"] = orilendqty;
                others["selfqichuqty"] = selfqichuqty;
                others["selfborrowqty"] = selfborrowqty;
                others["selflendqty"] = selflendqty;
                if (others.GetValue<string>("newfdc", "").Equals("借"))
                {
                    others["orinianchuqty"] = orinianchuqty + orilendqty - oriborrowqty;
                    others["selfnianchuqty"] = selfqichuqty + selflendqty - selfborrowqty;
                }
                else
                {
                    others["orinianchuqty"] = orinianchuqty + oriborrowqty - orilendqty;
                    others["selfnianchuqty"] = selfqichuqty + selfborrowqty - selflendqty;
                }
            }
            // Writes the recomputed parent row back at the index where it was found.
            Form.grid.ModifyRowData(isBreak, others, true);
        }
        #endregion
    }
}
