/*
 * Puts a table into the page context listing the distinct employee codes and names linked to one
 * voucher. The voucher code comes from the vchcode page parameter, and the query joins through the
 * sale index, sale list and salesman tables.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    public class ShowEmployeesService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["ShowEmployeesDataSource"] = ShowEmployeesDataSource(base.PageParams);
        }

        private DataTable ShowEmployeesDataSource(IHashObject pageParams)
        {
            DataTable d = null;
            DbHelper dbh = new DbHelper(AppUtils.UserInfo.ConnectionString);
            try
            {
                // Parsing to long means only a number is put into the SQL text. A missing or
                // non-numeric value throws and is handled in the catch below.
                long vchcode = long.Parse(base.PageParams.GetValue<string>("vchcode"));
                string sql = @" SELECT DISTINCT e.UserCode,e.FullName FROM DlyNdx dn  INNER JOIN tpx_SaleIndex ts ON dn.Vchcode=ts.DraftVchcode  INNER JOIN tpx_SaleList tsl ON ts.keyId=tsl.ZBKeyId  INNER JOIN tpx_SaleManList tsml ON tsl.keyid=tsml.CBKeyId  INNER JOIN Employee e ON tsml.ETypeId=e.TypeId  WHERE dn.Vchcode=" + vchcode;
                d = dbh.ExecuteSQL(sql);
            }
            catch (Exception ex)
            {
                VchServiceUtils.CheckError(true, ex.Message);
            }
            finally
            {
                dbh.Dispose();
            }
            // d is still null here if anything failed, unless CheckError ends the call itself.
            return d;
        }
    }
}
