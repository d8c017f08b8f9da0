/*
 * Query page for insurance auto records. Initialize names the pager data source and the
 * Web_QueryInsuranceAuto procedure and seeds every query parameter that procedure receives.
 * DelData removes one Qp_InsuranceAuto row.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// InsuranceAuto 服务端脚本
    /// </summary>
    [NeedLogin]
    public class InsuranceAutoService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.PagerDataSourceName = "InsuranceAutoDataSource";
            this.ProcedureName = "Web_QueryInsuranceAuto";

            QueryParams["OperatorId"] = UserInfo.UserID;
            // The first query runs with these starting values: -1 for the two ids, empty text for
            // the other fields and "q" for nType.
            QueryParams["wcitypeid"] = "-1";
            QueryParams["stypeid"] = "";
            QueryParams["bxxm"] ="";
            QueryParams["bxtotal"] = "";
            QueryParams["DqDate"] = "";
            QueryParams["BillNo"] = "";
            QueryParams["CardNumber"] = "";
            QueryParams["Comment"] = "";
            QueryParams["Mobile"] = "";
            QueryParams["nType"] = "q";
            QueryParams["InsuranceAutoId"] = "-1";

        }


        [WebMethod]
        public int DelData(IHashObject data)
        {
            int num = 0;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@insuranceautoid", data["insuranceautoid"]);
                // The caller gets back whatever integer ExecuteIntSQL yields for this delete,
                // unchanged.
                num = helper.ExecuteIntSQL("DELETE FROM Qp_InsuranceAuto WHERE InsuranceAutoId = @insuranceautoid");
            }
            return num;
        }
    }
}
