/*
 * Code-behind for a mail-composing control: the send button handler collects the trimmed receiver,
 * copy-to and subject texts and the content editor's XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Email
{
    public partial class SendMail : UserControl
    {
        public SendMail()
        {
            InitializeComponent();
        }

        private void sendmailbtn_Click(object sender, RoutedEventArgs e)
        {
            string strreceiver = receiver.Text.Trim();
            string strcopyto = copyto.Text.Trim();
            string strmailobject = mailobject.Text.Trim();
            string strmailcontent = mailcontent.Xaml;


        }
    }
}
