/*
 * A form whose Initialize copies the "content" page parameter into txtContent (empty when the
 * parameter is absent); the constructor builds the components and a StringBuilder.
 */
using System;
using System.Text;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
namespace CarpaClient.Common
{
    /// <summary>
    /// 晒单分享条码生成
    /// </summary>
    public partial class genCode : Form
    {
        StringBuilder sb = null;
        public override void Initialize()
        {
            base.Initialize();
            txtContent.Text = PageParams.GetValue<string>("content", "");
        }

        Uri uri = null;

        public genCode()
        {
            InitializeComponent();
            sb = new StringBuilder();
        }
    }
}
