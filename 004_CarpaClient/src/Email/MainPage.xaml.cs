/*
 * Shows a SendMail control inside the page's targetframe once the page initializes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
namespace CarpaClient.Email
{
    public partial class MainPage : Form
    {
        public MainPage()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            base.Initialize();

            // Runs after base.Initialize(), and each call replaces the frame's child with a new
            // SendMail.
            this.targetframe.Child = new SendMail();
        }
    }
}
