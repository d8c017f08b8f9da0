/*
 * Static helpers for car records: Save and Add run update and insert procedures, GetEditData loads
 * one car row for the edit form, and IsExisitsSameCar looks for another car with the same plate
 * number.
 */
using System.Linq;
using System.Web;
using Galbenia.Web.Script;

namespace CarpaServer.CarMgr
{
    class CarPageHelper
    {
        public static bool Save(HashObject obj)
        {
            // Success is a procedure return value of 0, as in Add below.
            int rc = AppUtilsFunction.ExecuteReturnValueProcedure("GP_UpdateCarInfo",obj);

            if (rc == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool Add(HashObject obj)
        {
            int rc = AppUtilsFunction.ExecuteReturnValueProcedure("GP_InsertCarInfo", obj);

            if (rc == 0)
            {
                return true;
            }
            return false;
        }

        public static IHashObject GetEditData(IHashObject pageParams)
        {
            string typeid = pageParams.GetValue<string>("typeid");
            string isEdit = pageParams.GetValue<string>("isEdit");
            
            // No typeid means nothing to load, so an empty object comes back without touching the
            // database.
            if (string.IsNullOrEmpty(typeid))
                return new HashObject();


            IHashObject info;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", typeid);
                // driver is returned a second time as etypeid, and efullname is looked up from
                // employee by that driver id.
                info = db.SelectFirstRow("select top 1 *,receptiondate,driver as etypeid,efullname=(select fullname from employee where typeid=driver) from cm_carinfo where typeid=@typeid");
            }

            if (info == null)
            {
                // CheckError gets the deleted-car message only when isEdit is "1"; otherwise an
                // empty object is returned.
                AppUtils.CheckError(isEdit == "1", "车辆已被删除！");
                return new HashObject();
            }

            return info;

        }

        /// <summary>
        /// Returns the plate number of a matching car, or an empty string when none matches.
        /// </summary>
        public static string IsExisitsSameCar(DbHelper db, IHashObject pageParams, string typeid)
        {
            string sql;
            string platenumber = pageParams.GetValue<string>("platenumber");

            try
            {
                // A null plate number is bound as an empty string.
                db.AddParameter("@platenumber", platenumber ?? string.Empty);
                // With a typeid the car's own row is excluded, so an edited car is not reported as
                // a duplicate of itself.
                if (!string.IsNullOrEmpty(typeid))
                {
                    db.AddParameter("@typeid", typeid);
                    sql = "select platenumber from cm_carinfo where platenumber=@platenumber and typeid<> @typeid";
                }
                else
                    sql = "select platenumber from cm_carinfo where platenumber=@platenumber";


                IHashObject platenumberobj = db.SelectFirstRow(sql);

                return platenumberobj != null&&platenumberobj["platenumber"]!=null ? platenumberobj["platenumber"].ToString() : "";
            }
            finally
            {
                // The finally disposes the DbHelper passed in, so the caller must not use it after
                // this call.
                if (db != null)
                    db.Dispose();
            }
        }
    }
}
