namespace CarpaClient.Pos
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Pos;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Browser;
    using System.Windows.Controls;

    /// <summary>
    /// POS_列表界面行为类
    /// </summary>
    public class PosListAction : PageAction<PosListForm, CarpaServer.Pos.Proxy.PosListServiceProxy>
    {

        /// <summary>
        /// Initialize方法。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.employeeAdministrator, " AND exists(SELECT ETypeID FROM LoginUser WHERE LoginUser.ETypeID LIKE a.TypeID + '%' )");
        }

        #region Handle Events                                  // 处理事件
		
		internal void doEtypeSelectorEnterPress(object sender, EventArgs e, IHashObject result)
        {
            if (result == null) return;

            IList datas = (IList)result["returndata"];
            string eTypeID = ((IHashObject)datas[0]).GetValue<string>("etypeid");
            string eFullName = ((IHashObject)datas[0]).GetValue<string>("efullname");
            this.Form.employeeAdministrator.Value = eTypeID;
            this.Form.employeeAdministrator.Text = eFullName;
        }

        void ShowData(){
            this.Form.GetControl<XWGrid>("grid").Clear();
            IHashObject hashPos = Form.SaveData();
            XWGrid grid = (XWGrid)Form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid");
            if (grid != null) grid.Pager.Refresh(hashPos);
        }

        internal void doShowData(object sender, EventArgs e)
        {
            ShowData();
        }		
				
				
		internal void doAdd(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.PageAction pageAction = new Pos.PosAddAction();
            pageAction.ExecuteModal();

            Galbenia.Windows.Controls.Form form = pageAction.Form;

            form.Closed += delegate(object sender2, EventArgs e2)
            {
                ShowData();
            };
        }	

		internal void doEdit(object sender, EventArgs e)
        {
            if (!this.Form.btnEdit.IsEnabled) return;
            Galbenia.Windows.Controls.PageAction pageAction = new Pos.PosAddAction();
            IHashObject hashPos = this.Form.GetControl<XWGrid>("grid").SelectedRowData;
            if (hashPos != null)
            {
                string strPosID = hashPos.GetValue<string>("posid", "");
                if (!String.IsNullOrEmpty(strPosID) && strPosID != "")
                {
                    pageAction.PageParams["posid"] = strPosID;
                    pageAction.ExecuteModal();

                    Galbenia.Windows.Controls.Form form = pageAction.Form;

                    form.Ok += delegate(object sender2, CancelEventArgs e2)
                    {
                        ShowData();
                    };
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("请选择要修改的POS");
                }
            }
            else
            {
                Galbenia.Windows.Common.MessageBox.Show("没有可以修改的POS");
            }
        }
				
		internal void doDelete(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.PageAction pageAction = new Pos.PosAddAction();
            IHashObject hashPos = this.Form.GetControl<XWGrid>("grid").SelectedRowData;
            if (hashPos != null)
            {
                string strPosID = hashPos.GetValue<string>("posid", "");
                if (!String.IsNullOrEmpty(strPosID) && strPosID != "")
                {
                    MessageBoxConfirm.ConfirmOk("您确定要删除该条POS记录吗?",
                        ()=>{
                             Service.Delete(strPosID, delbool =>
                            {
                                if (delbool)
                                {
                                    ShowData();
                                }
                                else
                                    Galbenia.Windows.Common.MessageBox.Show("删除失败，已使用的POS登记无法删除");

                            });
                        });

                   
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("请选择要删除的POS");
                }
            }
            else
            {
                Galbenia.Windows.Common.MessageBox.Show("没有可以删除的POS");
            }
        }

        internal void doEditPwd(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.PageAction pageAction = new Pos.PosEditPwdAction();
            IHashObject hashPos = this.Form.GetControl<XWGrid>("grid").SelectedRowData;
            if (hashPos != null)
            {
                string strPosID = hashPos.GetValue<string>("posid", "");
                if (!String.IsNullOrEmpty(strPosID) && strPosID != "")
                {
                    pageAction.PageParams["posid"] = strPosID;
                    pageAction.ExecuteModal();

                    Galbenia.Windows.Controls.Form form = pageAction.Form;
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("请选择要修改的POS,进行密码修改");
                }
            }
            else
            {
                Galbenia.Windows.Common.MessageBox.Show("没有可以修改的POS");
            }
        }
        #endregion
        #region Constructors                                    // 构造方法

        /// <summary>
        /// 初始化 PosListAction 类的新实例。
        /// </summary>
        public PosListAction(PosListForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 初始化 PosListAction 类的新实例。
        /// </summary>
        public PosListAction()
        {
        }

        #endregion

        #region Create Form                                     // 创建窗体

        /// <summary>
        /// 创建窗体。
        /// </summary>
        /// <returns>创建的窗体对象。</returns>
        protected override PosListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PosListForm>("Pos/PosList.gaml");
        }
        #endregion
    }
}
