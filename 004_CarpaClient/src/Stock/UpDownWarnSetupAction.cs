/*
 * Lists the upper and lower stock warning limits of goods in one warehouse and lets the user
 * change them. ShowData needs a warehouse to be chosen before it reloads the grid. WarnSetup opens
 * a modal dialog for the selected row. When that dialog raises Ok, the new limits are saved either
 * for that goods alone or for every row in the grid, and then the grid is refreshed. A service
 * result of -1 shows a database error and leaves the grid unrefreshed.
 */
using System;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Stock;
using CarpaServer.Stock.Proxy;
using System.ComponentModel;
using System.Collections;
using Carpa.Collections;


namespace CarpaClient.Stock
{
    /// <summary>
    /// UpDownWarnSetupAction用于处理UpDownWarnSetupForm窗体的功能。
    /// </summary>
    public class UpDownWarnSetupAction : PageAction<UpDownWarnSetupForm, UpDownWarnSetupServiceProxy>
    {
        #region overrides
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 自定义事件
        internal void ShowData(object sender, EventArgs e)
        {
            IHashObject hash = Form.SaveData().Clone();
            // With no warehouse chosen, focus goes to the branch field if it is blank and to the
            // warehouse selector otherwise, and the grid is left unchanged.
            if (hash["ktypeid"].ToString() == "")
            {
                MessageBox.Show("请选择仓库信息！");
                if (Form.Branch.Text == "")
                    Form.Branch.Focus();
                else
                    Form.sKtype.Focus();
            }
            else
            {
                // The chosen goods id is also sent under the name parid in the query parameters.
                hash["parid"] = hash["ptypeid"];                               
                Form.GetControl<XWGrid>("UpDownWarnGrid").Clear();
                Form.GetControl<DataGrid>("UpDownWarnGrid").Pager.Refresh(hash);
            }
        }
        internal void WarnSetup(object sender, EventArgs e)
        {
            string szKtypeid, szPtypeid, pfullname, Uplimite, DownLimite;
            bool szSetAll;
            IHashObject hash = Form.UpDownWarnGrid.SelectedRowData;
            // Nothing happens unless a grid row is selected.
            if (hash == null) return;
            // The warehouse comes from the selector, while the goods id, name and current limits
            // come from the selected row and go to the dialog as page parameters.
            szKtypeid = Form.sKtype.Value.ToString(); ;
            szPtypeid = hash["ptypeid"].ToString();
            pfullname = hash["fullname"].ToString();
            Uplimite = hash["warnup"].ToString();
            DownLimite = hash["warndown"].ToString();
            WarnSetupAction WarnSet = new WarnSetupAction();
            WarnSet.PageParams.Add("ptypeid", szPtypeid);
            WarnSet.PageParams.Add("pfullname", pfullname);
            WarnSet.PageParams.Add("UpLimite", Uplimite);
            WarnSet.PageParams.Add("DownLimite", DownLimite);
            WarnSet.ExecuteModal();
            // The handler reuses the warehouse and goods ids read above and overwrites the limit
            // variables with the dialog's new values before saving.
            WarnSet.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                szSetAll = (bool)WarnSet.Form.SetAll.Value;
                Uplimite = WarnSet.Form.NewUpLimite.Value.ToString();
                DownLimite = WarnSet.Form.NewDownLimite.Value.ToString();
                if (szSetAll == true)
                {
                    // SetAll sends every row the grid returns from SaveData, with one warehouse id
                    // and one pair of limits for all of them.
                    IList szDataList = Form.UpDownWarnGrid.SaveData();                    
                    this.Service.WarnSetupMulti(szDataList, szKtypeid, Uplimite, DownLimite, result =>
                    {
                        if (result == -1)
                        {
                            MessageBox.Show("数据库操作失败！");
                            return;
                        }
                        Form.UpDownWarnGrid.Pager.Refresh();
                    });
                }
                else
                {
                    // Without SetAll, only the selected row's goods is updated.
                    this.Service.WarnSetup(szPtypeid, szKtypeid, Uplimite, DownLimite, result =>
                    {
                        if (result == -1)
                        {
                            MessageBox.Show("数据库操作失败！");
                            return;
                        }
                        Form.UpDownWarnGrid.Pager.Refresh();
                    }); 
                }
            };           
        }
        #endregion
        public UpDownWarnSetupAction(UpDownWarnSetupForm form)
            : base(form)
        {
        }
        public UpDownWarnSetupAction()
        {
        }
        protected override UpDownWarnSetupForm CreateForm()
        {
            return GamlReader.LoadForm<UpDownWarnSetupForm>("Stock/UpDownWarnSetup.gaml");
        }
    }
}
