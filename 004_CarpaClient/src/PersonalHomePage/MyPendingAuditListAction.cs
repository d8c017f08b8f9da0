/*
 * Backs the pending-audit list page: Initialize sizes myAuditingGrid from the host window,
 * CreateForm loads MyPendingAuditList.gaml, and doAuditingBillPlate opens AuditingBillPlateAction
 * as an MDI page.
 */
using System;
using System.Windows;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.PersonalHomePage
{
    public class MyPendingAuditListAction : Galbenia.Windows.Controls.PageAction<MyPendingAuditListForm, CarpaServer.PersonalHomePage.Proxy.MyPendingAuditListServiceProxy>
    {
        /// <summary>
        /// 覆盖Initialize函数。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Size aSize = UIUtils.ApplicationHostSize;
            // The width is set once, after base.Initialize, from the host size at that moment; a
            // host 1024 wide gives a grid 764 wide.
            Form.myAuditingGrid.Width =  aSize.Width - 260; 
           
        }
        #region 事件函数
        /// <summary>
        /// Ignores sender and e; every call creates and opens a new AuditingBillPlateAction page.
        /// </summary>
        public void doAuditingBillPlate(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Auditing.AuditingBillPlateAction));
            
            action.ExecuteMDI();
        }
        #endregion
        #region "--构造函数--"
        public MyPendingAuditListAction(MyPendingAuditListForm form) : base(form) { }
        public MyPendingAuditListAction() { }
        #endregion

        /// <summary>
        /// 创建一个业务单据的表单类。
        /// </summary>
        /// <returns>表单对象。</returns>
        protected override MyPendingAuditListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<MyPendingAuditListForm>("PersonalHomePage/MyPendingAuditList.gaml");
        }
    }
}
