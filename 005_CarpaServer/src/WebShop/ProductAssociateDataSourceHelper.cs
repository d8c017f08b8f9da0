using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.WebShop
{
    /// <summary>
    /// 商品指定查询的辅助类：末级商品的各颜色尺码条码，系统码重复的标为“异常”（同网店库存同步 SyncWebShopQtyService 所标的）；
    /// query（关键字）不为空时商品名称、编号或条码含之，wareClass（商品类别）为其上级，warehouse（仓库）为存货所在的仓库或其上级
    /// </summary>
    public class ProductAssociateDataSourceHelper
    {
        private DbHelper dbHelper;

        public ProductAssociateDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@query", queryParams.GetValue<string>("query", ""));
            dbHelper.AddParameter("@wareClass", queryParams.GetValue<string>("wareClass", ""));
            dbHelper.AddParameter("@warehouse", queryParams.GetValue<string>("warehouse", ""));
            // PtypeBar, GoodsVirtual and Ptype as SyncWebShopQtyService reads them, colour and size names as UploadPtypeService.QueryPtypeSC
            return dbHelper.ExecuteSQL("SELECT pb.PtypeID AS ptypeid, p.FullName AS ptypeid_pfullname, c.name AS pctypeid_pcfullname, s.name AS pstypeid_psfullname, "
                + "pb.FullBarCode AS fullbarcode, CASE WHEN (SELECT COUNT(*) FROM PtypeBar bp2 WHERE bp2.FullBarCode = pb.FullBarCode) > 1 THEN '异常' ELSE '' END AS [status] "
                + "FROM PtypeBar pb INNER JOIN Ptype p ON pb.PtypeID = p.TypeID LEFT JOIN color c ON pb.ColorID = c.colorid LEFT JOIN size s ON pb.SizeID = s.sizeid "
                + "WHERE p.SonNum = 0 "
                + "AND (@query = '' OR p.FullName LIKE '%' + @query + '%' OR p.UserCode LIKE '%' + @query + '%' OR pb.FullBarCode LIKE '%' + @query + '%') "
                + "AND (@wareClass = '' OR p.TypeID LIKE @wareClass + '%') "
                + "AND (@warehouse = '' OR EXISTS(SELECT 1 FROM GoodsVirtual xx WHERE xx.PtypeId = pb.PtypeId AND xx.ColorId = pb.ColorID AND xx.SizeID = pb.SizeID AND xx.ktypeid LIKE @warehouse + '%')) "
                + "ORDER BY p.UserCode, pb.FullBarCode");
        }
    }
}
