/*
 * Web methods the bill pages call for lookups while a bill is being edited. Each method either
 * hands off to BillUtils or another service, or opens its own DbHelper and runs one parameterized
 * SQL statement. The DbHelper is disposed as soon as the method returns. No state is shared
 * between calls, so they can run in any order.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Common;
using System.Data;
using CarpaServer.Service;
using Galbenia.XiWa.Script.Internal;
using Galbenia.Web.Script.UI;
using CarpaServer.Common;
namespace CarpaServer.Vch
{
    /// <summary>
    /// 公用函数
    /// </summary>
    public class BillPublicService : WebService
    {
        /// <summary>
        /// 获取单据打印信息
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetBtypePrintInfo(string dealbtypeid, string stypeId, int cid, string billnumberid = "-1", string btypeId = "")
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // When the client omits them, billnumberid defaults to "-1" and btypeId to "".
                return BillUtils.GetBtypePrintInfo(dbHelper, dealbtypeid, stypeId, cid, billnumberid, btypeId);
            }
        }
        /// <summary>
        /// 根据单据编号获取单据下方桌面信息
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetBillIndexInfo(string billnumberid)
        {
            // No DbHelper is opened here, because BillUtils works with only the bill number.
            return BillUtils.GetBillIndexInfo(billnumberid);
        }

        /// <summary>
        /// 判断员工是否是操作类别上的可选员工
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool IsEmployeeOper(string dtypeId,string UserId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
              // The count is how many ids returned by F_GetAllManagerBaseTypeId for this user
              // equal dtypeId.
              string sql="SELECT COUNT(TypeId) FROM F_GetAllManagerBaseTypeId('',9,@UserId) WHERE TypeId = @dtypeId";
              // @UserId is bound to the logged-in user from UserInfo, not to the UserId argument.
              dbHelper.AddParameter("@UserId", UserInfo.UserID);
              dbHelper.AddParameter("@dtypeId", dtypeId);
              // Convert.ToBoolean turns the count into true for any nonzero count and false for
              // zero.
              return Convert.ToBoolean(dbHelper.ExecuteScalerSQL(sql));
            }

        }

        /// <summary>
        /// 判断部门是否停用
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool IsDepartmentDisable(string dtypeId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT deleted FROM dbo.Department WHERE typeid = @dtypeId";
                dbHelper.AddParameter("@dtypeId", dtypeId);
                // The deleted flag of the department row becomes the result. If the scalar comes
                // back null, Convert.ToBoolean gives false.
                return Convert.ToBoolean(dbHelper.ExecuteScalerSQL(sql));
            }
        }

        /// <summary>
        /// 带出联系人表中的值
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetEmployeeInfo(string btypeId,string UserId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The left joins keep the customer row even when the employee, department or store
                // is missing, and isnull turns those gaps into empty strings. The WHERE clause
                // still drops customers whose employee is not among the user's managed employees
                // from F_GetManDetailEType.
                string sql = "SELECT isnull(btype.etypeid,'') as etypeid,isnull(employee.FullName,'') as efullname,\r\n                                isnull(employee.dtypeid,'') as dtypeid,isnull(Department.FullName,'') as dfullname,\r\n                                isnull(SType.TypeId,'') as stypeid,isnull(SType.FullName,'') as sfullname \r\n                               FROM btype\r\n                               LEFT JOIN employee on btype.etypeid = employee.typeId \r\n                               LEFT JOIN Department on employee.DtypeID = Department.typeid\r\n                               LEFT JOIN SType ON employee.STypeID = SType.TypeId\r\n                               WHERE btype.typeId=@typeId and btype.etypeid in (select typeid from F_GetManDetailEType(@UserId))";
                dbHelper.AddParameter("@typeId", btypeId);
                dbHelper.AddParameter("@UserId", UserInfo.UserID);
                // Only the first matching row is returned. As above, @UserId comes from UserInfo
                // rather than the UserId argument.
                return dbHelper.SelectFirstRow(sql);
            }
        }

        /// <summary>
        /// 判断客户联系人是否停用
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool IsEmployeeDisable(string btypeId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A customer with no linked employee yields isnull's '' in place of
                // employee.deleted.
                string sql = "SELECT isnull(employee.deleted,'') FROM BTYPE left join employee on BTYPE.etypeid = employee.typeId where BTYPE.typeId = @btypeId";
                dbHelper.AddParameter("@btypeId", btypeId);
                return Convert.ToBoolean(dbHelper.ExecuteScalerSQL(sql));
            }
        }
        /// <summary>
        /// 电子秤数据源
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetWeighBeamSource()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The weigh-beam service reads with this method's connection, which is disposed
                // right after the data is returned.
                IHashObject DicData = new RetailBillSetWeighBeamService().GetWeighBeamSource(dbHelper);
                return DicData;
            }
           
        }

        /// <summary>
        /// 单据是否再获取单据编号
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool BillIfReGetBillCode(int billtype, string contrlName)
        {
            // The billtype and control name are passed through unchanged to BillUtils.
            return BillUtils.BillIfReGetBillCode(billtype, contrlName);
        }

        /// <summary>
        /// 获取储值卡信息
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetVipCzInfo(IHashObject param)
        {
            // The param object is handed to BillUtils as received.
            return BillUtils.GetVipCzInfo(param);
        }
        /// <summary>
        /// 根据参数获取F3表或者商品档案里面的明细信息，历史图片信息
        /// </summary>
        /// <param name="rowData">行参数</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetTowKCargo(IHashObject rowData)
        {
            IHashObjectList result;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A missing key becomes "", which then matches only cargo rows whose KtypeID is
                // empty.
                dbHelper.AddParameter("@ktypeid", rowData.GetValue("ktypeid", ""));
                dbHelper.AddParameter("@ktypeid2", rowData.GetValue("ktypeid2", ""));
                // Flag 1 marks the default cargo area of ktypeid and flag 2 that of ktypeid2, so
                // the caller can tell the two apart. UNION ALL keeps both rows even when the two
                // warehouses are the same.
                result = dbHelper.Select(@"select 1 as flag,CargoID,FullName from CargoType where KtypeID = @ktypeid and IsDefault = 1
                                                 union all
                                                 select 2 as flag, CargoID,FullName from CargoType where KtypeID = @ktypeid2 and IsDefault = 1");
            }
            // The caller always gets a list, empty instead of null when nothing comes back.
            return result == null ? new HashObjectList() : result;
        }

        /// <summary>
        ///查询库区default信息
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject QueryCargoInfo(HashObject info)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The connection stays open only for the duration of the BillUtils query.
                return BillUtils.QueryCargoInfo(dbHelper,info);
            }
        }

        /// <summary>
        /// 根据参数获取按单审核加载时的个人设置
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetBillAuditingInfo(string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillNumberID", billnumberid);
                // Only the BillDetail column of the first audit row for this bill number is
                // returned.
                return dbHelper.SelectFirstRow(@"select BillDetail from AuditingBill where BillNumberID = @BillNumberID");
            }
        }
    }
}
