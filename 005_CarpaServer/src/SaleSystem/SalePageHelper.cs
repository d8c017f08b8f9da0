/*
 * Builds lists of operations and operation types for selection controls. Each operation list is
 * read from dbo.OperationInfo, filtered by type and non-deleted rows. A branch ID beginning
 * "00001" matches every branch with that prefix; any other ID must match exactly. The string
 * overload binds both values as parameters, sorts default entries first and returns a placeholder
 * when an input is empty. The int overloads format the type into the SQL and sort by OpId.
 * GetOpType builds a fixed type list headed by a blank entry.
 */
using System.Collections;
using Galbenia.Web.Script;
using System.Collections.Generic;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// SalePageHelper 的摘要说明
    /// </summary>
    public static class SalePageHelper
    {
        /// <summary>
        /// A null or empty opType or branchID returns only the placeholder {opid "0", opername ""},
        /// and no connection is opened.
        /// </summary>
        public static IList GetOperationListByOp(string opType, string branchID)
        {
            IList list = new HashObjectList();
            if (string.IsNullOrEmpty(opType)
                || string.IsNullOrEmpty(branchID))
            {
                IHashObject op = new HashObject();
                op.Add("opid", "0");
                op.Add("opername", "");
                list.Insert(0, op);
                return list;
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The length check keeps Substring from throwing on short IDs: "00001A" takes the
                // LIKE branch, while "0001" goes to the exact match.
                if (branchID.Length >= 5 && branchID.Substring(0, 5) == "00001")
                {
                    string sql =
                        "SELECT  OpId , OperName  FROM dbo.OperationInfo WHERE OpType=@OpType AND IsDel = 0 AND BranchID LIKE '00001%'  ORDER BY IsDefault DESC ";
                    dbHelper.AddParameter("OpType", opType);

                    // Rows with IsDefault set come first, so the first row is the branch's default
                    // operation.
                    list = (IList)dbHelper.Select(sql);
                }
                else
                {
                    string sql =
                        "SELECT  OpId , OperName FROM dbo.OperationInfo WHERE OpType=@OpType AND IsDel = 0 AND BranchID = @BranchID  ORDER BY IsDefault DESC ";
                    dbHelper.AddParameter("OpType", opType);
                    dbHelper.AddParameter("BranchID", branchID);
                    list = (IList)dbHelper.Select(sql);
                }
                return list;
            }
        }
       
            /// <summary>
            /// Returns three entries: a blank one, then 1 "发货类型" and 3 "退货类型".
            /// </summary>
            public static IList GetOpTypeBy13()
            {
                return GetOpType(new int[] { 1, 3 });
            }
       

        #region
        /// <summary>
        /// Codes outside 1 to 5 produce no text and are skipped. A blank entry is then inserted at
        /// index 0, so {1, 3} yields ["", 1, 3].
        /// </summary>
        private static IList GetOpType(int[] opType)
        {
            IList list = new HashObjectList();
            foreach (int op in opType)
            {
                IHashObject hash = new HashObject();
                string text = "";
                switch (op)
                {
                    case 1:
                        text = "发货类型";
                        break;
                    case 2:
                        text = "收货类型";
                        break;
                    case 3:
                        text = "退货类型";
                        break;
                    case 4:
                        text = "出库类型";
                        break;
                    case 5:
                        text = "入库类型";
                        break;
                }

                if (text != "")
                {
                    hash.Add("optypeid", op);
                    hash.Add("optypename", text);
                    list.Add(hash);
                }

            }
            IHashObject op1 = new HashObject();
            op1.Add("optypeid", "");
            op1.Add("optypename", "");
            list.Insert(0, op1);
            return list;
        }

        #endregion

        /// <summary>
        /// branchID must not be null, because its Length is read before anything else. The integer
        /// type is formatted straight into the SQL text, and only the branch is bound as a
        /// parameter.
        /// </summary>
        public static IList GetOperationListByOp(int opType, string branchID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IList list = new HashObjectList();
                if (branchID.Length >= 5 && branchID.Substring(0, 5) == "00001")
                {
                    string sql =
                        string.Format(
                            "SELECT  OpId , OperName FROM dbo.OperationInfo WHERE OpType={0} AND IsDel = 0 AND BranchID LIKE '00001%'  ORDER BY OpId ",
                            opType);

                    list = (IList)dbHelper.Select(sql);

                }
                else
                {
                    string sql =
                        string.Format(
                            "SELECT  OpId , OperName FROM dbo.OperationInfo WHERE OpType={0} AND IsDel = 0 AND BranchID = @BranchID  ORDER BY OpId ",
                            opType);
                    dbHelper.AddParameter("BranchID", branchID);
                    list = (IList)dbHelper.Select(sql);
                }

                return list;
            }
        }


        /// <summary>
        /// Runs the same query as the int overload above. It then inserts {opid "0", opername ""}
        /// at index 0, so the empty choice comes before the OpId-ordered rows.
        /// </summary>
        public static IList GetOperationListAndEmptyByOp(int opType, string branchID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IList list = new HashObjectList();
                if (branchID.Length >= 5 && branchID.Substring(0, 5) == "00001")
                {
                    string sql =
                        string.Format(
                            "SELECT  OpId , OperName FROM dbo.OperationInfo WHERE OpType={0} AND IsDel = 0 AND BranchID LIKE '00001%'  ORDER BY OpId ",
                            opType);

                    list = (IList)dbHelper.Select(sql);

                }
                else
                {
                    string sql =
                        string.Format(
                            "SELECT  OpId , OperName FROM dbo.OperationInfo WHERE OpType={0} AND IsDel = 0 AND BranchID = @BranchID  ORDER BY OpId ",
                            opType);
                    dbHelper.AddParameter("BranchID", branchID);
                    list = (IList)dbHelper.Select(sql);
                }
                IHashObject hash = new HashObject();
                hash.Add("opid", "0");
                hash.Add("opername", "");
                list.Insert(0, hash);
                return list;
            }
        }
    }
}
