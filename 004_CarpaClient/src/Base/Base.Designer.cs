using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer;
using CarpaClient.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CommonAttribute;


namespace CarpaClient.Base
{
	#region 单位管理

    public class UnitEditAction : PageAction<UnitEditForm, CarpaServer.Base.Proxy.UnitEditServiceProxy>
    {
        #region override method
        /// <summary>
        /// 显示表达式
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            if (this.PageParams.GetValue<string>("modifly", "") != "")
            {
                this.Form.Title = "单位修改";
                this.Form.title.Text = "单位修改";
            }
        }
        #endregion

        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject returnValue = this.Form.SaveData(false, true);
            bool ismodifly = this.PageParams.GetValue<string>("modifly", "") == "";
            Service.editUnit(returnValue, delegate(int onSuccess)
            {
                if (onSuccess < 0)
                {
                    MessageBox.Show("添加失败，请重试！");
                    this.Form.DoCancel();
                }
                else
                {
                    if (ismodifly)
                    {
                        this.Form.DataSource = null;
                        MessageBox.Show("添加成功！可继续添加下一个。");
                    }
                    else
                    {
                        MessageBox.Show("更新成功！");
                        this.Form.DoCancel();
                    }
                }
            });
        }

        public UnitEditAction(UnitEditForm form)
            : base(form)
        {
        }

        public UnitEditAction()
        {
        }

        protected override UnitEditForm CreateForm()
        {
            return GamlReader.LoadForm<UnitEditForm>("Base/UnitEdit.gaml");
        }

    }
    #endregion 单位管理


    [ExtendMapAttribute]
    public class SearchSelfDataTypeDataAction : PageAction<SearchSelfDataTypeDataForm, CarpaServer.Base.Proxy.SearchSelfDataTypeDataServiceProxy>
    {
        private IHashObject hrt;
        /// <summary>
        /// 获取返回的行数据
        /// </summary>
        public IHashObject ReturnValue
        {
            get { return hrt; }
            private set { hrt = value; }
        }
        #region override method
        /// <summary>
        /// 显示表达式
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        public void doSearch(object sender, System.EventArgs e)
        {
            PageParams["filter"] = (this.Form.txtSearch.Text ?? "").Trim();
            this.Form.grid.Pager.Refresh(PageParams);
        }
        public void doOK(object sender, System.EventArgs e)
        {
            //是否是多选
            if (this.Form.hhIsMultiple.Value != null && bool.Parse(this.Form.hhIsMultiple.Value.ToString()))
            {
                //拼接ID和名称
                var rowSelect = this.Form.grid.SelectedItems;
                UIUtils.CheckError(rowSelect == null || rowSelect.Count <= 0, "请选择基本项信息！");

                System.Text.StringBuilder idBuilder = new System.Text.StringBuilder();
                System.Text.StringBuilder nameBuilder = new System.Text.StringBuilder();
                System.Text.StringBuilder usercodeBuilder = new System.Text.StringBuilder();

                foreach (IHashObject item in rowSelect)
                {
                    idBuilder.AppendFormat("{0},", item["_id"]);
                    usercodeBuilder.AppendFormat("{0}；", item["usercode"]);
                    nameBuilder.AppendFormat("{0}；", item["fullname"]);
                }
                var rt = new HashObject();
                rt["_id"] = idBuilder.ToString().Substring(0, idBuilder.Length - 1);
                rt["usercode"] = usercodeBuilder.ToString().Substring(0, usercodeBuilder.Length - 1);
                rt["fullname"] = nameBuilder.ToString().Substring(0, nameBuilder.Length - 1);

                this.ReturnValue = rt;
            }
            else
            {
                IHashObject returnData = this.Form.grid.SelectedRowData;
                UIUtils.CheckError(returnData == null || returnData.Count <= 0, "请选择基本项信息！");
                this.ReturnValue = returnData;
            }
            this.Form.DoOk();
        }

        public SearchSelfDataTypeDataAction(SearchSelfDataTypeDataForm form)
            : base(form)
        {
        }

        public SearchSelfDataTypeDataAction()
        {
        }

        protected override SearchSelfDataTypeDataForm CreateForm()
        {
            return GamlReader.LoadForm<SearchSelfDataTypeDataForm>("Base/SearchSelfDataTypeData.gaml");
        }
    }
}
