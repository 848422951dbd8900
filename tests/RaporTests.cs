/*
 * Drives the rapor class end to end. Each test builds the same 40-row sample report and either
 * prints it to a cups-pdf queue or opens its print preview. Printed PDFs are inspected with
 * pdfinfo, pdftotext and pdftoppm. In the preview, a WinForms timer clicks the toolbar while the
 * modal dialog's message loop runs on the same thread. Yazdir snapshots the PDF folder, runs the
 * print action and waits for a new, finished file; Sayfa and Koyu read one page's text or pixels
 * back. Test parallelization is off for the assembly, so the printer queue, the PDF folder and the
 * open forms serve one test at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dalnoRo.Tests
{
    public class RaporTests
    {
        /// <summary>
        /// cups-pdf is expected to write its output to the PDF folder under the user profile.
        /// </summary>
        static readonly string pdfKlasoru = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>40 rows at Y = 30 + 10·i mm, a fixed header text and line, a flowing line, rectangle and black image.</summary>
        internal static rapor OrnekRapor(int sinir)
        {
            rapor rapor = new rapor(true, true);
            rapor.yaziYazdirmaSiniri = sinir;
            rapor.ekleSabitYazi(new rapor.sabitYazi("Başlık", new Point(20, 10)));
            rapor.ekleSabitCizgi(new rapor.sabitCizgi(20, 190, 20, 20));
            for (int i = 0; i < 40; i++)
            {
                rapor.ekleYazi(new rapor.yazi("Satir" + i, new Point(20, 30 + 10 * i)));
                rapor.ekleExcelHucresi("Satir" + i, "A" + (i + 1), i == 0, false, 11);
            }
            rapor.ekleCizgi(new rapor.cizgi(20, 190, 25, 25));
            rapor.ekleDikgortgen(new rapor.dikdortgen(100, 40, 50, 20));
            Bitmap siyah = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(siyah)) g.Clear(Color.Black);
            rapor.ekleResim(new rapor.resim(siyah, new Rectangle(160, 70, 20, 10)));
            return rapor;
        }

        static string Yazdir(rapor rapor)
        {
            // Passes the report's print method as the action to run.
            return Yazdir(rapor.yazdir);
        }

        /// <summary>Runs yazdir and returns the PDF that the cups-pdf printer writes.</summary>
        static string Yazdir(Action yazdir)
        {
            Directory.CreateDirectory(pdfKlasoru);
            // The snapshot of existing files lets a PDF from an earlier run be told apart from
            // this one.
            var onceki = new HashSet<string>(Directory.GetFiles(pdfKlasoru));
            yazdir();
            // Polls at most 600 × 100 ms = 60 s.
            for (int bekle = 0; bekle < 600; bekle++)
            {
                Thread.Sleep(100);
                string yeni = Directory.GetFiles(pdfKlasoru, "*.pdf").FirstOrDefault(f => !onceki.Contains(f));
                // A new file counts only once the lpstat -o job list is empty and pdfinfo can read
                // a page count, so a half-written PDF is not returned.
                if (yeni != null && Calistir("lpstat", "-o").Trim() == "" && Calistir("pdfinfo", yeni).Contains("Pages:"))
                    return yeni;
            }
            // Reached only when no finished new PDF appears within the 60 s.
            throw new TimeoutException("the printer wrote no PDF");
        }

        internal static string Calistir(string program, string arguments)
        {
            var bilgi = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 };
            using (Process islem = Process.Start(bilgi))
            {
                // Reading standard output to the end before WaitForExit keeps a child with long
                // output from blocking on a full pipe.
                string cikti = islem.StandardOutput.ReadToEnd();
                islem.WaitForExit();
                return cikti;
            }
        }

        static string Sayfa(string pdf, int sayfa)
        {
            // -f and -l both set to the page number extract that one page, and "-" sends its text
            // to standard output.
            return Calistir("pdftotext", string.Format("-f {0} -l {0} {1} -", sayfa, pdf));
        }

        [Fact]
        public void Yazdir_sinirla_sayfalara_boler()
        {
            string pdf = Yazdir(OrnekRapor(200));
            // With a 200 mm limit the report must spread over exactly three pages.
            Assert.Matches("Pages: +3\n", Calistir("pdfinfo", pdf));
            string sayfa1 = Sayfa(pdf, 1), sayfa2 = Sayfa(pdf, 2), sayfa3 = Sayfa(pdf, 3);
            Assert.Contains("Başlık", sayfa3);
            // With rows at Y = 30 + 10·i mm, rows 0–17 (Y 30–200) are expected on page 1, rows
            // 18–34 on page 2 and the rest on page 3. Each name is matched with its newline so
            // that, for example, Satir1 does not match inside Satir18. The header text is checked
            // on the last page.
            Assert.Contains("Satir0\n", sayfa1);
            Assert.Contains("Satir17\n", sayfa1);
            Assert.DoesNotContain("Satir18\n", sayfa1);
            Assert.Contains("Satir18\n", sayfa2);
            Assert.Contains("Satir34\n", sayfa2);
            Assert.DoesNotContain("Satir35\n", sayfa2);
            Assert.Contains("Satir39\n", sayfa3);
            AkanCizgiDikdortgenVeResimCizili(pdf);
        }

        [Fact]
        public void Yazdir_sinirsiz_tek_sayfa_ve_genislik_korunur()
        {
            // A limit of 0 is expected to keep all 40 rows on one page.
            rapor rapor = OrnekRapor(0);
            string pdf = Yazdir(rapor);
            string bilgi = Calistir("pdfinfo", pdf);
            Assert.Matches("Pages: +1\n", bilgi);
            // 595 points is the width of portrait A4; printing the same report a second time must
            // not change it.
            Assert.Matches("Page size: +595 x", bilgi);
            AkanCizgiDikdortgenVeResimCizili(pdf);
            Assert.Matches("Page size: +595 x", Calistir("pdfinfo", Yazdir(rapor)));
        }

        [Fact]
        public void Ikinci_yazdirma_akan_cizgiyi_ve_dikdortgeni_birakmaz()
        {
            rapor rapor = OrnekRapor(200);
            // The first print's PDF is ignored; only the second must still carry the flowing line,
            // rectangle and image on page 1.
            Yazdir(rapor);
            string pdf = Yazdir(rapor);
            AkanCizgiDikdortgenVeResimCizili(pdf);
        }

        /// <summary>The report's flowing line (y = 25 mm), rectangle (top at 40 mm) and image (70 to 80 mm) are on page 1.</summary>
        static void AkanCizgiDikdortgenVeResimCizili(string pdf)
        {
            // Each probe point lies on the shape: the line runs at y = 25 mm from x 20 to 190, and
            // the rectangle's top edge spans x 100 to 150 at y = 40.
            Assert.True(Koyu(pdf, 100, 25), "flowing line");
            Assert.True(Koyu(pdf, 125, 40), "flowing rectangle");
            Assert.True(Koyu(pdf, 170, 75), "flowing image");
        }

        /// <summary>Whether page 1 of the PDF, rendered in grey at 72 dpi, is dark within 2 px of (x, y) mm.</summary>
        static bool Koyu(string pdf, double xMm, double yMm)
        {
            // A random file stem keeps each render apart from the others in the temp folder.
            string kok = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // -singlefile writes the file as the stem plus .pgm, with no page-number suffix; -gray
            // gives one byte a pixel.
            Calistir("pdftoppm", string.Format("-f 1 -l 1 -r 72 -gray -singlefile {0} {1}", pdf, kok));
            byte[] pgm = File.ReadAllBytes(kok + ".pgm");
            File.Delete(kok + ".pgm");
            // A binary PGM starts with "P5", the width, the height and the maximum value,
            // separated by whitespace. Splitting the first 20 bytes into at most 5 parts puts the
            // width at index 1 and the height at index 2.
            string[] baslik = System.Text.Encoding.ASCII.GetString(pgm, 0, 20).Split(new[] { ' ', '\n' }, 5);
            int genislik = int.Parse(baslik[1]), yukseklik = int.Parse(baslik[2]);
            // The pixel bytes fill the end of the file, so they start at the file length minus
            // width × height.
            int veri = pgm.Length - genislik * yukseklik;
            // Millimetres are turned into 72 dpi pixels: 100 mm → 283 px and 25 mm → 70 px.
            int x = (int)(xMm * 72 / 25.4), y = (int)(yMm * 72 / 25.4);
            for (int dy = -2; dy <= 2; dy++)
                for (int dx = -2; dx <= 2; dx++)
                    if (pgm[veri + (y + dy) * genislik + x + dx] < 160) return true;
            return false;
        }

        /// <summary>Opens the preview; on the first tick of the timer hands it to kontrol, then closes it with Çıkış.</summary>
        static void Onizle(rapor rapor, Action<Form, ToolStrip> kontrol)
        {
            // The Forms timer ticks on this thread, inside the message loop that the modal preview
            // runs.
            var zamanlayici = new System.Windows.Forms.Timer { Interval = 500 };
            Exception hata = null;
            zamanlayici.Tick += (s, e) =>
            {
                // Stopped first so the handler runs once, even while the check below is still
                // working.
                zamanlayici.Stop();
                // Single fails the tick unless exactly one preview dialog is open.
                Form onizleme = Application.OpenForms.OfType<PrintPreviewDialog>().Single();
                // Takes the dialog's second control as its toolstrip.
                ToolStrip araclar = (ToolStrip)onizleme.Controls[1];
                try { kontrol(onizleme, araclar); }
                catch (Exception ex) { hata = ex; }
                // Closing the form ends onizleme's modal loop, so execution continues after the
                // call below.
                araclar.Items["btnFormuKapat"].PerformClick();
            };
            zamanlayici.Start();
            rapor.onizleme();
            // The check's failure is raised again on the test's own call path.
            if (hata != null) throw hata;
        }

        [Fact]
        public void Onizleme_rapor_dugmeleriyle_acilir_ve_ikinci_kez_acilir()
        {
            rapor rapor = OrnekRapor(200);
            // The expected toolbar item names, in their order on the toolbar.
            string[] dugmeler = { "btnEkceleAktar", "btnMailGonder", "btnSayfaAyari", "btnYazdir", "btnFormuKapat" };
            Onizle(rapor, (onizleme, araclar) =>
            {
                Assert.Equal(dugmeler, araclar.Items.Cast<ToolStripItem>().Select(d => d.Name));
            });
            // Opening the same report a second time must again show the print button.
            Onizle(rapor, (onizleme, araclar) => Assert.NotNull(araclar.Items["btnYazdir"]));
        }

        [Fact]
        public void Sayfa_ayarinda_yatay_secilince_onizlemeden_yatay_yazdirir()
        {
            Form acilan = null;
            var zamanlayici = new System.Windows.Forms.Timer { Interval = 500 };
            zamanlayici.Tick += (s, e) =>
            {
                // Polls until a visible form other than the preview appears, which is the Page
                // Setup dialog opened by btnSayfaAyari.
                acilan = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !(f is PrintPreviewDialog));
                if (acilan == null) return;
                zamanlayici.Stop();
                // The ampersand is removed because it marks the keyboard mnemonic in the radio
                // button's text. The accept button is clicked in finally so the modal dialog
                // closes even when no Landscape button is found.
                try { Altlar(acilan).OfType<RadioButton>().Single(r => r.Text.Replace("&", "") == "Landscape").Checked = true; }
                finally { ((Button)acilan.AcceptButton).PerformClick(); }
            };
            string pdf = Yazdir(() => Onizle(OrnekRapor(200), (onizleme, araclar) =>
            {
                zamanlayici.Start();
                // The click blocks in the modal Page Setup dialog until the timer accepts it; only
                // then does btnYazdir print.
                araclar.Items["btnSayfaAyari"].PerformClick();
                araclar.Items["btnYazdir"].PerformClick();
            }));
            Assert.Equal("Page Setup", acilan.Text);
            string bilgi = Calistir("pdfinfo", pdf);
            Assert.Matches("Pages: +3\n", bilgi);
            // 841 × 595 points is A4 landscape.
            Assert.Matches("Page size: +841 x 595", bilgi);
            Assert.Contains("Satir0\n", Sayfa(pdf, 1));
        }

        [Fact]
        public void Mail_gonder_bos_alanlari_sorar_raporu_ekiyle_ve_silinince_eksiz_gonderir()
        {
            int bilgiler = 0, adim = 0;
            // A 300 ms timer walks the mail dialog through its steps: step 0 sends with the fields
            // as they are, step 1 fills the fields and sends, step 2 presses btnSil and sends, and
            // later ticks leave the dialog alone.
            var zamanlayici = new System.Windows.Forms.Timer { Interval = 300 };
            zamanlayici.Tick += (s, e) =>
            {
                // The last visible open form is taken as the one on top.
                Form ust = Application.OpenForms.Cast<Form>().Last(f => f.Visible);
                // Each "Mail Bilgi" message box is counted and closed.
                if (ust.Text == "Mail Bilgi")
                {
                    bilgiler++;
                    ust.Close();
                    return;
                }
                // Skips any other form, and stops acting once all three steps have run.
                if (ust.Text != "Mail Gönder" || adim == 3) return;
                if (adim == 1)
                {
                    ust.Controls.Find("txtEmailAdresim", true)[0].Text = "gonderen";
                    ust.Controls.Find("txtSifrem", true)[0].Text = "parola";
                    ust.Controls.Find("txtGonderilecekEmail", true)[0].Text = "muhasebe@example.com";
                    ust.Controls.Find("txtKonu", true)[0].Text = "Rapor";
                }
                if (adim++ == 2)
                    ((Button)ust.Controls.Find("btnSil", true)[0]).PerformClick();
                // BeginInvoke queues the click to run after this tick handler returns. Any modal
                // box the click opens then stays within reach of later ticks.
                ust.BeginInvoke(new Action(((Button)ust.Controls.Find("btnGonder", true)[0]).PerformClick));
            };
            int sira = SunucuTests.PostaSayisi();
            Onizle(OrnekRapor(200), (onizleme, araclar) =>
            {
                zamanlayici.Start();
                araclar.Items["btnMailGonder"].PerformClick();
                // This second click runs only after the first mail dialog has closed, because the
                // first click blocks in it.
                araclar.Items["btnMailGonder"].PerformClick();
            });
            zamanlayici.Stop();
            // Three "Mail Bilgi" boxes are expected across the steps.
            Assert.Equal(3, bilgiler);
            string posta = SunucuTests.Posta(sira + 1);
            Assert.Contains("From: gonderen@gmail.com", posta);
            Assert.Contains("To: muhasebe@example.com", posta);
            Assert.Contains("Sayfa1.xlsx", posta);
            // The next message, sent after btnSil, must carry no Sayfa1.xlsx attachment.
            Assert.DoesNotContain("Sayfa1.xlsx", SunucuTests.Posta(sira + 2));
        }

        static IEnumerable<Control> Altlar(Control ust)
        {
            // Yields every descendant control depth first, each parent before its children.
            return ust.Controls.Cast<Control>().SelectMany(alt => new[] { alt }.Concat(Altlar(alt)));
        }
    }
}
