/*
 * Web service for editing custom product items. Initialize puts the item tree and a paged grid
 * source built from the page parameters into Context. Most web methods open a fresh DbHelper, wrap
 * it in CustomPlusItemEditHelper and return its result, so the helper's status codes reach the
 * caller unchanged. EditEqualsDbValue and the IHashObject overload of
 * CheckBaseCustomIsHaveMoreFullName query xw_SelfData directly instead.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Base
{
    [NeedLogin]
    public class CustomPlusItemEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();


            //树
            IHashObject treedata = new HashObject();
            // The tree list is wrapped under the key "data" rather than stored in Context as it
            // is.
            treedata["data"] = this.GetTree();
            Context["treedata"] = treedata;

            //Grid   显示控件服务器端内容(多加参数)
            Context["grid1"] = new CustomBaseItemData(PageParams);

        }
        [WebMethod]
        public object GetTree()
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                return objHelper.GetTreeViewData();
            }
        }
        /// <summary>
        /// Reports whether a submitted row still has the usercode stored for its datatypeid and
        /// typeid. It throws when no stored row exists, so callers get an exception rather than
        /// false.
        /// </summary>
        internal bool EditEqualsDbValue(IHashObject rowData)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT top 1 usercode FROM xw_SelfData where DataTypeId=@datatypeid AND TypeId=@typeid";
                dbh.AddParameter("@datatypeid", rowData.GetValue<string>("datatypeid"));
                dbh.AddParameter("@typeid", rowData.GetValue<string>("typeid"));
                IHashObject obj = dbh.SelectFirstRow(sql);
                if (obj == null)
                    throw new Exception("商品基本项数据不存在!");
                return obj.GetValue<string>("usercode") == rowData.GetValue<string>("usercode");
            }

        }

        [WebMethod]
        public int DeleteCustomPlusItem(string pid)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                // Returns the helper's code: 1 when deleted, 2 when refused because the item has
                // values, 0 on any exception.
                return objHelper.DeleteCustomPlusItem(pid);
            }
        }

        [WebMethod]
        public int DeleteItemValue(string id)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                // 1 after the delete statement runs and 0 if it threw; deleting an id that does
                // not exist still gives 1.
                return objHelper.DeleteItemValue(id);
            }
        }

        [WebMethod]
        public IHashObjectList GetGridDataByTreeNode(string parms)
        {
            return null;

        }
        //自定义审核属性值  检测当前属性是否已启动
        [WebMethod]
        public int CheckDeleteCustomPlusItem(string id)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                // 1 when the item has values or is used by a product with customitemfrom=1, 0 when
                // it is unused, 2 if a query failed.
                return objHelper.CheckDeleteCustomPlusItem(id);
            }
        }

        //基本基本项是否是被模板使用        
        [WebMethod]
        public int CheckDeleteBaseCustomItem(string id)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                // 1 when the base item is referenced anywhere the helper checks, otherwise 0;
                // errors are not caught and reach the caller.
                return objHelper.CheckDeleteBaseCustomItem(id);
            }
        }

        //商品基本项值是否已经使用

        [WebMethod]
        public int CheckCustomPlusItemValue(string itemid, int flag)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                // flag goes to the first usage procedure as its combined indicator; the result is
                // 1 if either usage check reports 1.
                return objHelper.CheckCustomPlusItemValue(itemid, flag);

            }
        }
        //商品基本项的名称是否存在
        [WebMethod]
        public int CheckBaseCustomIsInItem(string name)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                // Returns a count of items with this full name, so any value above 0 means the
                // name is already taken.
                return objHelper.CheckBaseCustomIsInItem(name);

            }
        }
        // 商品基本项编码是否存在
        [WebMethod]
        public int CheckBaseCustomIsUserCode(string usercode)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                // Counts matching user codes across all xw_SelfData rows, with no datatype filter.
                return objHelper.CheckBaseCustomIsUserCode(usercode);

            }
        }


        // 商品基本项的全名是否已全存在
        [WebMethod]
        public int CheckBaseCustomIsHaveMoreFullName(string fullname, string datatypeid)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                CustomPlusItemEditHelper objHelper = new CustomPlusItemEditHelper(dbh);
                // This overload counts every row with the name and datatype, including the record
                // being edited.
                return objHelper.CheckBaseCustomIsHaveMoreFullName(fullname, datatypeid);

            }
        }
        [WebMethod]
        public int CheckBaseCustomIsHaveMoreFullName(IHashObject data)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                // Rows with the caller's own typeid are excluded, so an edit that keeps its name
                // counts 0. A missing fullname or datatypeid is sent as an empty string.
                string sql = "select count(*) from xw_SelfData where typeid<>@typeid AND  fullname=@fullname and  datatypeid=@datatypeid";
                dbh.AddParameter("@typeid", data.GetValue<string>("typeid"));
                dbh.AddParameter("@fullname", data.GetValue<string>("fullname", ""));
                dbh.AddParameter("@datatypeid", data.GetValue<string>("datatypeid", ""));
                return dbh.ExecuteIntSQL(sql);

            }
        }
    }
}
