/*
 * Copies rights from one employee to the employees selected in the grid. save checks that at least
 * one copy option is ticked and one row is selected, then asks for confirmation. It then sends the
 * source etypeid, a semicolon-joined id list and the three option values to the service, and shows
 * a message when the save completes. showFilter narrows the grid by operator type.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;


namespace CarpaClient.Service
{
	public class CopyRightBaseAction : PageAction<CopyRightBaseForm,CarpaServer.Service.Proxy.CopyRightBaseServiceProxy>
	{
        //初始化
		public override void Initialize()
        {
            base.Initialize();
			//控制OA办公是否可见
			if (AppUtilsClient.IsV1Version())
			{
				// On the V1 version the OA copy option is hidden.
				this.Form.upOA.IsVisible = false;
			}
		}

		//保存
		public void save(object sender, EventArgs e)
		{
            UIUtils.CheckError((!this.Form.upoplimit.IsChecked && !this.Form.upLimiArea.IsChecked && !this.Form.upOA.IsChecked), "请选择要复制的内容！");

            IList items = this.Form.grid.SelectedItems;
            UIUtils.CheckError(items.Count == 0, "您没有选择任何职员！");
			MessageBoxConfirm.ConfirmOk("此操作将改写选中职员的权限，是否确认？",
				 delegate()
				{
                    string idList = null;

                    // Each selected row's etypeid is appended with a trailing separator, and the
                    // last separator is cut off below, so rows 001 and 002 give "001;002".
                    for (int i = 0; i < items.Count; i++)
                    {
                        IHashObject row = (IHashObject)items[i];
                        idList += row["etypeid"].ToString();
                        idList += ";";
                    }

                    idList = idList.Substring(0, idList.Length - 1);

                    IHashObject param = new HashObject();
                    param["etypeid"] = this.Form.etypeid.Value;
                    param["idList"] = idList ;
                    param["upoplimit"] = this.Form.upoplimit.Value;
                    param["upLimitArea"] = this.Form.upLimiArea.Value;
                    param["upOA"] = this.Form.upOA.Value;

                    Service.Save(param, delegate()
                    {
                        new ShowAlertMessage(0, "0", "保存成功").doShowMessageDelegateOkCancel(0, this.Form, true, false);
                    });
				
				}); 
		}
		
		//按照选择的操作人类型筛选数据
		public void showFilter(object sender, EventArgs e)
		{
			// When the optype page parameter is "ERP操作员" the filter code is 1, and any other value
			// gives 2. The code is passed as "loginuser,1" or "loginuser,2".
			string str = (this.PageParams.GetValue<String>("optype") == "ERP操作员") ? "1" : "2";
			new FilterTraveler("loginuser," + str).FilterLoginuser(this.Form.grid);
		}
		
        //打开页面
        public CopyRightBaseAction() { }
        public CopyRightBaseAction(CopyRightBaseForm form) : base(form) { }
        protected override CopyRightBaseForm CreateForm()
        {
            return GamlReader.LoadForm<CopyRightBaseForm>("Service/CopyRightBase.gaml");
        }
	}

}
