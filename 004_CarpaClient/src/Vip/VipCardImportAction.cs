/*
 * Imports member cards from an uploaded file in two steps. Picking a file uploads it at once and
 * refreshes the grid with isImp false. The import button uploads the file again and refreshes with
 * isImp true. Each grid row carries a per-record message, and rendering colours it: blue for the
 * success text, red for any other message, default when there is none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Vip;
using CarpaServer.Vip.Proxy;
using CarpaClient;
using Carpa.Net;


namespace CarpaClient.Vip
{
	public class VipCardImportAction : PageAction<VipCardImportForm,VipCardImportServiceProxy>
	{
      
        public override void Initialize()
        {
			//用于该页数据初始化和页面上的各控件设置初始与应用权限
            base.Initialize();
            // Both handlers are attached once. The text handler also fires when the file box is
            // emptied, but then uploads nothing.
            Form.File1.TextChanged += new EventHandler(FileEditOnTextChange);//导入文件
            Form.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(doRowRendering);
        }
       
       internal void doFileUpload(object sender, EventArgs e)
       {
            string strfile = Form.File1.Text;      //上传文件
            // Import stops with a message when no file is chosen.
            if (string.IsNullOrEmpty(strfile))
            {
                MessageBox.Show("请选择导入文件后继续");
                return;
            }
            // The list returned by the upload is ignored. Once the upload completes, the grid
            // fetches its rows through the pager with isImp true.
            Form.fileUpload.Submit<IList>(delegate(IList result)
            {
                HashObject oHash = new HashObject();
                oHash["isImp"] = true;
                Form.grid.Pager.Refresh(oHash);
            });
         }
       
        /// <summary>
        /// 文件选择后自动处理
        /// </summary>
		private void FileEditOnTextChange(object sender, EventArgs e)
        {
			if (!string.IsNullOrEmpty(Form.File1.Text))
			{
				// Same upload as the import button, but the refresh passes isImp false.
				Form.fileUpload.Submit<IList>(delegate(IList result)
				{
					HashObject oHash = new HashObject();
					oHash["isImp"] = false;
					Form.grid.Pager.Refresh(oHash);
				});
			}
		}
       /// <summary>
       /// 行样式定制
       /// </summary>
       private void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
       {
           IHashObject crecord = (IHashObject)e.RowData;
           String content = crecord.GetValue<string>("message");
           String strerr = crecord.GetValue<string>("redold");
           // Rows without a message keep the default colour.
           if (string.IsNullOrEmpty(content))
           {
               return;
           }
         
               // Only the exact success text counts as success; any other message turns the row
               // red.
               if (content.Equals("导入成功！"))
               {
                   e.TextColor = "blue";
               }
               else
               {
                   e.TextColor = "red";
               }
         

       }

      public VipCardImportAction(VipCardImportForm form) : base(form)
		{

		}
		public VipCardImportAction()
		{

		}			
		protected override VipCardImportForm CreateForm()
		{
			return GamlReader.LoadForm<VipCardImportForm>("Vip/VipCardImport.gaml");
		}
   }
}
