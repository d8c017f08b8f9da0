/*
 * Fills the UFO query form with three things: the fiscal years from sysdata, one period entry for
 * each nature period of the current fiscal year, and the current period minus one as the default.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFOQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            DataFieldInit();
        }
        public void DataFieldInit()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                Context["fyearDataSource"] = dbHelper.Select("SELECT DISTINCT SubValue as fyear FROM sysdata WHERE SubName='FYear'");
                int NatureCount = dbHelper.ExecuteIntSQL("SELECT DISTINCT NatureCount FROM Ac_Period WHERE FYear=(SELECT DISTINCT SubValue as fyear FROM sysdata WHERE SubName='FYear') AND Deleted=0  ");
                IHashObjectList fperiodlist = new HashObjectList();
                string fperiod = string.Empty;
                // Builds text entries "1" up to NatureCount. A count of 12 gives twelve items, and
                // a count of 0 leaves the list empty.
                for (int i = 1; i <= NatureCount; i++)
                {
                    IHashObject dr = new HashObject();
                    dr.Add("fperiod", i.ToString());
                    fperiodlist.Add(dr);
                }
                Context["fperiodDataSource"] = fperiodlist;
                Context["curperiod"] = SysData.fperiod -1;

            }
        }
    }
}
