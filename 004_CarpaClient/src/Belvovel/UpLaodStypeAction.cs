/*
 * Lists branches in a grid and uploads the selected ones. DoSearch opens a modal condition dialog
 * and, on its Ok, reloads the grid with the returned conditions. doUpLoadStype joins the stypeid
 * values of the selected rows into one comma string and sends it to the service. After the success
 * message it refreshes the pager.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Belvovel.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.WdShop;
using System.Collections;
using CarpaClient.Base;

namespace CarpaClient.Belvovel
{
    public class UpLaodStypeAction : PageAction<UpLaodStypeForm, UpLaodStypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
        }

        internal void DoSearch(object sender, EventArgs e)
        {
            var action = ObjFty.New<UpLoadSTypeInputAction>();
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // The handler reads the dialog form's saved data and passes it to the pager as the
            // refresh conditions.
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
            };
        }

        /// <summary>
        /// 上传分支机构
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doUpLoadStype(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list == null || list.Count == 0, "请选择分支机构！");
            Service.UpLoadStype(GetStype(list), result =>
                {
                    // The service signals failure with the string "-1"; any other result counts as
                    // success.
                    if (result == "-1")
                    {
                        UIUtils.CheckError(true, "上传分支机构失败！");;
                    }
                    else
                    {
                        MessageBox.Show("上传分支机构成功！", delegate
                        {
                            Form.grid.Pager.Refresh();
                        });
                    }
                });
        }

        /// <summary>
        /// Each id is followed by a comma, so rows A and B give "A,B," with a trailing comma; the
        /// caller's check rules out an empty selection.
        /// </summary>
        private String GetStype(IList list)
        {
            string stypeid = "";
            foreach (IHashObject data in list)
            {                
                stypeid = stypeid + data.GetValue<string>("stypeid") + ",";
            }

            return stypeid;
        }
        public UpLaodStypeAction(UpLaodStypeForm form)
            : base(form)
        {
        }

        public UpLaodStypeAction()
        {
        }


        protected override UpLaodStypeForm CreateForm()
        {
            return GamlReader.LoadForm<UpLaodStypeForm>("Belvovel/UpLaodStype.gaml");
        }
    }
}
