/*
 * Validates and imports opening lend and borrow quantity rows. Check runs each row through the
 * business-unit, stock and product process actions in that order, then through its own quantity
 * rules, and records one ResultData per row in Msg. The three actions share each row's hash object
 * through SorData, so keys they write there, such as the product ID, goods number and free item
 * value, are later read by Add. Add does nothing unless the last Check passed every row; it then
 * copies all rows into a DataTable and passes it to gp_ImportIniLendDT as one table parameter.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// 导入初期借进借出
    /// </summary>
    class ImportInitLent : IImportEntity
    {
        private IHashObjectList data;
        private List<ResultData> msg;
        /// <summary>
        /// The actions run in the order they are added here, and Check stops at the first one that
        /// returns an error for a row.
        /// </summary>
        private List<ProcessActionBase> list = new List<ProcessActionBase>();
        /// <summary>
        /// Stays false until a Check finds no failing row, so calling Add before Check writes
        /// nothing.
        /// </summary>
        private bool allPass = false;//所有数据是否都通过验证

        /// <summary>
        /// 构造函数
        /// </summary>
        public ImportInitLent(ConnectData Conn, string userID, IHashObject configData)
        {
            this.ConfigInfo = configData;

            this.UserID = userID;
            this.ConnectionData = Conn;

            list.Add(new BtypeProcessAction(Conn, UserID, ConfigInfo));
            list.Add(new StockProcessAction(Conn, UserID, ConfigInfo));
            list.Add(new ProductProcessAction(Conn, UserID, ConfigInfo));

            this.Msg = new List<ResultData>();
        }

        /// <summary>
        /// 数据参数
        /// </summary>
        private void Param(IHashObject ho)
        {
            //检查数量
            ho.Add(ConfigKeyData.IfQtyCheckNeed, false);
            // Both flags are set false; with IfQtyCheckNeed false, ProductProcessAction returns
            // before its own QtyCheck, which leaves the quantity rules to IniCheck.
            ho.Add(ConfigKeyData.IfCargoCheckNeed, false);
            // Every action gets the same row object, so whatever one action writes into it is
            // visible to the next action and to Add.
            foreach (ProcessActionBase process in list)
            {
                process.SorData = ho;
            }
        }
        /// <summary>
        /// 数据检查
        /// </summary>
        public void Check()
        {
            // Once any row fails, this local flag stays false for the rest of the loop; it is
            // copied into the field only at the end.
            bool allPass = true;//批次检查数据是否通过

            for (int i = 0; i < this.Data.Count; i++)
            {
                Param(this.Data[i]);
                ResultData rd = new ResultData();

                rd.rowid = i + 1;
                rd.returnid = 0;
                rd.errmsg = "验证通过";

                bool b = false;
                foreach (ProcessActionBase process in list)
                {
                    string str = process.Process();

                    // The first non-empty message wins: the later actions are not run for that
                    // row, and IniCheck is skipped.
                    if (!string.IsNullOrEmpty(str)) // 判断 process.Process() 返回的是否不为空
                    {
                        allPass = false;
                        rd.returnid = -2;
                        rd.errmsg = str;
                        b = true;
                        break;
                    }
                }
                if (b)
                { this.Msg.Add(rd); }
                else
                {
                    bool oneflag = this.IniCheck(this.Data[i], rd);
                    // Keeps false once it is false; for example, rows that pass, fail and pass
                    // give true, false, false.
                    allPass = allPass ? oneflag : allPass;
                    this.Msg.Add(rd);
                }
            }
            //数据都通过验证
            if (allPass)
            {
                // When every row passed, the "验证通过" texts are blanked, so a successful batch
                // reports empty messages. After any failure, passing rows keep that text and
                // failing rows keep their error.
                foreach (ResultData rd in this.Msg)
                {
                    rd.errmsg = string.Empty;
                }
            }
            this.allPass = allPass;
        }
        /// <summary>
        /// Applies the lend and borrow rules to one row. It writes the first broken rule into rd
        /// with returnid -2 and returns false, or returns true when all rules hold. The order is
        /// fixed: a row with Lend 0, Borrow 5 and LendN 2 on a product with a floating unit passes
        /// the sign and both-zero checks, then fails the lend-zero-with-floating-quantity rule.
        /// </summary>
        private bool IniCheck(IHashObject ho, ResultData rd)
        {
            // Blank quantities are written back as "0" so that the decimal reads here and in Add
            // see a number.
            if (string.IsNullOrEmpty(ho.GetValue<string>("LendQty", string.Empty)))
                ho["LendQty"] = "0";
            if (string.IsNullOrEmpty(ho.GetValue<string>("LendNQty", string.Empty)))
                ho["LendNQty"] = "0";
            if (string.IsNullOrEmpty(ho.GetValue<string>("BorrowQty", string.Empty)))
                ho["BorrowQty"] = "0";
            if (string.IsNullOrEmpty(ho.GetValue<string>("BorrowNQty", string.Empty)))
                ho["BorrowNQty"] = "0";

            decimal Lend = ho.GetValue<decimal>("LendQty", 0);
            decimal LendN = ho.GetValue<decimal>("LendNQty", 0);
            decimal Borrow = ho.GetValue<decimal>("BorrowQty", 0);
            decimal BorrowN = ho.GetValue<decimal>("BorrowNQty", 0);


            //检查是否有浮动单位的数量
            if (!ho.GetValue<bool>("hasfloatunit", false))
            {
                if (LendN != 0 || BorrowN != 0)
                {
                    rd.returnid = -2;
                    rd.errmsg = "商品没有浮动单位, 不能填写浮动单位数量!";
                    return false;
                }
            }
            else
            {
                if (LendN < 0)
                {
                    rd.returnid = -2;
                    rd.errmsg = "借出浮动数量不能为负数";
                    return false;
                }
                if (BorrowN < 0)
                {
                    rd.returnid = -2;
                    rd.errmsg = "借进浮动数量不能为负数";
                    return false;
                }
            }

            if (Lend < 0)
            {
                rd.returnid = -2;
                rd.errmsg = "借出数量不能为负数";
                return false;
            }
            else if (Borrow < 0)
            {
                rd.returnid = -2;
                rd.errmsg = "借进数量不能为负数";
                return false;
            }
            else if (Lend == 0 && Borrow == 0)
            {
                rd.returnid = -2;
                rd.errmsg = "基本单位借进，借出数量至少要填写一项";
                return false;
            }
            else if (Lend == 0 && LendN > 0)
            {
                rd.returnid = -2;
                rd.errmsg = "借出数量为零但借出浮动数量不为零";
                return false;
            }
            else if (Borrow == 0 && BorrowN > 0)
            {
                rd.returnid = -2;
                rd.errmsg = "借进数量为零但借进浮动数量不为零";
                return false;
            }
            return true;

        }
        public void Add()
        {
            // Check must run first; a failed check, or no check at all, leaves the field false.
            if (!this.allPass)
                return;
            string[] colName ={ "BtypeId","PtypeId","KtypeId","GoodsNumber",
                                "ItemId","Iscombined","LendQty","LendNQty",
                                "BorrowQty","BorrowNQty"};
            // The columns are created without a type, so they hold strings and the decimal
            // quantities are stored as text.
            DataTable dt = new DataTable();
            int i = 0;
            for (; i < colName.Length; i++)
            {
                dt.Columns.Add(colName[i]);
            }
            foreach (HashObject ho in this.Data)
            {
                DataRow dr = dt.NewRow();
                // The index restarts for each row and follows colName, so the assignments must
                // stay in the column order above.
                i = 0;
                dr[colName[i++]] = ho.GetValue<string>(KeyData.BtypeIDKey);
                dr[colName[i++]] = ho.GetValue<string>(KeyData.ProductIDKey);
                dr[colName[i++]] = ho.GetValue<string>(KeyData.StockIDKey);
                dr[colName[i++]] = ho.GetValue<string>(KeyData.GooodsNumberKey);
                dr[colName[i++]] = ho.GetValue<string>(KeyData.FreeItemValueIDKey);
                dr[colName[i++]] = ho.GetValue<string>(KeyData.FreeItemIsCombinedKey);
                dr[colName[i++]] = ho.GetValue<decimal>("LendQty");
                dr[colName[i++]] = ho.GetValue<decimal>("LendNQty");
                dr[colName[i++]] = ho.GetValue<decimal>("BorrowQty");
                dr[colName[i++]] = ho.GetValue<decimal>("BorrowNQty");
                dt.Rows.Add(dr);
            }
            using (DbHelper dbh = ImportUtils.CreateDbHelper(this.ConnectionData))
            {
                // The whole batch goes to the procedure as one table parameter in a single call,
                // and the helper is disposed afterwards.
                dbh.AddParameter("@dt", dt);
                dbh.ExecuteNonQueryProcedure("gp_ImportIniLendDT");
            }
        }

        /// <summary>
        /// 数据集
        /// </summary>
        public IHashObjectList Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// 处理结果信息
        /// </summary>
        public List<ResultData> Msg
        {
            get { return msg; }
            set { msg = value; }
        }
    }
}
