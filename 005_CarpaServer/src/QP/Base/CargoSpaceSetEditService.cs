/*
 * Saves a product's cargo space for one stock. It calls the QP_DealPTypeCargoSpace procedure with
 * ptypeid, ktypeid and cargospace from the client object, and returns the procedure's return value
 * together with the message it leaves in its @rvalue output parameter.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
	/// <summary>
	/// CargoSpaceSetEditService 的摘要说明
	/// </summary>
	[NeedLogin]
	public class CargoSpaceSetEditService : PageService
	{

		public override void Initialize()
		{
			base.Initialize();
		}

        [WebMethod]
        public object[] SaveCargoSpace(Galbenia.Web.Script.IHashObject obj)
        {
            int rValue = 0;
            string rMassage = "";
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid",obj["ptypeid"].ToString());
                dbHelper.AddParameter("@ktypeid",obj["ktypeid"].ToString());
                dbHelper.AddParameter("@cargospace",obj["cargospace"].ToString());
                // The output parameter has to be registered before execution so the message can be
                // read from outputParams.
                dbHelper.AddOutputParameter("@rvalue","");
                Galbenia.Web.Script.IHashObject outputParams;
                rValue = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("QP_DealPTypeCargoSpace", out outputParams);
                rMassage = outputParams["@rvalue"].ToString();
            }
            // The client gets a two-element array: index 0 the return code, index 1 the message
            // text.
            return new object[] { rValue,rMassage };
        }
    }
}
