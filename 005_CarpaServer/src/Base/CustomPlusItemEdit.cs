/*
 * Supplies grid and tree data for custom product items whose values span several columns.
 * CustomBaseItemData is a paged source: DoQuery builds a table with an id column plus one column
 * per referenced data type and fills its rows by splitting each stored value string, while
 * ExpandColumn declares the same column names to the grid. CustomPlusItemEditHelper wraps a
 * DbHelper owned by the caller and holds the queries, deletes and usage checks behind the service
 * methods, mostly returning small integer status codes. Column lists are stored as 'я'-separated
 * id strings and turned into comma lists for IN clauses.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// Plain holder of three strings, with no logic of its own.
    /// </summary>
    public class CustomBase
    {
        string id;
        string name;
        string data;

        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
    }
    /// <summary>
    /// 编辑界面的商品基本项
    /// </summary>
    [Serializable()]
    public class CustomBaseItemData : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// queryParams comes from the page parameters, and DoQuery and ExpandColumn read only its
        /// ids entry; the connection string is the logged-in user's.
        /// </summary>
        public CustomBaseItemData(IHashObject param)

            : base(UserInfo.ConnectionString)
        {
            queryParams = param;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // An empty parameter set or an empty ids gives a table with no columns, so the grid
            // shows nothing.
            if (queryParams.Count == 0)
                return new DataTable();

            if (queryParams["ids"].ToString().Length == 0)
                return new DataTable();

            // Each CustomReferenceValue row of the item holds one or more records of values for
            // the item's referenced columns.
            string sql = "select id, ReferenId,Fullname,id from CustomReferenceValue where itemsid=@ids";
            dbHelper.AddParameter("@ids", queryParams["ids"].ToString());
            DataTable dt = dbHelper.ExecuteSQL(sql);

            DataTable dtreturn = new DataTable();
            if (dt.Rows.Count > 0)
            {
                // The first value row's ReferenId sets the column set for all rows. Its
                // 'я'-separated type ids, such as "3я5", become "3,5" for the IN list, and each
                // referenced type's name becomes a column after "id".
                sql = "select a._id as [id] ,a.name as colname  from xw_SelfDataType a where a._Id in (" + dt.Rows[0]["ReferenId"].ToString().Replace('я', ',') + ")";

                DataTable dtref = dbHelper.ExecuteSQL(sql);

                dtreturn.Columns.Add("id");

                foreach (DataRow dr in dtref.Rows)
                {
                    dtreturn.Columns.Add(dr["colname"].ToString());

                }


                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string refids = dt.Rows[i]["ReferenId"].ToString().Replace('я', ',');

                    // Fullname packs several records separated by ',' and each record's cells
                    // separated by 'я'. For example, "Redя42,Blueя40" gives two rows, ("Red","42")
                    // and ("Blue","40"), each with the value row's id in column 0. Empty pieces
                    // are dropped, so ",," adds no rows.
                    string[] str = dt.Rows[i]["Fullname"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string st in str)
                    {
                        string stm = st;

                        string[] strb = stm.Split(new char[] { 'я' }, StringSplitOptions.RemoveEmptyEntries);

                        // Cells fill columns 1, 2, ... in order, so a record may hold at most as
                        // many cells as there are type columns; one more makes the row indexer
                        // throw.
                        int nj = 1;
                        DataRow drnew = dtreturn.NewRow();
                        foreach (string j in strb)
                        {

                            // Column 0 gets the value row's id, written once per cell. A record
                            // that splits into no cells, such as "яя", adds a row whose column 0
                            // stays empty.
                            drnew[0] = dt.Rows[i]["id"].ToString();
                            drnew[nj] = j;
                            nj++;
                        }
                        dtreturn.Rows.Add(drnew);


                    }

                }


                return dtreturn;
            }
            else
            {


                // With no values yet, the column set comes from the item's own referenceidlist.
                // The table is returned with columns but no rows, so the grid can still show
                // headers.
                sql = "select referenceidlist from customPtypeItems where id=@ids";
                dbHelper.AddParameter("@ids", queryParams["ids"].ToString());

                DataTable dtt = dbHelper.ExecuteSQL(sql);

                // An item id with no row leaves dtreturn with no columns at all.
                if (dtt.Rows.Count > 0)
                {
                    sql = "select a._id as [id] ,a.name as colname  from xw_SelfDataType a where a._Id in (" + dtt.Rows[0]["referenceidlist"].ToString().Replace('я', ',') + ")";

                    DataTable dtref = dbHelper.ExecuteSQL(sql);

                    dtreturn.Columns.Add("id");

                    foreach (DataRow dr in dtref.Rows)
                    {
                        dtreturn.Columns.Add(dr["colname"].ToString());

                    }
                }
                return dtreturn;
            }
        }
        public void ExpandColumn(ColumnExpandInfo info)
        {


            if (queryParams.Count == 0)
                return;

            if (queryParams["ids"].ToString().Length == 0)
                return;

            // Captions and data fields both use the referenced type names, the same names DoQuery
            // gives its columns, so the two must stay in step.
            info.Name = "text";
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                // Uses a DbHelper of its own, separate from the one DoQuery receives.
                DataTable dt = objHelper.GetGridDataByTreeNode(queryParams["ids"].ToString());

                foreach (DataRow dr in dt.Rows)
                {
                    info.Captions.Add(dr["colname"].ToString());
                    info.DataFields.Add(dr["colname"].ToString());

                }
            }

        }
    }
    public class CustomPlusItemEditHelper
    {
        /// <summary>
        /// Not owned here: the caller creates and disposes the DbHelper, as the service's using
        /// blocks do.
        /// </summary>
        private DbHelper objDbHelper;
        public CustomPlusItemEditHelper(DbHelper obj)
        {
            this.objDbHelper = obj;
        }

        public IHashObjectList GetTreeViewData()
        {
            // Only items with isUse=1 appear in the tree.
            string strSql = "select [id],[usercode],[fullname],[referenceidList] from customPtypeItems where isUse=1";
            IHashObjectList list = objDbHelper.Select(strSql);

            return list;
        }

        public DataTable GetGridDataByTreeNode(string parms)
        {
            // An item with no matching row has no columns.
            string strSql = "select * from customPtypeItems where id=@id";
            objDbHelper.AddParameter("@id", parms);

            DataTable dt = objDbHelper.ExecuteSQL(strSql);
            if (dt.Rows.Count == 0)
                return new DataTable();


            // The 'я'-separated referenceidlist becomes a comma list for the IN clause. The result
            // has id and colname columns, and ExpandColumn reads colname.
            strSql = "select a._id as [id] ,a.name as colname  from xw_SelfDataType a where a._Id in (" + dt.Rows[0]["referenceidlist"].ToString().Replace('я', ',') + ")";

            DataTable dtref = objDbHelper.ExecuteSQL(strSql);

            return dtref;



        }

        //自定义审核属性值  删除
        public int DeleteCustomPlusItem(string pid)
        {

            try
            {
                string strSql = "select count(*) from CustomReferenceValue where itemsid=@pid";
                objDbHelper.AddParameter("@pid", pid);
                object obj = objDbHelper.ExecuteScalerSQL(strSql);

                // Any existing value row blocks the delete with 2 before anything is removed.
                if (int.Parse(obj.ToString()) > 0)
                {

                    return 2;
                }

                // Deletes the item, then its values, then its references, adding @pid again before
                // each statement. Any exception in the check or in these deletes is turned into 0.
                strSql = "delete from customPtypeItems where id=@pid";
                objDbHelper.AddParameter("@pid", pid);
                objDbHelper.ExecuteNonQuerySQL(strSql);

                strSql = "delete from CustomReferenceValue where itemsid=@pid";
                objDbHelper.AddParameter("@pid", pid);
                objDbHelper.ExecuteNonQuerySQL(strSql);

                strSql = "delete from CustomReference where itemsid=@pid";
                objDbHelper.AddParameter("@pid", pid);
                objDbHelper.ExecuteNonQuerySQL(strSql);

                return 1;
            }
            catch
            {
                return 0;
            }
        }

        //自定义审核属性值  检测当前属性是否已启动
        public int CheckDeleteCustomPlusItem(string pid)
        {

            try
            {
                string strSql = "select count(*) from CustomReferenceValue where itemsid=@pid";
                objDbHelper.AddParameter("@pid", pid);
                object obj = objDbHelper.ExecuteScalerSQL(strSql);

                // Products are counted only where customitemfrom=1; the base-item check uses 0 on
                // the same columns.
                strSql = "select count(*) from ptype where customitemfrom=1 and customitemid=@pid";
                objDbHelper.AddParameter("@pid", pid);
                object obj1 = objDbHelper.ExecuteScalerSQL(strSql);


                if (int.Parse(obj.ToString()) > 0 || int.Parse(obj1.ToString()) > 0)
                {

                    return 1;
                }

                return 0;
            }
            catch
            {
                return 2;
            }
        }


        //基本基本项是否是被模板使用
        public int CheckDeleteBaseCustomItem(string id)
        {

            string strSql = "select count(*) from ptype where customitemfrom=0 and customitemid=@id";
            objDbHelper.AddParameter("@id", id);
            object obj = objDbHelper.ExecuteScalerSQL(strSql);

            strSql = "select count(*) from CustomReference where selfDataId=@id";
            objDbHelper.AddParameter("@id", id);
            object obj1 = objDbHelper.ExecuteScalerSQL(strSql);

            // The custom column definition tables name a data type as '__SelfDataType' followed by
            // the id, so id "7" gives '__SelfDataType7'. A row in any of the three tables makes
            // the item count as used.
            strSql = @"  select TOP 1 1 from CustomBillDetailColumnsDefines
                                    where CustomerType = '__SelfDataType' + @id
                                    union
                                    select TOP 1 1 from CustomBillColumnsDefines
                                    where CustomerType = '__SelfDataType' + @id
                                    union
                                    select TOP 1 1 from CustomBaseInforColumnsDefines
                                    where CustomerType = '__SelfDataType' + @id";
            objDbHelper.AddParameter("@id", id);
            object obj2 = objDbHelper.SelectFirstRow(strSql);

            // Unlike the other checks, nothing here is caught, so a failing query throws to the
            // caller instead of returning a code.
            if (int.Parse(obj1.ToString()) > 0 || int.Parse(obj.ToString()) > 0 || obj2 != null)
            {

                return 1;
            }
            else
            {
                return 0;
            }

        }


        public int DeleteItemValue(string id)
        {

            try
            {

                string strSql = "delete from CustomReferenceValue where id=@id";
                objDbHelper.AddParameter("@id", id);
                objDbHelper.ExecuteNonQuerySQL(strSql);


                return 1;
            }
            catch
            {
                return 0;
            }
        }
        //商品基本项值是否已经使用
        public int CheckCustomPlusItemValue(string itemid, int flag)
        {

            // re only seeds the output parameter's initial value; the answer is read back from the
            // procedure's result.
            int re = 0;
            objDbHelper.AddParameter("@intItemId", itemid);
            objDbHelper.AddParameter("@intIsCombined", flag);
            objDbHelper.AddOutputParameter("@intIfUsed", re);

            IHashObject result = objDbHelper.ExecuteOutputParameterProcedure("Gp_IsUsedItem");
            // The second procedure gets its own parameters: the same item id, no combined flag.
            // Its return value is used, not the output parameter.
            objDbHelper.AddParameter("@intItemId", itemid);
            objDbHelper.AddOutputParameter("@intIfUsed", re);
            int result1 = objDbHelper.ExecuteReturnValueProcedure("Gp_IsUsedItemInBaseInfo");

            if (Convert.ToInt32(result["@intIfUsed"]) == 1 || result1 == 1)
                return 1;
            else

                return 0;
        }
        public int CheckBaseCustomIsInItem(string name)
        {
            string sql = "select count(*) from customPtypeItems where fullname=@name";
            objDbHelper.AddParameter("@name", name);
            return objDbHelper.ExecuteIntSQL(sql);
        }
        public int CheckBaseCustomIsUserCode(string usercode)
        {
            string sql = "select count(*) from xw_SelfData where usercode=@usercode";
            objDbHelper.AddParameter("@usercode", usercode);
            return objDbHelper.ExecuteIntSQL(sql);
        }
        public int CheckBaseCustomIsHaveMoreFullName(string fullname, string datatypeid)
        {
            string sql = "select count(*) from xw_SelfData where fullname=@fullname and  datatypeid=@datatypeid";
            objDbHelper.AddParameter("@fullname", fullname);
            objDbHelper.AddParameter("@datatypeid", datatypeid);
            return objDbHelper.ExecuteIntSQL(sql);
        }
    }
}
