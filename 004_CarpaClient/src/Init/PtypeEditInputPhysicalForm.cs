namespace CarpaClient.Init
{
using Galbenia.Windows.Controls;
using CarpaClient.Report;
using GraspControls;
using System.Windows;
using System.Windows.Controls;
    public partial class PtypeEditInputPhysicalForm : Form
    {
    }
}
