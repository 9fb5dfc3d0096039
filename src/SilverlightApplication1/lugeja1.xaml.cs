/*
 * Downloads a text file when nupp1 is clicked and shows its contents in tekst1, or a message box
 * with the failure reason.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverlightApplication1
{
    public partial class lugeja1 : UserControl
    {
        public lugeja1()
        {
            InitializeComponent();
        }

        private void nupp1_Click(object sender, RoutedEventArgs e)
        {
            // A fresh client per click, so repeated clicks start independent downloads.
            WebClient klient = new WebClient();
            klient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(klient_DownloadStringCompleted);
            klient.DownloadStringAsync(new Uri("http://localhost:1356/SilverlightApplication1.Web/teade.txt"));
        }

        void klient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Prefers the inner exception's message, falling back to the outer one, and leaves
            // tekst1 unchanged.
            if (e.Error != null) { MessageBox.Show((e.Error.InnerException ?? e.Error).Message); return; }
            tekst1.Text = e.Result;
        }
    }
}
