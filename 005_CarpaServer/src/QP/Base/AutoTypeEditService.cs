/*
 * Prepares the edit form for a row of the autotype table and offers web methods to check name
 * uniqueness and to add or save rows. Initialize picks its source from the page parameters. With
 * typeid1 "1", it copies the parent row named by parid as a template for a new child and blanks
 * its id. Otherwise a non-empty typeid loads that row for editing, and if neither applies an empty
 * HashObject is used. The object, stamped with the current user id, is placed in Context["obj"],
 * and Add and Save hand it to AutoTypePageHelper unchanged.
 */
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class AutoTypeEditService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            IHashObject obj = new HashObject();

            string parid = PageParams.GetValue<string>("parid","");
            string typeid = PageParams.GetValue<string>("typeid","");
            string typeid1 = PageParams.GetValue<string>("typeid1", "");



            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (typeid1 == "1")//增加下级
                {
                    dbHelper.AddParameter("@id", parid);
                    obj = dbHelper.SelectFirstRow("select * from autotype where id=@id");

                    // Blanking the id makes the copied parent row a new record, so ExistsFullName
                    // compares its name against every row, the parent included.
                    obj["id"] = "";
                }
                else if (typeid != "")
                {
                    dbHelper.AddParameter("@id", typeid);
                    obj = dbHelper.SelectFirstRow("select * from autotype where id=@id");
                }
              
            }
           
            
            // Set after loading, so the operator is the current user even when the loaded row held
            // another value.
            obj["operaterid"] = UserInfo.UserID;
            Context["obj"] = obj;

       
            
        }
        #region WebMethods

        [NeedSyncProxy]
        [WebMethod]
        /// <summary>
        /// 检测当前名称是否存在
        /// </summary>
        /// <returns></returns>
        public string ExistsFullName(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "";

                // A missing fullname becomes "", so the parameter is never null.
                dbHelper.AddParameter("@fullname", obj.GetValue<string>("fullname") ?? "");
                // An empty id means a new row, and then any row with the same name counts as a
                // clash. For an existing row, that row itself is excluded, so resaving it under
                // its own name is not a clash.
                if (string.IsNullOrEmpty(obj.GetValue<string>("id", "")))
                {
                    sql = "select * from autotype where fullname=@fullname";
                }
                else
                {
                    dbHelper.AddParameter("@id", obj.GetValue<string>("id",""));
                    sql = "select * from autotype where fullname=@fullname and id<>@id";
                }


                IHashObject row = dbHelper.SelectFirstRow(sql);

                // Returns the clashing name, or "" when there is none. For example, editing id 5
                // named "A" when no other row is named "A" gives "".
                return (row!= null) && (row["fullname"]!=null) ? row["fullname"].ToString() : "";
            }
        }
      

        /// <summary>
        /// 新增额
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        [WebMethod]
        public bool Add(HashObject obj)
        {
            return AutoTypePageHelper.Add(obj);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        [WebMethod]
        public bool Save(HashObject obj)
        {
            return AutoTypePageHelper.Save(obj);
        }

        #endregion
    }

}
