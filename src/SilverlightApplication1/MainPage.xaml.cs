/*
 * Page whose Button_Click handler pops up a message box joining a fixed word with whatever text
 * tekst1 currently holds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SilverlightApplication1
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("kuku, " + tekst1.Text);
        }
    }
}
