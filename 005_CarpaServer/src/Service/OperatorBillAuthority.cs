/*
 * Answers per-column questions for one operator and bill type, using the LoginUserCol rows whose
 * etypeid and billtype match. The two-argument constructor fills both column lists up front and
 * swallows query failures, keeping whatever was read before the failure. The three-argument
 * constructor fills only the list for the requested type and lets errors propagate. CanShow and
 * CanReadonly only look up those lists. A separate raw row list, loaded by OperatorBillAll, feeds
 * the private FieldEach scan.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    /// <summary>
    /// 操作员单据字段权限
    /// </summary>
    [NeedLogin]
    public class OperatorBillAuthority
    {
        /// <summary>
        /// Raw coldatafield/display rows. It is null until OperatorBillAll runs, so FieldEach needs
        /// that call first.
        /// </summary>
        private IList<IHashObject> fobiddenList;

        /// <summary>
        /// Holds the columns whose Display is not 1. It stays empty when the query fails or was not
        /// requested.
        /// </summary>
        private IList<string> VisableList;
        private IList<string> ReadonlyList;

        /// <summary>
        /// true 显示 false 不显示
        /// </summary>
        public bool CanShow(string billColumnName)
        {
            // True when the column has no row with Display other than 1. A column with no row at
            // all, or with Display 1, shows; Display 2 hides it.
            return !VisableList.Contains(billColumnName);
        }

        /// <summary>
        /// True for columns whose Display is 1 or 2. False for any other column, including when the
        /// list is empty.
        /// </summary>
        public bool CanReadonly(string billColumnName)
        {
            return ReadonlyList.Contains(billColumnName);
        }

        private bool FieldEach(OperatorBillType type, string billColumnName)
        {
            // When no row matches, the result is true for ColumnShow and false for ReadOnly. Each
            // matching row overwrites the flag, so the last one wins: display "2" gives false for
            // ColumnShow and true for ReadOnly.
            bool flag = type == OperatorBillType.ColumnShow;
            for (int i = 0; i < fobiddenList.Count; i++)
            {
                IHashObject node = fobiddenList[i];
                if (type == OperatorBillType.ColumnShow && node["coldatafield"].ToString() == billColumnName)
                {
                    flag = node["display"].ToString() == "1";
                }
                if (type == OperatorBillType.ReadOnly && node["coldatafield"].ToString() == billColumnName)
                {
                    flag = node["display"].ToString() != "0";
                }
            }
            return flag;
        }

        public void OperatorBillAll(string etypeID, string billType)
        {
            // Replaces any earlier rows rather than adding to them.
            fobiddenList = new List<IHashObject>();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@etypeID", etypeID);
                dbHelper.AddParameter("@billType", billType);
                IHashObjectList list = dbHelper.Select("select coldatafield,display from LoginUserCol where etypeid = @etypeID and billtype = @billType");
                for (int i = 0; i < list.Count; i++)
                    fobiddenList.Add(list[i]);
            }
        }

        public OperatorBillAuthority(string etypeID, string billType)
        {
            IHashObjectList vList = new HashObjectList();
            IHashObjectList rList = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Both queries share one DbHelper. If the first throws, neither list is
                    // loaded; if the second throws, the hidden-column rows are still kept.
                    vList = OperatorBillVisable(etypeID, billType, dbHelper);
                    rList = OperatorBillReadonly(etypeID, billType, dbHelper);
                }
                catch
                {
                }
                finally
                {
                    // Runs even after a swallowed failure, so both lists exist afterwards. With
                    // empty lists, CanShow answers true and CanReadonly false.
                    ReadonlyList = new List<string>();
                    for (int i = 0; i < rList.Count; i++) ReadonlyList.Add(rList[i]["coldatafield"].ToString());

                    VisableList = new List<string>();
                    for (int i = 0; i < vList.Count; i++) VisableList.Add(vList[i]["coldatafield"].ToString());
                }
            }
        }

        /// <summary>
        /// 单据各列的权限
        /// </summary>
        public OperatorBillAuthority(string etypeID, string billType, OperatorBillType type)
        {
            VisableList = new List<string>();
            ReadonlyList = new List<string>();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList list;
                if (type == OperatorBillType.ColumnShow) list = OperatorBillVisable(etypeID, billType, dbHelper);
                else list = OperatorBillReadonly(etypeID, billType, dbHelper);
                // The other list stays empty, so the unrequested check gives its default answer.
                IList<string> target = type == OperatorBillType.ColumnShow ? VisableList : ReadonlyList;
                for (int i = 0; i < list.Count; i++) target.Add(list[i]["coldatafield"].ToString());
            }

        }

        /// <summary>
        /// 隐藏
        /// </summary>
        public IHashObjectList OperatorBillVisable(string etypeID, String billType,DbHelper objDbHelper)
        {
            objDbHelper.AddParameter("@etypeID", etypeID);
            objDbHelper.AddParameter("@billType", billType);

            // String.Format has no placeholders here and returns the text unchanged; the values
            // travel as parameters.
            string sql = String.Format(@"select coldatafield from LoginUserCol where Display<>1 AND etypeid = @etypeID and billtype = @billType");

            return objDbHelper.Select(sql);
        }
        /// <summary>
        /// 只读
        /// </summary>
        public IHashObjectList OperatorBillReadonly(string etypeID, String billType, DbHelper objDbHelper)
        {
            objDbHelper.AddParameter("@etypeID", etypeID);
            objDbHelper.AddParameter("@billType", billType);

            //Display=2,只读，左面不必显示
            string sql = String.Format(@"select coldatafield from LoginUserCol where (Display=1 OR  Display=2)  AND etypeid = @etypeID and billtype = @billType");//逻辑or操作符识别
            return objDbHelper.Select(sql);
        }

        public enum OperatorBillType
        {
            /// <summary>
            /// 只读列
            /// </summary>
            ReadOnly = 0x00000000,
            /// <summary>
            /// 显示列
            /// </summary>
            ColumnShow = 0x00000001
        }
    }
}
