/*
 * Builds compressed POS download data for nine fixed tables through CompressDataService.
 * CompressData first buffers every table in full under the tag All. It then buffers only tables
 * with added rows under one timestamp and records their names with InsertPosDownData.
 * AllCompressData runs only the full pass, and AddCompressData runs only the incremental one.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web;
namespace CarpaServer.Pos
{
   [NeedLogin]
   public class PosCompressDataService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 在POS增上保存之后调用此方法进行压缩数据到表PosDownData
        /// </summary>
        /// <param name="hashObject"></param>
        /// <returns></returns>
        [WebMethod]
       public bool CompressData(IHashObject hashObject)
        {
           CompressDataService service = new CompressDataService();
            try {
                    // The same nine-table list is repeated in all three methods, so adding or
                    // removing a table means changing each copy.
                    string[] tableNames=new string[]{"Ptype","Ac_Currency","LoginUser","Ac_Items","PType_Units_Ext",
                        "Sysdata","CustomReferenceValue","xw_SelfData","xw_SelfDataType"};
                    for (int i = 0; i < tableNames.Length; i++)
                    {
                        DataTable dt = service.GetDataSet(tableNames[i], UserInfo.ConnectionString);
                        service.InitBuffers(dt, tableNames[i], "All");
                    }
                    // Taken once before the loop so every table in this run shares one
                    // minute-precision stamp in yyyyMMddHHmm form.
                    string dowdata = System.DateTime.Now.ToString("yyyyMMddHHmm");
                    string tablenames = string.Empty;
                    for (int i = 0; i < tableNames.Length; i++)
                    {
                        DataTable dt=service.GetDataSetAddData(tableNames[i],UserInfo.ConnectionString);
                        if (dt.Rows.Count > 0)
                        {
                            service.InitBuffers(dt,tableNames[i],dowdata);
                            // Names are appended with a trailing comma, for example
                            // "Ptype,Sysdata,". If no table has added rows, the string stays empty
                            // and InsertPosDownData is still called with it.
                            tablenames = tablenames+tableNames[i]+",";
                        }
                    }
                    service.InsertPosDownData(tablenames);
                    return true;
            } catch
            {
                // Any exception in either pass reaches the page only as false.
                return false;
            }
               
        }
        /// <summary>
        /// Pos机上进行数据压缩
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public bool AllCompressData()
        {
            CompressDataService service = new CompressDataService();
            try
            {
                string[] tableNames = new string[]{"Ptype","Ac_Currency","LoginUser","Ac_Items","PType_Units_Ext",
                        "Sysdata","CustomReferenceValue","xw_SelfData","xw_SelfDataType"};
                for (int i = 0; i < tableNames.Length; i++)
                {
                    DataTable dt = service.GetDataSet(tableNames[i], UserInfo.ConnectionString);
                    service.InitBuffers(dt, tableNames[i], "All");
                }
                return true;
            }
            catch
            {
                // A failure while reading or buffering any table is reported only as false.
                return false;
            }

        }
        /// <summary>
        /// 在MS-SQL服务器进行增加压缩方法
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public bool AddCompressData(IHashObject hashObject)
        {
            // This method has no try/catch, so a failure reaches the caller as an exception rather
            // than as false.
            CompressDataService service = new CompressDataService();
            {
                string[] tableNames = new string[]{"Ptype","Ac_Currency","LoginUser","Ac_Items","PType_Units_Ext",
                        "Sysdata","CustomReferenceValue","xw_SelfData","xw_SelfDataType"};
                string dowdata = System.DateTime.Now.ToString("yyyyMMddHHmm");
                string tablenames = string.Empty;
                for (int i = 0; i < tableNames.Length; i++)
                {
                    DataTable dt = service.GetDataSetAddData(tableNames[i], UserInfo.ConnectionString);
                    if (dt.Rows.Count > 0)
                    {
                        service.InitBuffers(dt, tableNames[i], dowdata);
                        tablenames = tablenames + tableNames[i] + ",";
                    }
                }
                service.InsertPosDownData(tablenames);
                return true;
            }
        }
     
    }
}
