/*
 * Moves a clicked shape to a random spot and keeps a click count per shape name, rewriting the
 * whole tally into tekst1 after each click.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace SilverlightApplication1
{
    public partial class leht3 : UserControl
    {
        Random r = new Random();
        Dictionary<string, int> hoidla = new Dictionary<string, int>();

        public leht3()
        {
            InitializeComponent();
        }

        private void hyppa(object sender, MouseButtonEventArgs e)
        {
            Shape s = sender as Shape;
            // Next(500) yields 0 to 499, so each position stays within a 500-pixel square.
            Canvas.SetLeft(s, r.Next(500));
            Canvas.SetTop(s, r.Next(500));

            // A name seen for the first time starts at 1.
            if (hoidla.ContainsKey(s.Name))
                hoidla[s.Name] += 1;
            else
                hoidla[s.Name] = 1;

            tekst1.Text = "";
            foreach (string k in hoidla.Keys)
                tekst1.Text += k + ": " + hoidla[k] + "\n";

        }
    }
}
