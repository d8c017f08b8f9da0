/*
 * Fetches the billcode, carnumber and username edits and the grids gridone and gridtwo into
 * fields, then casts Action to QP_HisSaleInofAction; unlike its sibling forms, it attaches no
 * event handlers here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Vch
{
    public partial class QP_HisSaleInofForm : Form
    {
        protected override void InitializeAction()
        {

            this.billcode = base.GetControl<TextEdit>("billcode");
            this.carnumber = base.GetControl<TextEdit>("carnumber");
            this.username = base.GetControl<TextEdit>("username");
            this.gridone = base.GetControl<XWGrid>("gridone");
            this.gridtwo = base.GetControl<XWGrid>("gridtwo");

            QP_HisSaleInofAction _action = (QP_HisSaleInofAction)this.Action;
        }
    }
}
