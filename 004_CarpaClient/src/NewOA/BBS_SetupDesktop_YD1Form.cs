/*
 * Wires a setup form to BBS_SetupDesktop_YD1Action through a radio list's Change event, the grid's
 * BeforeDataBind event and the OK and advanced buttons.
 */
namespace CarpaClient.NewOA
{
    using System;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;

    public class BBS_SetupDesktop_YD1Form : Form
    {
        internal RadioButtonList radioMenuList;
        internal XWGrid grid;
        internal Button btnOK;
        internal Button btnAdvanced;

        protected override void InitializeAction()
        {
            radioMenuList = base.GetControl<RadioButtonList>("radioMenuList");
            grid = base.GetControl<XWGrid>("grid");
            btnOK = base.GetControl<Button>("btnOK");
            btnAdvanced = base.GetControl<Button>("btnAdvanced");
            BBS_SetupDesktop_YD1Action _this = (BBS_SetupDesktop_YD1Action)base.Action;
            radioMenuList.Change += _this.doChange;
            grid.BeforeDataBind += _this.doBeforeDataBind;
            // doAdvanced handles both this grid double-click and btnAdvanced clicks, so the two
            // take the same path through the action.
            grid.NonNextLayerDoubleClick += _this.doAdvanced;
            btnOK.Click += _this.doOK;
            btnAdvanced.Click += _this.doAdvanced;
        }
    }
}
