/*
 * Loads the stock check upload form and submits the chosen file, reading a two-item result list:
 * item 0 is the status code and item 1 the text of rows that could not be imported.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using System.Collections;
using Carpa.Net;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Collections.Generic;
using System;
using SelneFen.Stock;
namespace CarpaClient.Stock
{
    public class StockCheckUploadAction : PageAction<StockCheckUploadForm, StockCheckUploadServiceProxy>
    {
        public StockCheckUploadAction(StockCheckUploadForm form)
            : base(form)
        {
        }

        public StockCheckUploadAction()
        {
        }

        protected override StockCheckUploadForm CreateForm()
        {
            return GamlReader.LoadForm<StockCheckUploadForm>("Stock/StockCheckUpload.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            
        }

        /// <summary>
        /// 上传文件
        /// </summary> 
        public void doFileUpload(object sender, EventArgs e)
        {
            // 上传文件
            base.Form.fileUpload.Submit<IList>(delegate(IList result)
            {
                //0：表示没有出错，包含成功，还有错误码行。    1：参数错误  导入失败。2：上传文件内容不对  导入失败。3：系统错误   导入失败。

                if (Convert.ToInt32(result[0]) == 0)
                {
                    // Status 0 with empty row text means every row was imported.
                    if (result[1].ToString() == "")
                    {
                        new MessageBoxDelegate().doMessageBoxDelegateOk("数据导入成功！", base.Form);   
                    }
                    else
                    {
                        // Otherwise the rejected rows are written into the mo text box after the
                        // user closes the message, so they can be copied out.
                        MessageBox.Show("有数据没有导入成功！" + "\n\n" + "(条码对应的商品已经停用、对应的是父商品、没有对应的商品或对应的商品大于等于2条)" + "\n\n" + "返回信息框中是未导入成功的数据(条码对应的商品已经停用、对应的是父商品、没有对应的商品或对应的商品大于等于2条)：" + "\n\n" + "(CTRL+A全部拷贝粘贴到记事本中处理)", delegate ()
                        {
                            base.Form.mo.Text = result[1].ToString();
                        }
                        );
                    }
                }
                else
                {
                    // Any nonzero status shows the duplicate-rows message, whichever code was
                    // returned.
                    UIUtils.CheckError(true, "有相同的两行商品，请调整后再导入！");
                }
            });
        }
    }
}
