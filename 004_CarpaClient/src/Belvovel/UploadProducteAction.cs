/*
 * Lists products and uploads the selected ones. A modal condition page supplies values that
 * refresh the paged grid, and the upload sends the type ids of the selected non-distribution
 * products to the service in one call. Both the export and print limit overrides return false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Belvovel.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Text;


namespace CarpaClient.Belvovel
{
    public class UploadProducteAction : ReportBasePager<UploadProducteForm, UploadProducteServiceProxy>
    {
        //public_begin_userFunc
		public override void Initialize()
		{
			base.Initialize();
		}
        public override bool ExportLimit()
        {
            return false;
        }
        public override bool PrintLimit()
        {
            return false;
        }
        internal void doRowMouseEnter(Object sender, DataGridRowMouseEnterEventArgs e)
        {
            
            // Hovering a row hands the event to SetTipLineTraveler.
            new SetTipLineTraveler().Set(sender, e);
        }
        internal void DoSelecter(Object sender, EventArgs e)
        {
            UploadProducteInputAction action = ObjFty.NewT<UploadProducteInputAction>();
            // The condition page is opened with notre set; on OK, its saved values feed a refresh
            // of this grid.
            action.PageParams["notre"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
            };
        }

        internal void DoUploadProducet(Object sender, EventArgs e)
        {

            IList list = Form.grid.SelectedItems;
            // Between 1 and 50 selected rows are accepted.
            UIUtils.CheckError(list.Count == 0, "没有选中");
            UIUtils.CheckError(list.Count > 50, "选中行不能大于50行");
            StringBuilder strs = new StringBuilder();
            foreach (Object temp1 in list)
            {
                IHashObject temp = temp1 as IHashObject;
                // An isyapi of "0" marks a product that can be uploaded, and any distribution
                // product in the selection reports an error. Ids are joined with trailing commas,
                // so 7 and 9 give "7,9,".
                if (temp["isyapi"].ToString().Equals("0"))
                {
                    strs.Append(temp["typeid"] + ",");
                }
                else
                {
                    UIUtils.CheckError(true, "分销商品不能上传");
                }
            }
            String typeids = strs.ToString();
            // An empty id string means nothing uploadable was collected.
            if (typeids.Length == 0)
                UIUtils.CheckError(true, "请选择商品进行上传");
            IHashObject data = new HashObject();
            data["typeid"] = typeids;
            data["status"] = 0;
            Service.UploadMoreProducet(data, (result) =>
                {
                    // result counts the uploaded products. A value from 1 up to the selection size
                    // counts as success and reloads the pager: with 3 selected and 2 uploaded,
                    // success is still reported, while 0 reports failure.
                    if (result > 0 && result <= list.Count)
                    {
                        Form.grid.Pager.Refresh();
                        UIUtils.CheckError(true, "上传成功");
                    }
                    else
                    {
                        UIUtils.CheckError(true, "上传失败");
                    }
                }
            );
        }
		//public_end
		//Constructors
		public UploadProducteAction(UploadProducteForm form) : base(form)
		{
		}
		public UploadProducteAction()
		{
		}
		protected override UploadProducteForm CreateForm()
		{
			return GamlReader.LoadForm<UploadProducteForm>("Belvovel/UploadProducte.gaml");
		}
	}
}
