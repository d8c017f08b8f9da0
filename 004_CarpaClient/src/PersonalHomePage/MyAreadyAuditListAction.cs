/*
 * Backs the already-audited list page: Initialize sizes myAuditingGrid to the host window,
 * CreateForm loads the layout from MyAreadyAuditList.gaml, and doShowAuditingBillPlateAlready
 * opens AuditingBillPlateAlreadyAction as an MDI page.
 */
using System;
using System.Windows;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.PersonalHomePage
{
    public class MyAreadyAuditListAction : Galbenia.Windows.Controls.PageAction<MyAreadyAuditListForm, CarpaServer.PersonalHomePage.Proxy.MyAreadyAuditListServiceProxy>
    {
        /// <summary>
        /// 覆盖Initialize函数。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Size aSize = UIUtils.ApplicationHostSize;
            // The grid width is the host width less 260, so a host 1280 wide gives a grid 1020
            // wide.
            Form.myAuditingGrid.Width = aSize.Width - 260; 
        
        }
        #region 事件函数
        internal void doShowAuditingBillPlateAlready(object sender, EventArgs e)
        {
            // The action is built from its type through ObjectFactory and kept only in a local, so
            // each call opens a fresh page.
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Auditing.AuditingBillPlateAlreadyAction));
                            
            action.ExecuteMDI();
        }
        #endregion
        #region "--构造函数--"
        public MyAreadyAuditListAction(MyAreadyAuditListForm form) : base(form) { }
        public MyAreadyAuditListAction() { }
        #endregion

        /// <summary>
        /// 创建一个业务单据的表单类。
        /// </summary>
        /// <returns>表单对象。</returns>
        protected override MyAreadyAuditListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<MyAreadyAuditListForm>("PersonalHomePage/MyAreadyAuditList.gaml");
        }
    }
}
