/*
 * Supplies a paged, delay-queried grid of a product's barcodes and hands the fetch to
 * USetPtypeMutliBarCodeDataSourceHelper on the pager's DbHelper. The page parameters captured at
 * construction filter every query. ExpandColumn then captions the result's barcode columns with
 * display names from ptypebartype, leaving out bar type 1.
 */
using System;
using Carpa;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Base
{
    [Serializable]
    [DelayQuery]
    public class USetPtypeMutliBarCodeDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public USetPtypeMutliBarCodeDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            USetPtypeMutliBarCodeDataSourceHelper helper = new USetPtypeMutliBarCodeDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        protected override void DoAfterJoin(Galbenia.Web.Script.DbHelper dbHelper, System.Data.DataTable table)
        {
            base.DoAfterJoin(dbHelper, table);
        }

        #region IPagerDataColumnExpand 成员

        public void ExpandColumn(ColumnExpandInfo info)
        {
            IHashObject item = new HashObject();
            IHashObjectList bartypelist;
            string sql;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                sql = "select bartypeid,barName,DisPlayBarName from ptypebartype where bartypeid <>1";
                bartypelist = dbHelper.Select(sql);
            }
            DataTable dataSource = this.QueryData;
            info.Name = "Customer";
            int i = 0;//代表的是条码第几个，从0开始
            // Each pass reads column j, then the extra +3 and the loop's +2 move five columns on,
            // so columns 9, 14, 19 and so on are used. With 20 columns, three captions are added,
            // from bartypelist[0], [1] and [2].
            for (int j = 9; j < this.TableColumnCount; j = j + 2)
            {
                string sColumnName = dataSource.Columns[j].ColumnName;//列名有商品条码barcode，订制条码CustomBarCode，商品的名字displaybarname,还有序列column_width
                j = j + 3;
                // A column that already has a caption is skipped without using a bar type, so i
                // counts only the columns actually added.
                if (info.Captions.Contains(sColumnName))
                {
                    continue;
                }
                item = bartypelist[i];
                info.Captions.Add(item["displaybarname"].ToString());
                i++;
                info.DataFields.Add(sColumnName);
            }
        }

        #endregion


    }
}
