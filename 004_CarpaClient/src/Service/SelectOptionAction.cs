/*
 * Sets up a batch operator-selection form. When the POS start flag in UserConfig is off, the "all"
 * option is relabelled as a batch change of every operator's rights on the current list (super
 * users excepted), and the pos option is hidden. The "all" option is hidden for every user whose
 * UserID is not "00001". The form is loaded from the Service/SelectOption.gaml layout.
 */
using SelneFen.Service;
namespace CarpaClient.Service
{
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Service.Proxy;
    using CommonAttribute;

    /// <summary>
    /// 批量选择操作员
    /// </summary>
    [CommonAttribute.ExtendMap]
    public class SelectOptionAction : PageAction<SelectOptionForm,SelectOptionServiceProxy>
    {
        /// <summary>
        /// 参数的初始化
        /// </summary>
        public override void  Initialize()
        {
            base.Initialize();
            if (!UserConfig.IsPosStart)
            {
                this.Form.all.Text = "批量修改当前列表的所有操作员权限（超级用户除外）";
                this.Form.pos.IsVisible=false;
            }
            // The two checks run independently, so for any other user "all" is hidden even after
            // it has been relabelled.
            if (UserInfo.UserID != "00001")
            {
                this.Form.all.IsVisible = false;
            }
        
        }

        /// <summary>
        /// 批量选择操作员构造
        /// </summary>
        /// <param name="form"></param>       
        public SelectOptionAction(SelectOptionForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 批量选择操作员构造
        /// </summary>
        public SelectOptionAction()
            : base()
        {        
        }

        #region IPageAction 成员

        /// <summary>
        /// 批量选择操作员
        /// </summary>
        protected override SelectOptionForm CreateForm()
        {
            SelectOptionForm form = GamlReader.LoadForm<SelectOptionForm>("Service/SelectOption.gaml");            
            return form;

           
        }      

        #endregion
    }
}
