/*
 * Internal fields of QP_HisSaleInofForm for three text edits and two grids, assigned in that
 * form's InitializeAction.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Vch
{
    public partial class QP_HisSaleInofForm
    {
        internal TextEdit billcode;
        internal TextEdit carnumber;
        internal TextEdit username;
        internal XWGrid gridone;
        internal XWGrid gridtwo;
    }
}
