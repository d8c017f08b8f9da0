/*
 * Opens a paged serial-count report from its layout file with no setup beyond the base pager. Its
 * only custom rule is that export follows the LIMIT_COMMISSION_STOCK_ST_START_REPORT flag.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaClient.Common;

using CarpaClient.Plug;
using CarpaServer.Commission;
using CarpaServer.Commission.Proxy;

namespace CarpaClient.Commission
{
   public class ShowStSerialCountBaseAction : ReportBasePager<ShowStSerialCountBaseForm, ShowStSerialCountBaseServiceProxy>
   {
   #region 自定义区域
   #endregion

   public ShowStSerialCountBaseAction(ShowStSerialCountBaseForm form)
   : base(form)
   {
   }
   
   public ShowStSerialCountBaseAction()
   {
   }
   
   protected override ShowStSerialCountBaseForm CreateForm()
   {
    // The relative path is resolved by GamlReader and must match the layout's location.
    return GamlReader.LoadForm<ShowStSerialCountBaseForm>
    ("Commission/ShowStSerialCountBase.gaml");
   }
   public override void Initialize()
   {
       base.Initialize();       
   }

   public override bool ExportLimit()
   {
       //设置导出权限
       return Limit.LIMIT_COMMISSION_STOCK_ST_START_REPORT;
       

   }
   }
}
