/*
 * Checks the inputs for exporting a stock count (盘点) sheet. CheckParams loads the stock row for
 * ktypeid and the product rows for ptypeid, and reports any error as returndata -1 with the
 * message. On success it reports 0. Each lookup opens its own helper with lower-case field names,
 * always disposes it in finally, and wraps query errors in a Chinese message. GetPtypeInfoNoCode
 * is the companion lookup for color and size combinations without a barcode.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Stock.PanDian
{
    /// <summary>
    /// 导出盘点盘点单。
    /// </summary>
    public class PdExportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            AppUtils.GetDigits(Context);
        }

        [WebMethod()]
        [NeedSyncProxy()]
        public IHashObject CheckParams(IHashObject Params)
        {
            IHashObject res = new HashObject();
            try
            {
                IHashObject ktypeInfo = GetKtypeInfo(Params);
                IHashObjectList ptypeInfo = GetPtypeInfo(Params);
            }
            catch(Exception ex)
            {
                res["returndata"] =-1;
                res["returnmessage"] = ex.Message;
                return res;
            }

            res["returndata"] = 0;
            return res;
        }

        public IHashObject GetKtypeInfo(IHashObject Params)
        {
            IHashObject ktypeInfo;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            dbHelper.FieldNameToLower = true;
            string strSql = "Select * from Stock Where typeid=@typeid";
            dbHelper.AddParameter("@typeid", Params.GetValue<string>("ktypeid") ?? string.Empty);
            try
            {
                // SelectFirstRow gives null when no stock matches. The null test below then raises
                // the "cannot continue" error.
                ktypeInfo = dbHelper.SelectFirstRow(strSql);
            }
            catch(Exception ex)
            {
                throw new Exception(string.Format("验证仓库信息错误，错误原因：“{0}”！"
                , ex.Message));
            }
            finally
            {
                dbHelper.Dispose();
            }
            if (ktypeInfo == null)
                throw new Exception("验证仓库信息错误，不能继续处理！");
            return ktypeInfo;
        }

        public IHashObjectList GetPtypeInfo(IHashObject Params)
        {
            IHashObjectList ptypeInfo;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            dbHelper.FieldNameToLower = true;

            // Lists non-deleted leaf products (sonnum = 0) whose typeid starts with ptypeid, one
            // row per color and size pair that has a ptypebar row, ordered by pb.pri. An empty
            // ptypeid becomes the pattern '%' and matches every product.
            string strSql = @"select distinct p.typeid,p.usercode,p.fullname,pb.fullbarcode, p.barcode, 
                c.colorid, c.name as colorname, c.barcode as colorbarcode, 
                s.sizeid, s.name as sizename, s.barcode as sizebarcode,pb.pri 
                from ptype p , ptypecolor pc, ptypesize ps, color c, size s, ptypebar pb 
                where p.typeid like @ptypeid + '%' and p.deleted=0 and p.sonnum=0 
                and pc.ptypeid=p.typeid and ps.ptypeid=p.typeid
                and c.colorid = pc.colorid and s.sizeid = ps.sizeid
                and pb.ptypeid=p.typeid and pb.colorid=pc.colorid and pb.sizeid = ps.sizeid
                order by pb.pri,c.colorid,s.sizeid";
            dbHelper.AddParameter("@ptypeid", Params.GetValue<string>("ptypeid") ?? string.Empty);
            try
            {
                ptypeInfo = dbHelper.Select(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("验证商品信息错误，错误原因：“{0}”！"
                , ex.Message));
            }
            finally
            {
                dbHelper.Dispose();
            }
            if (ptypeInfo == null)
                throw new Exception("验证商品信息错误，不能继续处理！");
            return ptypeInfo;
        }

        public IHashObjectList GetPtypeInfoNoCode(IHashObject Params)
        {
            IHashObjectList ptypeInfo;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            dbHelper.FieldNameToLower = true;

            // Same scope, but the left join with "pb.fullbarcode is null" keeps only the color and
            // size pairs that have no full barcode. The rows are ordered by product, color and
            // size.
            string strSql = @"select distinct p.typeid,p.usercode,p.fullname,pb.fullbarcode, p.barcode, c.colorid, c.name as colorname,c.barcode as colorbarcode, s.sizeid, s.name as sizename, s.barcode as sizebarcode  from ptype p inner join ptypecolor pc on pc.ptypeid=p.typeid  inner join ptypesize ps on ps.ptypeid=p.typeid  inner join color c on c.colorid = pc.colorid  inner join size s on s.sizeid = ps.sizeid  left join ptypebar pb on pb.ptypeid=p.typeid and pb.colorid=pc.colorid and  pb.sizeid = ps.sizeid where pb.fullbarcode is null and p.typeid like @ptypeid + '%'  and p.deleted=0 and p.sonnum=0  order by p.typeid,c.colorid,s.sizeid";
            dbHelper.AddParameter("@ptypeid", Params.GetValue<string>("ptypeid") ?? string.Empty);
            try
            {
                ptypeInfo = dbHelper.Select(strSql);
            }
            catch(Exception ex)
            {
                throw new Exception(string.Format("验证商品信息错误，错误原因：“{0}”！"
                , ex.Message));
            }
            finally
            {
                dbHelper.Dispose();
            }
            if (ptypeInfo == null)
                throw new Exception("验证商品信息错误，不能继续处理！");
            return ptypeInfo;
        }
   }
}
