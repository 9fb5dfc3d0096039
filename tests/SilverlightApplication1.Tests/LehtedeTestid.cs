/*
 * Drives each page of SilverlightApplication1 through the stub host: Kaivita starts the app with a
 * page name, Kask sends clicks and typing, and the checks read names, texts and Canvas positions.
 * Reader pages get a one-shot HTTP answer from Serveeri on localhost:1356, or no listener at all.
 * Captured standard output and error hold the pages' messages. Page state is read through Loe, and
 * Oota polls where a page changes later on its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using SilverlightHost;
using Xunit;

namespace SilverlightApplication1.Tests
{
    // One class, so that the tests that redirect standard output and error run one at a time.
    public class LehtedeTestid
    {
        readonly StringWriter valjund = new StringWriter(), vead = new StringWriter();

        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts with empty capture
        /// buffers.
        /// </summary>
        public LehtedeTestid()
        {
            Console.SetOut(valjund);
            Console.SetError(vead);
        }

        /// <summary>
        /// Only the first request is answered, with the text as UTF-8. Callers dispose the listener
        /// with using, which frees the prefix for the next test.
        /// </summary>
        static HttpListener Serveeri(string sisu)
        {
            var kuulaja = new HttpListener();
            kuulaja.Prefixes.Add("http://localhost:1356/SilverlightApplication1.Web/");
            kuulaja.Start();
            kuulaja.GetContextAsync().ContinueWith(t =>
            {
                byte[] baidid = Encoding.UTF8.GetBytes(sisu);
                t.Result.Response.OutputStream.Write(baidid, 0, baidid.Length);
                t.Result.Response.Close();
            });
            return kuulaja;
        }

        // Reads page state on the dispatcher's thread; an assert there would go to App's UnhandledException instead.
        static T Loe<T>(Func<T> lugemine)
        {
            T tulemus = default(T);
            Program.Tee(() => tulemus = lugemine());
            return tulemus;
        }

        /// <summary>
        /// Gives Left then Top for each name in turn; it calls Leia, so it runs inside Loe.
        /// </summary>
        static double[] Kohad(params string[] nimed) =>
            nimed.SelectMany(n => new[] { Canvas.GetLeft(Program.Leia(n)), Canvas.GetTop(Program.Leia(n)) }).ToArray();

        /// <summary>
        /// Polls the condition on the dispatcher thread until it holds, failing the test after
        /// 10000 milliseconds.
        /// </summary>
        static void Oota(Func<bool> tingimus) => Assert.True(SpinWait.SpinUntil(() => Loe(tingimus), 10000));

        [Fact]
        public void Lugeja2PanebIgaleIsikuleRoheliseRingi()
        {
            using (Serveeri("<inimesed><isik><x>50</x><y>80</y></isik><isik><x>120</x><y>40</y></isik></inimesed>"))
            {
                Program.Kaivita();
                var juur = (Canvas)Program.Leia("juur");
                Oota(() => juur.Children.Count == 2);
                // Each person's x and y become the Left and Top of a 20 by 20 green Ellipse, so
                // the two people give 50 80 120 40.
                Assert.Equal("50 80 120 40", Loe(() => string.Join(" ", juur.Children.Cast<Ellipse>()
                    .Where(e => e.Width == 20 && e.Height == 20 && e.Fill.Color.Equals(Colors.Green))
                    .SelectMany(e => new[] { Canvas.GetLeft(e), Canvas.GetTop(e) }))));
                Assert.Equal("50\n120\n", valjund.ToString());
            }
        }

        [Fact]
        public void Lugeja2IlmaServeritaNaitabViga()
        {
            Program.Kaivita();
            Oota(() => valjund.ToString() == "Connection refused (localhost:1356)\n");
            Assert.Equal("", vead.ToString());
            using (Serveeri("pole xml"))
            {
                Program.Kaivita();
                Oota(() => vead.ToString().StartsWith("throw new Error(\"Unhandled Error in Silverlight Application "));
            }
            // This read returns only if the dispatcher thread survived that error, which happens
            // only when App's UnhandledException handler marks it handled.
            Assert.NotNull(Loe(() => Program.Leia("juur")));
        }

        [Fact]
        public void Lugeja1NaitabTeadet()
        {
            using (Serveeri("Tere!"))
            {
                Program.Kaivita("leht=lugeja1");
                Program.Kask("click Loe");
                Oota(() => ((TextBlock)Program.Leia("tekst1")).Text == "Tere!");
            }
        }

        [Fact]
        public void Lugeja1IlmaServeritaNaitabViga()
        {
            Program.Kaivita("leht=lugeja1");
            Program.Kask("click nupp1");
            Oota(() => valjund.ToString() == "Connection refused (localhost:1356)\n");
        }

        [Fact]
        public void MainPageTervitab()
        {
            Program.Kaivita("leht=MainPage");
            // Kask returns only after the click has run, so output is compared without Oota. The
            // first click sees the TextBox's empty default text, giving "kuku, " with nothing
            // after it.
            Program.Kask("click Vajuta");
            Program.Kask("type tekst1 Mari");
            Program.Kask("click Vajuta");
            Assert.Equal("kuku, \nkuku, Mari\n", valjund.ToString());
        }

        [Fact]
        public void Leht2KasvatabRuutuJaPoorab()
        {
            Program.Kaivita("leht=leht2");
            double[] algus = null, nuud = null;
            Func<double[]> loe = () => new[] { Canvas.GetLeft(Program.Leia("ruut1")), Program.Leia("ruut1").Width, Program.Leia("ruut2").RenderTransform.Angle };
            Oota(() => (algus = loe())[1] > 3);
            Oota(() => (nuud = loe())[1] > algus[1]);
            double kasv = nuud[1] - algus[1];
            // For a width growth of kasv, ruut1's Left must fall by kasv and ruut2's angle rise by
            // 5 times kasv; a growth of 2 means Left down 2 and angle up 10.
            Assert.Equal(new[] { -kasv, 5 * kasv }, new[] { nuud[0] - algus[0], nuud[2] - algus[2] });
            // Both reads and the click run in one dispatcher action, so no other queued work can
            // move ruut1 between them; Edasi must shift it by exactly 50.
            Assert.Equal(50, Loe(() =>
            {
                double vasak = Canvas.GetLeft(Program.Leia("ruut1"));
                ((Button)Program.Leia("Edasi")).OnClick();
                return Canvas.GetLeft(Program.Leia("ruut1")) - vasak;
            }));
        }

        [Fact]
        public void Leht3LoebKlopsudeArvu()
        {
            Program.Kaivita("leht=leht3");
            foreach (string nimi in new[] { "ring1", "ring1", "ruut1" })
                Program.Kask("click " + nimi);
            Assert.Equal("ring1: 2\nruut1: 1\n", Loe(() => ((TextBlock)Program.Leia("tekst1")).Text));
            Assert.All(Loe(() => Kohad("ring1", "ruut1")), k => Assert.InRange(k, 0, 499));
        }

        [Fact]
        public void RuudustikLiigutabNuppuTuhjaKohta()
        {
            Program.Kaivita("leht=ruudustik");
            Program.Kask("click 15");
            Program.Kask("click 1");
            Assert.Equal("60 60 0 0", Loe(() => string.Join(" ", Kohad("15", "1"))));
        }
    }
}
