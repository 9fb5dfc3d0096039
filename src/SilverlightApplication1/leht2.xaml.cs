/*
 * Animates ruut1 on a timer: each tick grows it, moves it left and turns tr1 further, while the
 * button pushes it back right; rx holds its current left position for both.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverlightApplication1
{
    public partial class leht2 : UserControl
    {
        int rx = 10;
        int a = 3;
        int nurk = 20;

        public leht2()
        {
            InitializeComponent();

            System.Windows.Threading.DispatcherTimer kell = new System.Windows.Threading.DispatcherTimer();
            kell.Interval = new TimeSpan(0, 0, 0, 0, 100);
            kell.Tick += kell_Tick;
            kell.Start();
        }

        void kell_Tick(object sender, EventArgs e)
        {
            // Starting from 10, 3 and 20, the first tick gives left 9, side 4 and angle 25.
            rx -= 1;
            a += 1;
            ruut1.Width = a;
            ruut1.Height = a;
            Canvas.SetLeft(ruut1, rx);

            nurk += 5;
            tr1.Angle = nurk;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            rx += 50;
            Canvas.SetLeft(ruut1, rx);
        }
    }
}
