/*
 * Unit-checks the standalone helpers: ConfigHelper's per-exe appSettings file, the two ciphers,
 * the keyboard filters, culture-bound number formatting, number-to-words, the numeric and text
 * utilities, the image byte round trip, and the yardim assembly's bitmap resources. Each test
 * calls static methods directly and compares their results. The tests that parse or format numbers
 * set the thread culture to tr-TR first.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using dalnoRo;
using Xunit;

namespace dalnoRo.Tests
{
    public class YardimciTests
    {
        [Fact]
        public void ConfigHelper_exe_config_ayarlari()
        {
            // An empty file with a unique name stands as the executable whose .config the helper
            // reads and writes.
            string exe = Path.Combine(Path.GetTempPath(), "dalnoRo-" + Guid.NewGuid().ToString("N") + ".exe");
            File.WriteAllText(exe, "");
            try
            {
                // Before any setting is written, ReadAllSettings gives null, a missing key reads
                // as "" and IsExists is false.
                Assert.Null(ConfigHelper.ReadAllSettings(exe));
                Assert.Equal("", ConfigHelper.ReadSetting(exe, "yok"));
                Assert.False(ConfigHelper.IsExists(exe, "yok"));

                ConfigHelper.AddUpdateAppSettings(exe, "veritabani", "eski");
                // The second call overwrites the value, so three calls leave two keys.
                ConfigHelper.AddUpdateAppSettings(exe, "veritabani", "yeni");
                ConfigHelper.AddUpdateAppSettings(exe, "yazici", "PDF");
                Assert.Equal("yeni", ConfigHelper.ReadSetting(exe, "veritabani"));
                Assert.True(ConfigHelper.IsExists(exe, "yazici"));
                Assert.Equal(2, ConfigHelper.GetCount(exe));
                // ReadWithStarts matches by key prefix: "veri" selects only veritabani.
                Assert.Equal(new[] { "veritabani" }, ConfigHelper.ReadWithStarts(exe, "veri").Keys);
                Assert.Equal(2, ConfigHelper.ReadAllSettings(exe).Count);

                ConfigHelper.RemoveKey(exe, "veritabani");
                Assert.Equal("", ConfigHelper.ReadSetting(exe, "veritabani"));
                Assert.Equal(1, ConfigHelper.GetCount(exe));
                // After RemoveAll, ReadAllSettings gives null again, as before any setting was
                // written.
                ConfigHelper.RemoveAll(exe);
                Assert.Null(ConfigHelper.ReadAllSettings(exe));
            }
            finally
            {
                // Both the empty exe and the .config the helper created are deleted.
                File.Delete(exe);
                File.Delete(exe + ".config");
            }
        }

        [Fact]
        public void Bilgiler_makine_bilgileri()
        {
            Assert.True(IPAddress.TryParse(bilgiler.ip_al(), out _));
            Assert.Equal(Environment.MachineName, bilgiler.bilgisayar_adını_ogren());
            // Only containment of the user name is required.
            Assert.Contains(Environment.UserName, bilgiler.kullanici_adını_ogren());
        }

        [Fact]
        public void Aes_ayni_sifreyle_cozulur_baska_sifreyle_cozulmez()
        {
            string sifreli = guvenlikVeKontrol.aesSifrele("Gizli rapor 2017", "parola123");
            Assert.NotEqual("Gizli rapor 2017", sifreli);
            Assert.Equal("Gizli rapor 2017", guvenlikVeKontrol.aesSifrecoz(sifreli, "parola123"));
            string yanlis;
            // A wrong password may throw CryptographicException or decode to other text; either
            // way it must not give the plaintext back.
            try { yanlis = guvenlikVeKontrol.aesSifrecoz(sifreli, "baskaParola"); }
            catch (CryptographicException) { yanlis = null; }
            Assert.NotEqual("Gizli rapor 2017", yanlis);
            // Turkish letters must survive the round trip.
            Assert.Equal("Şifreli ğüç", guvenlikVeKontrol.aesSifrecoz(guvenlikVeKontrol.aesSifrele("Şifreli ğüç", "parola123"), "parola123"));
        }

        [Fact]
        public void Cydatro_ayni_anahtarla_geri_doner()
        {
            string sifreli = guvenlikVeKontrol.cydatroSifrele("Çağrı 42", 7);
            // The output is one or more groups of 0 and 1 digits, each ending in a dot.
            Assert.Matches("^([01]+\\.)+$", sifreli);
            Assert.Equal("Çağrı 42", guvenlikVeKontrol.cydatroSifrecoz(sifreli, 7));
            // The neighbouring key 8 must not decode the text.
            Assert.NotEqual("Çağrı 42", guvenlikVeKontrol.cydatroSifrecoz(sifreli, 8));
            // Round trip with the large key 40000.
            Assert.Equal("Çağrı 42", guvenlikVeKontrol.cydatroSifrecoz(guvenlikVeKontrol.cydatroSifrele("Çağrı 42", 40000), 40000));
        }

        [Fact]
        public void Klavye_filtreleri()
        {
            var rakam = new KeyPressEventArgs('5');
            var harf = new KeyPressEventArgs('a');
            var geri = new KeyPressEventArgs('\b');
            var nokta = new KeyPressEventArgs('.');
            // The sender is passed as null. Handled set to true means the key is swallowed.
            guvenlikVeKontrol.klavyeKontrol_int(null, rakam);
            guvenlikVeKontrol.klavyeKontrol_int(null, harf);
            guvenlikVeKontrol.klavyeKontrol_int(null, geri);
            guvenlikVeKontrol.klavyeKontrol_int(null, nokta);
            // The integer filter lets digits and backspace through and swallows letters and the
            // dot.
            Assert.False(rakam.Handled);
            Assert.True(harf.Handled);
            Assert.False(geri.Handled);
            Assert.True(nokta.Handled);

            harf = new KeyPressEventArgs('a');
            nokta = new KeyPressEventArgs('.');
            var virgul = new KeyPressEventArgs(',');
            guvenlikVeKontrol.klavyeKontrol_double(null, harf);
            guvenlikVeKontrol.klavyeKontrol_double(null, nokta);
            guvenlikVeKontrol.klavyeKontrol_double(null, virgul);
            Assert.True(harf.Handled);
            // The decimal filter lets the dot through but rewrites it to a comma; it lets the
            // comma through and swallows letters.
            Assert.False(nokta.Handled);
            Assert.Equal(',', nokta.KeyChar);
            Assert.False(virgul.Handled);
        }

        [Fact]
        public void Sayi_bicimleri_ve_metin_duzeni()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            // In tr-TR, "2017,3" gets a dot as group separator and two decimals. Empty or
            // non-numeric text gives "0".
            Assert.Equal("2.017,30", guvenlikVeKontrol.formatlı("2017,3"));
            Assert.Equal("0,50", guvenlikVeKontrol.formatlı("0,5"));
            Assert.Equal("0", guvenlikVeKontrol.formatlı(""));
            Assert.Equal("0", guvenlikVeKontrol.formatlı("abc"));
            // formatlı5 keeps five decimals, but zero stays "0" rather than "0,00000".
            Assert.Equal("34,50120", guvenlikVeKontrol.formatlı5("34,5012"));
            Assert.Equal("0", guvenlikVeKontrol.formatlı5("0"));
            // Both text formatters must leave an apostrophe unchanged.
            Assert.Equal("O'Neil", guvenlikVeKontrol.webMetinduzeni("O'Neil"));
            Assert.Equal("O'Neil", guvenlikVeKontrol.programMetinduzeni("O'Neil"));
        }

        [Fact]
        public void Resim_byte_dizisine_ve_geri()
        {
            using (var resim = new Bitmap(20, 10))
            {
                Image geri = islemler.byteArrayToImage(islemler.imageToByteArray(resim));
                Assert.Equal(new Size(20, 10), geri.Size);
            }
        }

        [Fact]
        public void Sayiyi_yaziya_cevirir()
        {
            // Dotted input is accepted. Thousand groups are separated by single spaces, and the
            // words within a group are joined.
            Assert.Equal("birmilyon ikiyüzotuzdörtbin beşyüzaltmışyedi", islemler.sayiyiYaziyacevir("1.234.567"));
            // 1000 gives "bin", without a leading "bir".
            Assert.Equal("bin", islemler.sayiyiYaziyacevir("1000"));
            // 111000 gives yüz + on + bir for the group, then bin.
            Assert.Equal("yüzonbirbin", islemler.sayiyiYaziyacevir("111000"));
            Assert.Equal("sıfır", islemler.sayiyiYaziyacevir("0"));
        }

        [Fact]
        public void Sayi_ve_metin_yardimcilari()
        {
            // Binary digits come back as a decimal int: 10 → 1010, and 0 → 0.
            Assert.Equal(1010, islemler.onlukTabandan_ikilikTabana_çevir(10));
            Assert.Equal(0, islemler.onlukTabandan_ikilikTabana_çevir(0));
            Assert.Equal(10, islemler.ikilik_tabandan_onluk_tabana_çevir(1010));
            Assert.Equal(1024, islemler.us_al(2, 10));
            Assert.Equal("abç", islemler.metni_ters_çevir("çba"));
            Assert.Equal('A', islemler.asciitochar(65));
            Assert.Equal(65, islemler.chartoascii('A'));
            Assert.True(islemler.isNumeric("0123"));
            Assert.False(islemler.isNumeric("12a"));
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            Assert.True(islemler.ondaliklimi("3,5"));
            Assert.False(islemler.ondaliklimi("abc"));
            Assert.True(islemler.ara("merhaba dünya", "dünya"));
            // ara matches case-sensitively.
            Assert.False(islemler.ara("merhaba dünya", "Dünya"));
        }

        [Fact]
        public void Yardim_kaynaklarinin_her_resmi_yuklenir()
        {
            // The "yardim" assembly is loaded by name, and throwOnError makes a missing type fail
            // the test at once.
            Type kaynaklar = Assembly.Load("yardim").GetType("yardım.Properties.Resources", true);
            // The generated resource properties are static and non-public; only the Bitmap ones
            // are kept.
            PropertyInfo[] resimler = Array.FindAll(kaynaklar.GetProperties(BindingFlags.Static | BindingFlags.NonPublic), o => o.PropertyType == typeof(Bitmap));
            // Exactly 11 bitmap resources are expected, and each getter must return a Bitmap.
            Assert.Equal(11, resimler.Length);
            foreach (PropertyInfo resim in resimler)
                Assert.IsType<Bitmap>(resim.GetValue(null));
        }
    }
}
