/*
 * Edit page for a work group record in QP_WorkGroup and its member list in QP_WorkGroup_Person.
 * Initialize loads the record named by the "id" page parameter. DoSave writes the header through
 * QP_ETypeItemsIndex_Save and then rebuilds the members through QP_ETypeItemsDetail_Save, all in
 * one transaction. CreateBillHelper supplies ETypeItems as the grid-model helper.
 */
using System;
using System.Linq;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web;

namespace CarpaServer.QP.Base
{
    public class ETypeItems_EditService : GridModelService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["info"] = CreateDataSource(PageParams.GetValue<string>("id"));
        }

        #region 加载单条数据
        private IHashObject CreateDataSource(string id)
        {
            // An empty or non-numeric id yields null, as for a new record. Parsing to long also
            // means only a number is formatted into the SQL below.
            if (id == "")
            {
                return null;
            }
            long numId;
            if (!long.TryParse(id, out numId))
            {
                return null;
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                HashObject info = new HashObject();
                IHashObjectList result = dbHelper.Select(string.Format("SELECT * FROM QP_WorkGroup WHERE ID={0}", numId));
                if (result.Count <= 0) return null;
                info["usercode"] = result[0].GetValue<string>("usercode");
                info["fullname"] = result[0].GetValue<string>("fullname");
                info["pycode"] = result[0].GetValue<string>("pycode");
                // The LEFT JOIN keeps member rows whose ETypeID has no employee row; their
                // employee columns come back null.
                IHashObjectList detail = dbHelper.Select(string.Format("SELECT a.WorkGroupID,e.typeId,e.FullName,e.UserCode,w.pycode FROM QP_WorkGroup_Person a LEFT JOIN dbo.employee e ON a.ETypeID=e.typeId  INNER JOIN QP_WorkGroup w ON w.ID = a.WorkGroupID WHERE WorkGroupID={0}", numId));
                info["detail"] = detail;
                return info;
            }
        }


        #endregion

        protected override IGridModelHelper CreateBillHelper(DbHelper dbHelper)
        {
            ETypeItems helper = new ETypeItems(dbHelper);
            return helper;
        }

        #region 保存

        [NeedSyncProxy, WebMethod]
        public string DoSave(IHashObject Data, int ID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                dbHelper.AddParameter("@intid", ID);
                dbHelper.AddParameter("@strFullname", Data.GetValue<string>("fullname"));
                dbHelper.AddParameter("@strUserCode", Data.GetValue<string>("usercode"));
                dbHelper.AddParameter("@pycode", Data.GetValue<string>("pycode"));

                // The procedure returns the id to use for the member rows; -1 means the name or
                // code is duplicated, so the transaction is rolled back and the message goes back
                // to the client.
                int retId = Convert.ToInt32(dbHelper.ExecuteScalerProcedure("QP_ETypeItemsIndex_Save"));
                if (retId == -1)
                {
                    dbHelper.RollbackTransaction();
                    return "名称或编号重复！";
                }
                else
                {
                    // ID -1 marks a new record with no members yet; for an existing ID, all old
                    // members are deleted so the submitted list replaces them.
                    if (ID!=-1)
                    {
                        dbHelper.ExecuteNonQuerySQL(" DELETE QP_WorkGroup_Person WHERE WorkGroupID=" + ID.ToString());
                    }
                }

                // Data["detail"] must be an object array of hashes, each with a "typeid".
                // Parameters are re-added on every pass, and the new members are linked to retId.
                object[] details = (object[])Data["detail"];
                for (int i = 0; i < details.Length; i++)
                {
                    dbHelper.AddParameter("@intid", retId);
                    dbHelper.AddParameter("@strEtypeID", ((IHashObject)details[i])["typeid"]);
                    dbHelper.ExecuteNonQueryProcedure("QP_ETypeItemsDetail_Save");
                }
                dbHelper.CommitTransaction();
            }
            // An empty string tells the client the save succeeded.
            return "";
        }
        #endregion

    }
}
