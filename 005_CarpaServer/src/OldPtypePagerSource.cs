/*
 * Pager source in the global namespace that runs the procedure named in strProcName1 with the bill
 * id, operator id, bill type and sh1. An empty billnumberid1 yields an empty table without a
 * database call. FormatData adds a short serial1 column, and for bill type 305 under grid types 1
 * or 3 it copies the discount price fields over the sale price fields.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer;


[Serializable]
public class OldPtypePagerSource : XWDbPagerDataSource<OldPtypeParams> 
{
    public OldPtypePagerSource(string strProcName1,string billnumberid1,
        string chvOperatorID1,string billType1,string sh1)
        : base(AppUtils.ConnectionString)
    {
        queryParams.strProcName1 = strProcName1;
        queryParams.billnumberid1 = billnumberid1;
        queryParams.chvOperatorID1 = chvOperatorID1;
        queryParams.billType1 = billType1;
        queryParams.sh1 = sh1;
    }


    
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        if (string.IsNullOrEmpty(queryParams.billnumberid1))
            return new DataTable();
        else
        {
            DataTable to;
            // Gp_QueryOldPtype gets an empty fifth argument; any other procedure gets sh1.
            if (queryParams.strProcName1 == "Gp_QueryOldPtype")
                to = dbHelper.ExecuteProcedure(queryParams.strProcName1, queryParams.billnumberid1, queryParams.chvOperatorID1, queryParams.billType1, "");
            else
                to = dbHelper.ExecuteProcedure(queryParams.strProcName1, queryParams.billnumberid1, queryParams.chvOperatorID1, queryParams.billType1, queryParams.sh1);
            
            return FormatData(to);

        }

    }

    private DataTable FormatData(DataTable table)
    {
        int gridtype = UserConfig.Gridtype;
        table.Columns.Add("serial1", typeof(string));

        foreach (DataRow row in table.Rows)
        {
            // Rows with an empty serial leave serial1 as DBNull.
            if (row["serial"].ToString() != "")
            {
                // serial1 takes the second 'я'-separated part and appends ".." when there are more
                // than three parts. For example, "aяbяc" gives "b", "aяbяcяd" gives "b..", and
                // text with no separator leaves serial1 empty.
                string[] arr = row["serial"].ToString().Split('я');
                if(arr.Length>1)
                row["serial1"] = arr[1];
                if (arr.Length>3)
                    row["serial1"] = row["serial1"].ToString()+"..";

            }
            //销售标准表格进销存核算替换
            if (queryParams.billType1 == "305" && (gridtype == 1 || gridtype == 3))
            {
                // Needs discountprice, discounttotal and ndiscountprice columns in the procedure
                // result.
                row["saleprice"] = row["discountprice"];
                row["total"] = row["discounttotal"];
                row["nsaleprice"] = row["ndiscountprice"];
            }
        }

        return table;
        
    }
}
