using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dalnoRo.Tests
{
    /// <summary>Run through stubs/sunucular.sh, whose stand-ins answer for the servers that the code names.</summary>
    public class SunucuTests
    {
        static readonly string postaKlasoru = Environment.GetEnvironmentVariable("POSTA_KLASORU");

        /// <summary>Waits for the SMTP stand-in's message number sira and returns it.</summary>
        internal static string Posta(int sira)
        {
            // Waits at most 300 × 100 ms = 30 s; if the file never appears, ReadAllText throws.
            string dosya = Path.Combine(postaKlasoru, sira + ".eml");
            for (int bekle = 0; bekle < 300 && !File.Exists(dosya); bekle++)
                Thread.Sleep(100);
            return File.ReadAllText(dosya);
        }

        internal static int PostaSayisi()
        {
            // Only .eml files are counted, so logins.txt does not shift the numbering.
            return Directory.GetFiles(postaKlasoru, "*.eml").Length;
        }

        [Fact]
        public void Doviz_kurlari_today_xml_den_gelir_gelmezse_1_olur()
        {
            // In tr-TR the comma is the decimal separator, while the file uses dots, yet the rates
            // must still come out as 34.5012 and so on.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            string today = Path.Combine(Environment.GetEnvironmentVariable("DOVIZ_KLASORU"), "kurlar", "today.xml");
            File.WriteAllText(today, "<Tarih_Date><Currency Kod=\"EUR\"><ForexBuying>36.2011</ForexBuying><ForexSelling>36.2663</ForexSelling></Currency>"
                + "<Currency Kod=\"USD\"><ForexBuying>34.5012</ForexBuying><ForexSelling>34.5634</ForexSelling></Currency></Tarih_Date>");
            bilgiler.dovizVerileri.dovizVerileriniguncelle();
            Assert.Equal(34.5012, bilgiler.dovizVerileri.dDolaralis, 4);
            Assert.Equal(34.5634, bilgiler.dovizVerileri.dDolarsatis, 4);
            Assert.Equal(36.2011, bilgiler.dovizVerileri.dEuroalis, 4);
            Assert.Equal(36.2663, bilgiler.dovizVerileri.dEurosatis, 4);
            // A refresh under en-US must give the same values.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            bilgiler.dovizVerileri.dovizVerileriniguncelle();
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            Assert.Equal(34.5012, bilgiler.dovizVerileri.dDolaralis, 4);

            // With the file gone, all four rates must fall back to 1.
            File.Delete(today);
            bilgiler.dovizVerileri.dovizVerileriniguncelle();
            Assert.Equal(new double[] { 1, 1, 1, 1 }, new[] { bilgiler.dovizVerileri.dDolaralis, bilgiler.dovizVerileri.dDolarsatis, bilgiler.dovizVerileri.dEuroalis, bilgiler.dovizVerileri.dEurosatis });
        }

        [Fact]
        public void Internet_var()
        {
            Assert.True(guvenlikVeKontrol.internetVarmi());
        }

        [Fact]
        public void Mail_ekiyle_ve_eksiz_gider()
        {
            string ek = Path.Combine(Path.GetTempPath(), "aylik-rapor.txt");
            File.WriteAllText(ek, "rapor");
            int sira = PostaSayisi();
            Assert.True(islemler.mailGonder("gonderen@gmail.com", "parola", "alici@example.com", "Aylik rapor", "Rapor ektedir.", ek));
            string posta = Posta(sira + 1);
            Assert.Contains("From: gonderen@gmail.com", posta);
            Assert.Contains("To: alici@example.com", posta);
            Assert.Contains("Subject: Aylik rapor", posta);
            Assert.Contains("Rapor ektedir.", posta);
            Assert.Contains("aylik-rapor.txt", posta);
            Assert.Contains("gonderen@gmail.com", File.ReadAllText(Path.Combine(postaKlasoru, "logins.txt")));

            Assert.True(islemler.mailGonder("gonderen@gmail.com", "parola", "alici@example.com", "Eksiz", "Eki yok.", ""));
            posta = Posta(sira + 2);
            Assert.Contains("Eki yok.", posta);
            // An empty attachment path must give a message with no attachment part.
            Assert.DoesNotContain("attachment", posta);
        }

        [Fact]
        public void Mail_sunucu_reddederse_false_doner()
        {
            string ek = Path.Combine(Path.GetTempPath(), "buyuk-rapor.bin");
            // 25 << 20 = 26,214,400 bytes grows in base64 to 34,952,536 bytes, above 33,554,432.
            File.WriteAllBytes(ek, new byte[25 << 20]); // base64'te sunucunun 32 MB sınırını aşar
            int sayi = PostaSayisi();
            Assert.False(islemler.mailGonder("gonderen@gmail.com", "parola", "alici@example.com", "Buyuk rapor", "Rapor ektedir.", ek));
            // An unchanged count shows that the rejected message was not stored.
            Assert.Equal(sayi, PostaSayisi());
            File.Delete(ek);
        }

        [Fact]
        public void Excele_aktarim_hucreleri_listeler()
        {
            rapor rapor = RaporTests.OrnekRapor(200);
            string dosya = Path.Combine(Application.StartupPath, "Sayfa1.xlsx");
            File.Delete(dosya);
            rapor.exceleAktar(true);
            string[] satirlar = File.ReadAllLines(dosya);
            // Each line holds one cell, tab-separated: address, value, bold, underline and size.
            // A1 is bold because OrnekRapor passes i == 0 as bold.
            Assert.Equal(40, satirlar.Length);
            Assert.Equal("A1\tSatir0\tTrue\tFalse\t11", satirlar[0]);
            Assert.Equal("A40\tSatir39\tFalse\tFalse\t11", satirlar[39]);

            TextWriter konsol = Console.Out;
            var excel = new StringWriter();
            Console.SetOut(excel);
            try { rapor.exceleAktar(false); }
            finally { Console.SetOut(konsol); }
            // That console listing must match the file saved by the first call.
            Assert.Equal(File.ReadAllText(dosya), excel.ToString());
        }
    }
}
