/*
 * Backs the page that releases products to OM. Initialize exposes two pager sources and the OM
 * product-class tree. GetReleaseOMPtype and CancelReleaseOMPtype join the selected rows' ids into
 * one comma list and pass it to the web_ControlOmProduct procedure with an "ok" or "cancel"
 * action. Each web method opens its own DbHelper and disposes it when the call returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class ReleaseOmProducteListService : PageService
    {
        public override void Initialize()
        {
            //初始化数据 ptype表
            Context["A8list"] = new A8ProductePagerSource(PageParams);

            //ptypeclass表
            Context["OMPtypelist"] = new OMPtypePagerSource(PageParams);

            //OM_PtypeClass表
            Context["OMlist"] = GetTree();

            // Here the base setup runs after the context entries are filled, so GetTree and both
            // pager sources read PageParams before base.Initialize.
            base.Initialize();
        }

        /// <summary>
        /// OM商品类别信息
        /// </summary>
        /// <returns></returns>

        [WebMethod]
        public object GetTree()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                Om_PtypeClassHelper viewHelper = new Om_PtypeClassHelper(dbHelper);
                // The tree is built from a copy of every OM_PtypeClass row. The column names
                // fullname, typeid and parid and the page's parid parameter are passed to
                // DbTreeDataSource.
                return new DbTreeDataSource(viewHelper.GetTreeViewData(), "fullname", "typeid", "parid", PageParams.GetValue<string>("parid"));
            }
        }

        //批量修改OM客户的状态
        [WebMethod]
        public int GetReleaseOMPtype(IList list, string ptyeclssid, bool specal, decimal specalprice)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string str = string.Empty;
                // Appends each id plus a comma, then trims trailing commas: items with typeid 001
                // and 002 give "001,002", and an empty list passes an empty string. Every item
                // must be an IHashObject, or the loop's cast throws.
                foreach (IHashObject hashObject in list)
                {
                    str = str + hashObject.GetValue<string>("typeid") + ",";
                }
                return dbHelper.ExecuteReturnValueProcedure("web_ControlOmProduct", str.TrimEnd(new char[] { ',' }), "ok", ptyeclssid, specal, specalprice);
            }
        }
        [WebMethod]
        public int CancelReleaseOMPtype(IList list)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string str = string.Empty;
                foreach (IHashObject hashObject in list)
                {
                    // Reads ptypeid, whereas the release call reads typeid, so each list must
                    // carry the key its own method expects.
                    str = str + hashObject.GetValue<string>("ptypeid") + ",";
                }

                // Sends "cancel" with an empty class id and no special flag or price.
                return dbHelper.ExecuteReturnValueProcedure("web_ControlOmProduct", str.TrimEnd(new char[] { ',' }), "cancel","");
            }
        }

        /// <summary>
        /// OM商品类别的下钻数据库
        /// </summary>
        [Serializable]
        public class A8ProductePagerSource : XWDbPagerDataSource
        {
            public A8ProductePagerSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }

            /// <summary>计算</summary>
            /// <param name="dbHelper"></param>
            /// <returns></returns>
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // Lists undeleted ptype rows under one parent; the @parid value is taken from the
                // queryParams handed to ExecuteSQL.
                string SQL = "SELECT typeId,ParId,leveal,soncount,sonnum,UserCode,FullName FROM  ptype WHERE ParId=@parid AND deleted=0";
                return dbHelper.ExecuteSQL(SQL, queryParams);
            }
        }

        /// <summary>
        /// OM商品的数据库
        /// </summary>
        [Serializable]
        public class OMPtypePagerSource : XWDbPagerDataSource
        {
            public OMPtypePagerSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }

            /// <summary>计算</summary>
            /// <param name="dbHelper"></param>
            /// <returns></returns>
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                string parid = queryParams.GetValue<string>("ptypeclassid");
                // Prefix match on the class id: "0001" finds products whose PtypeClass_ID is
                // "0001" or "00010002". A missing ptypeclassid becomes an empty string, which
                // matches every row.
                string SQL = "SELECT * FROM OM_Ptype WHERE PtypeClass_ID LIKE @parid + '%'";
                dbHelper.AddParameter("@parid", parid ?? string.Empty);
                return dbHelper.ExecuteSQL(SQL);
            }
        }

        public class Om_PtypeClassHelper
        {
            /// <summary>
            /// The DbHelper belongs to the caller, which opens and disposes it; this helper only
            /// runs queries on it.
            /// </summary>
            private DbHelper objDbHelper;

            public Om_PtypeClassHelper(DbHelper obj)
            {
                this.objDbHelper = obj;
            }

            public DataTable GetTreeViewData()
            {
                string strSql = "SELECT typeId,ParId,leveal,soncount,sonnum,UserCode,FullName FROM  OM_PtypeClass";
                DataTable dt = objDbHelper.ExecuteSQL(strSql);
                //给dttable复制一个表结构
                DataTable dttable = dt.Clone();

                //给数据ItemArray赋值
                object[] oo = null;
                //复制数据dt --》dttable
                foreach (DataRow dr in dt.Rows)
                {
                    oo = dr.ItemArray;
                    dttable.Rows.Add(oo);
                }
                return dttable;
            }
        }
    }

}
