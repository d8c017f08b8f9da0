/*
 * Declares the system check form's markup binding: its type, its label resource and the URL that
 * opens it with XTTYAction, plus the score bar element and its change hook.
 */
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

namespace CarpaClient.Tray
{
    [GamlForm(Type="form", 
              Label="System.TrayDiary.Borrow@Label", 
              Url="ControlPanel/System/TrayDiary/XTTY?auto=0&url=Tray/XTTYAction")]
    public partial class XTTYForm : GamlForm
    {
        public XTTYForm()
        {
            InitializeComponent();
        }

        [GamlElement]
        public ScoreBar ScoreBar;

        [GamlElement("ScoreBar:change", Type = "StaticMethod")]
        public void scoreChange()
        {

        }
    }
}
