/*
 * Sets up a template-message settings form with two grids, a templateId box with a load button, a
 * TemplateMessage memo and ten buttons in all. InitializeAction stores the controls in internal
 * fields and sends Loading to DoLoading, btnLoad to btnLoadClick and OkBtn to OkBtnClick. The
 * other eight buttons all go to one shared HolderBtnClick.
 */
namespace CarpaClient.WeiXinPublic
{
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System;
    using Galbenia.Windows.Controls;

    public partial class WxTemplateMessageSetForm : Form
    {
        /// <summary>
        /// The class is partial, so other declarations of WxTemplateMessageSetForm may add members;
        /// this part only binds controls and events.
        /// </summary>
        internal XWGrid WxGrid;
        internal XWGrid WxMessageGrid;
        internal GraspControls.GraspTextEdit templateId;
        internal GraspControls.GraspButton btnLoad;
        internal GraspControls.GraspMemoEdit TemplateMessage;
        internal GraspControls.GraspButton HolderBtn;
        internal GraspControls.GraspButton WeiNoBtn;
        internal GraspControls.GraspButton ConsumeDateBtn;
        internal GraspControls.GraspButton IntegralBtn;
        internal GraspControls.GraspButton WcljfBtn;
        internal GraspControls.GraspButton totalBtn;
        internal GraspControls.GraspButton SaveConsumeTotalBtn;
        internal GraspControls.GraspButton CurSaveBtn;
        internal GraspControls.GraspButton OkBtn;

        protected override void InitializeAction()
        {
            this.WxGrid = this.GetControl<XWGrid>("WxGrid");
            this.WxMessageGrid = this.GetControl<XWGrid>("WxMessageGrid");
            this.templateId = this.GetControl<GraspControls.GraspTextEdit>("templateId");
            this.btnLoad = this.GetControl<GraspControls.GraspButton>("btnLoad");
            this.TemplateMessage = this.GetControl<GraspControls.GraspMemoEdit>("TemplateMessage");
            this.HolderBtn = this.GetControl<GraspControls.GraspButton>("HolderBtn");
            this.WeiNoBtn = this.GetControl<GraspControls.GraspButton>("WeiNoBtn");
            this.ConsumeDateBtn = this.GetControl<GraspControls.GraspButton>("ConsumeDateBtn");
            this.IntegralBtn = this.GetControl<GraspControls.GraspButton>("IntegralBtn");
            this.WcljfBtn = this.GetControl<GraspControls.GraspButton>("WcljfBtn");
            this.totalBtn = this.GetControl<GraspControls.GraspButton>("totalBtn");
            this.SaveConsumeTotalBtn = this.GetControl<GraspControls.GraspButton>("SaveConsumeTotalBtn");
            this.CurSaveBtn = this.GetControl<GraspControls.GraspButton>("CurSaveBtn");
            this.OkBtn = this.GetControl<GraspControls.GraspButton>("OkBtn");


            #region event
            var action = (WxTemplateMessageSetAction)this.Action;
            this.Loading += new EventHandler(action.DoLoading);
            this.btnLoad.Click += new EventHandler(action.btnLoadClick);
            // HolderBtn, WeiNoBtn, ConsumeDateBtn, IntegralBtn, WcljfBtn, totalBtn,
            // SaveConsumeTotalBtn and CurSaveBtn all share HolderBtnClick, so inside it the sender
            // argument is what identifies the pressed button.
            this.HolderBtn.Click += new EventHandler(action.HolderBtnClick);
            this.WeiNoBtn.Click += new EventHandler(action.HolderBtnClick);
            this.ConsumeDateBtn.Click += new EventHandler(action.HolderBtnClick);
            this.IntegralBtn.Click += new EventHandler(action.HolderBtnClick);
            this.WcljfBtn.Click += new EventHandler(action.HolderBtnClick);
            this.totalBtn.Click += new EventHandler(action.HolderBtnClick);
            this.SaveConsumeTotalBtn.Click += new EventHandler(action.HolderBtnClick);
            this.CurSaveBtn.Click += new EventHandler(action.HolderBtnClick);
            // OkBtn is the only button besides btnLoad with a handler of its own. Neither grid,
            // templateId nor TemplateMessage gets a handler in this method.
            this.OkBtn.Click += new EventHandler(action.OkBtnClick);
            #endregion
        }
    }
}
