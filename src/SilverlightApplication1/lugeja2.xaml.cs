/*
 * Loads an XML list as soon as the page is created and draws a green 20-pixel circle on juur for
 * each isik element, placed by its x and y values.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace SilverlightApplication1
{
    public partial class lugeja2 : UserControl
    {
        WebClient klient = new WebClient();
        
        public lugeja2()
        {
            InitializeComponent();
            klient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(klient_DownloadStringCompleted);
            klient.DownloadStringAsync(new Uri("http://localhost:1356/SilverlightApplication1.Web/inimloetelu5.aspx"));
        }

        void klient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error != null) { MessageBox.Show((e.Error.InnerException ?? e.Error).Message); return; }
            // A response that is not well-formed XML throws here, inside the completion handler.
            XDocument doc = XDocument.Parse(e.Result);
            foreach(XElement isik in doc.Descendants("isik"))
            {
                // Shows each x value before its circle is added, one message box per element.
                MessageBox.Show(isik.Element("x").FirstNode.ToString());
                Ellipse ee = new Ellipse();
                ee.Width = 20;
                ee.Height = 20;
                ee.Fill = new SolidColorBrush(Colors.Green);
                // For example x 40 and y 15 put the circle's top-left corner at (40, 15); text
                // that isn't an integer makes Convert.ToInt32 throw.
                Canvas.SetLeft(ee, Convert.ToInt32(isik.Element("x").FirstNode.ToString()));
                Canvas.SetTop(ee, Convert.ToInt32(isik.Element("y").FirstNode.ToString()));
                juur.Children.Add(ee);
            }
        }
    }
}
