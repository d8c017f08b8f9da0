/*
 * Serves a page that appends serial numbers for a lent item. Initialize exposes the mngLendSerial
 * setting to the page as 1 or 0. SaveLendSerialData passes the posted fields to
 * GP_AppendLendPTypeSerial and returns its return value together with the serialcount output.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
namespace CarpaServer.Serial
# region LendSerialAddService
{
    [Galbenia.Web.Script.NeedLogin]
    public class LendSerialAddService : Galbenia.Web.Ajax.PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            Context["mngLendSerial"] = UserConfig.mngLendSerial ? 1 : 0;
        }
        [Galbenia.Web.Ajax.WebMethod]
        public IHashObject SaveLendSerialData(HashObject obj)
        {
            IHashObject returnObject = new HashObject();
            returnObject["intreturnvalue"] = 0;
            returnObject["ptypeseriallen"] = 0;
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {

                // Each value is read with obj[...].ToString(), so all eight must be non-null.
                // Three keys are renamed on the way: billtype feeds @State, btypeid feeds
                // @BTypeID1 and mngserial feeds @strIfSerial.
                dbhelper.AddParameter("@Serial", obj["serial"].ToString());
                dbhelper.AddParameter("@KTypeID", obj["ktypeid"].ToString());
                dbhelper.AddParameter("@PTypeID", obj["ptypeid"].ToString());
                dbhelper.AddParameter("@BTypeID1", obj["btypeid"].ToString());
                dbhelper.AddParameter("@State", obj["billtype"].ToString());
                dbhelper.AddParameter("@Flag", obj["flag"].ToString());
                dbhelper.AddParameter("@BFlag", obj["bflag"].ToString());
                dbhelper.AddParameter("@strIfSerial", obj["mngserial"].ToString());
                dbhelper.AddOutputParameter("serialcount", "0");
                IHashObject outparams;
                // intreturnvalue holds the procedure's return value, and ptypeseriallen holds the
                // serialcount output read as an int.
                returnObject["intreturnvalue"] = dbhelper.ExecuteOutputParameterProcedureAndReturnValue("GP_AppendLendPTypeSerial", out outparams);
                returnObject["ptypeseriallen"] = outparams.GetValue<int>("serialcount");
            }
            return returnObject;
        }
    }
# endregion
}
