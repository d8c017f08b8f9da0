/*
 * Maintains barcode type rows in ptypebartype. Initialize copies an existing row's fields from the
 * page parameters, or sets info to null for a new one; bartypeid "1" is shown read-only. barSave
 * refuses to add a row when 15 rows already have a nonzero PRI (-4), when the name is already used
 * (-2), or when the PRI is taken (-3), and otherwise inserts. barEdit runs the name and PRI checks
 * while excluding the edited row, and then updates it. When printfirst is set, both methods first
 * clear that flag on the other rows, so only the saved row carries it.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    public class USetBarTypeForAddService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Only bartypeid is checked; the other four keys are then read as if present.
            if (PageParams.ContainsKey("bartypeid"))
            {
                IHashObject obj = new HashObject();
                obj["bartypeid"] = PageParams["bartypeid"].ToString();
                obj["displaybarname"] = PageParams["displaybarname"].ToString();
                obj["barcheckdigit"] = PageParams["barcheckdigit"].ToString();
                obj["pri"] = PageParams["pri"].ToString();
                obj["printfirst"] = PageParams["printfirst"].ToString();
                Context["info"] = obj;
                Context["isread"] = PageParams["bartypeid"].ToString() == "1";
            }
            else
            {
                Context["info"] = null;
                Context["isread"] = false;
            } 
        }

        [WebMethod]
        public int barSave(IHashObject data)
        {
            int i = 0;
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                object oCount = dh.ExecuteScalerSQL(" SELECT COUNT(1) FROM dbo.PtypeBarType WHERE PRI<>0 ");
                // A DBNull count is treated as 0.
                int iCount = oCount == DBNull.Value ? 0 : (int)oCount;
                // The limit is checked first: with 15 nonzero-PRI rows, any save returns -4 before
                // the name is looked at.
                if (iCount >= 15)
                {
                    return -4;
                }

                dh.AddParameter("@barname", data["displaybarname"].ToString());
                // The new display name must not match any existing barname or displaybarname.
                string sqlstr = "select * from ptypebartype where (barname=@barname or displaybarname=@barname) ";
                    // A null scalar is taken to mean no row matched.
                    if (null == dh.ExecuteScalerSQL(sqlstr))
                    {
                        // PRI is converted with Convert.ToInt32 before it is placed in the SQL, so
                        // a non-numeric value throws a FormatException.
                        sqlstr = "select 1 from ptypebartype where PRI=" + Convert.ToInt32(data["pri"].ToString()) + "   ";
                        if (null == dh.ExecuteScalerSQL(sqlstr))
                        {
                            string d;

                            // printfirst is unboxed directly, so it must arrive as a boolean.
                            if ((bool)data["printfirst"])
                            {
                                d = "1";
                                // This clears printfirst on every existing row before the insert,
                                // so the new row is the only one with it set.
                                dh.ExecuteNonQuerySQL("Update ptypebartype set printfirst=0 ");
                            }
                            else
                            {
                                d = "0";
                            }

                            // barname and displaybarname are both stored from displaybarname.
                            i = dh.Insert("ptypebartype",
                                    new string[] { "barname", "displaybarname", "barcheckdigit", "PRI", "PrintFirst"},
                                    new object[] { data["displaybarname"].ToString(), data["displaybarname"].ToString(),
                                        Convert.ToInt32(data["barcheckdigit"].ToString()), 
                                        Convert.ToInt32(data["pri"].ToString()),
                                        d });
                        }
                        else
                        {
                            // -3 means another row already uses this PRI.
                            i = -3;
                        }

                    }
                    else
                    {
                        // -2 means the name is already in use.
                        i = -2;
                    }
            }
            return i;
        }

        [WebMethod]
        public int barEdit(IHashObject data)
        {
            int i = 0;
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("@barname", data["displaybarname"].ToString());
                // The edited row is excluded, so keeping its own name does not count as a clash; a
                // clash with another row leaves i at 0.
                string sqlstr = "select * from ptypebartype where (barname=@barname or displaybarname=@barname) AND BarTypeID<>" + Convert.ToInt32(data["bartypeid"].ToString()) + "";
                    if (null == dh.ExecuteScalerSQL(sqlstr))
                    {

                        // PRI uniqueness is checked against the other rows only.
                        sqlstr = "select 1 from ptypebartype where PRI=" + Convert.ToInt32(data["pri"].ToString()) + " and BarTypeID<>" + Convert.ToInt32(data["bartypeid"].ToString()) + " ";
                        if (null == dh.ExecuteScalerSQL(sqlstr))
                        {
                            string d;

                            if ((bool)data["printfirst"])
                            {
                                d = "1";
                                // Clears printfirst on every row except the one being edited.
                                dh.ExecuteNonQuerySQL("Update ptypebartype set printfirst=0 where BarTypeID<>" + Convert.ToInt32(data["bartypeid"].ToString()) + "");
                            }
                            else
                            {
                                d = "0";
                            }

                            dh.AddParameter("@displaybarname", data["displaybarname"].ToString());
                            sqlstr = "Update ptypebartype SET barname=@displaybarname,displaybarname=@displaybarname"
                            + ",BarCheckDigit=" + Convert.ToInt32(data["barcheckdigit"].ToString()) + ",PRI=" + Convert.ToInt32(data["pri"].ToString()) + ",PrintFirst=" + d
                            + " WHERE BarTypeID=" + Convert.ToInt32(data["bartypeid"].ToString());
                            // Returns what ExecuteNonQuerySQL reports for the update; -3 means the
                            // PRI is taken.
                            i = dh.ExecuteNonQuerySQL(sqlstr);
                        }
                        else
                        {
                            i = -3;
                        }

                    }

            }
            return i;
        }


        
    }
}
