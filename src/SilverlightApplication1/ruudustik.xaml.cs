/*
 * Builds a sliding puzzle of N by N cells holding numbered buttons with one empty cell; clicking a
 * button slides it into an adjacent empty cell. kujundid mirrors the layout, with null marking the
 * empty cell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverlightApplication1
{
    public partial class ruudustik : UserControl
    {
        private Button[,] kujundid = new Button[N, N];
        
        private const int N = 4; // ruutude arv ühes reas
        private const int D = 20; // ühe ruudu pikkus pikslites

        public ruudustik()
        {
            InitializeComponent();
            
            // LISA NUPUD
            for (int r = 0; r < N; r++)
              for (int v = 0; v < N; v++)
                if (r != N - 1 || v != N - 1)  
                {
                    Button uusNupp = new Button();
                    uusNupp.Content = r * N + v + 1;
                    kujundid[r, v] = uusNupp;
                    uusNupp.Width = D;
                    uusNupp.Height = D;
                    this.juur.Children.Add(uusNupp);
                    Canvas.SetLeft(uusNupp, v * D);
                    Canvas.SetTop(uusNupp, r * D);
                    uusNupp.Click += kujund_Click;
                }
        }

        private bool prooviLiikuda(UIElement kujund, int vrida, int vveerg, int rida, int veerg)
        {
            // Targets outside the grid are rejected before the array is indexed.
            if (rida < 0 || rida >= N || veerg < 0 || veerg >= N) return false;

            if (kujundid[rida, veerg] == null)
            {
                Canvas.SetLeft(kujund, veerg * D);
                Canvas.SetTop(kujund, rida * D);
                kujundid[rida, veerg] = kujund as Button;
                kujundid[vrida, vveerg] = null;
            }
            return true;
        }

        private void kujund_Click(object sender, RoutedEventArgs e)
        {
            UIElement kujund = sender as UIElement;

            // Dividing the canvas offset by D recovers the cell, e.g. top 40 gives row 2.
            int rida = (int)Math.Round(Canvas.GetTop(kujund) / D);
            int veerg = (int)Math.Round(Canvas.GetLeft(kujund) / D);

            // With a single empty cell, at most one of these calls moves the button: after a move
            // the only empty cell is the one just left, which none of the other targets is.
            prooviLiikuda(kujund, rida, veerg, rida + 1, veerg);
            prooviLiikuda(kujund, rida, veerg, rida - 1, veerg);
            prooviLiikuda(kujund, rida, veerg, rida, veerg + 1);
            prooviLiikuda(kujund, rida, veerg, rida, veerg - 1);
        }
    }
}
