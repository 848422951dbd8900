/*
 * Holds static helpers for mail, sound, images, Turkish number words, base conversion, text checks
 * and printers, sharing no fields. The base conversions form a pair:
 * onlukTabandan_ikilikTabana_çevir returns an int's binary digits written as a decimal long, and
 * ikilik_tabandan_onluk_tabana_çevir reads such a number back using metni_ters_çevir and us_al.
 * cydatroSifrele and cydatroSifrecoz chain these with chartoascii and asciitochar, so changing
 * either conversion changes their output.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.IO.Ports;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace dalnoRo
{
    public static class islemler
    {
        public static bool mailGonder(string _from, string _pass, string _to, string _subject, string _body, string _attachments_path)
        {
            MailMessage _Mail = new MailMessage();
            _Mail.From = new MailAddress(_from);
            _Mail.To.Add(_to);
            // An empty string means no attachment; null is not equal to "" and is passed on to the
            // Attachment constructor.
            if (_attachments_path != "") _Mail.Attachments.Add(new System.Net.Mail.Attachment(_attachments_path)); //--attachments path
            _Mail.Subject = _subject;
            _Mail.Body = _body;
 
            SmtpClient _SmtpServer = new SmtpClient();
            // The sender address doubles as the login name, and the host, port 587 and SSL are
            // fixed here, so another mail provider needs these lines changed.
            _SmtpServer.Credentials = new System.Net.NetworkCredential(_from, _pass);
            _SmtpServer.Port = 587;
            _SmtpServer.Host = "smtp.gmail.com";
            _SmtpServer.EnableSsl = true;
            bool gonderildi = true;
            // Only SmtpException becomes a false result; any other exception propagates to the
            // caller.
            try
            {
                _SmtpServer.Send(_Mail);
            }
            catch (System.Net.Mail.SmtpException)
            {
                gonderildi = false;
            }

            _Mail.Dispose();
            _SmtpServer.Dispose();
            return gonderildi;
        }

        public static void wav_dosyasi_çal( string yol)
        {
            //#### sesi oynatmak için
            SoundPlayer simpleSound = new SoundPlayer();
            simpleSound.SoundLocation = yol; //#### ses dosyasının yeri ####; burası ses dosyasının konumu
            // Play loads and plays the file on a separate thread and returns at once, so the
            // method does not wait for the sound to finish.
            simpleSound.Play();
        }

        /// <summary>
        /// resimi byte dizisine dönüştürür
        /// </summary>
        /// <param name="imageIn">resim</param>
        /// <returns></returns>
        public static byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            // The bytes are always GIF-encoded whatever the source format, so byteArrayToImage
            // gets back a GIF image.
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }
        /// <summary>
        /// byte dizisini resme çevirir
        /// </summary>
        /// <param name="byteArrayIn">byte dizisi</param>
        /// <returns>image</returns>
        public static Image byteArrayToImage(byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            // The stream is left open because GDI+ reads from it for the lifetime of the returned
            // Image.
            return Image.FromStream(ms);
        }
        /// <summary>
        /// verilen sayıyı yazıya çevirir
        /// </summary>
        /// <param name="sayı">sayı</param>
        /// <returns></returns>
        public static string sayiyiYaziyacevir(string sayı)
        {
            // Both separators are dropped, so "1.250" becomes "1250" and any decimal digits are
            // joined to the integer part; any other non-digit character later makes Int32.Parse
            // throw.
            sayı = sayı.Replace(".", "");
            sayı = sayı.Replace(",", "");
            int basamak_sayisi = 18;
            string[] birler = { "", "bir", "iki", "üç", "dört", "beş", "altı", "yedi", "sekiz", "dokuz" };
            string[] onlar = { "", "on", "yirmi", "otuz", "kırk", "elli", "altmış", "yetmiş", "seksen", "doksan" };
            string[] birlikler = { "katrilyon", "trilyon", "milyar", "milyon", "bin", "" };
            int[] sayilar = new int[3];

            string sayiYazi = "";
            string birlik = "";
            int uzunluk = sayı.Length;
            // Left-padding to 18 digits lets the loop read six fixed groups of three, matched by
            // index to birlikler from katrilyon down to the unnamed last group.
            sayı = sayı.PadLeft(basamak_sayisi, '0');

            for (int i = 0; i < basamak_sayisi / 3; i++)
            {
                sayilar[0] = Int32.Parse(sayı.Substring(i * 3, 1));
                sayilar[1] = Int32.Parse(sayı.Substring((i * 3) + 1, 1));
                sayilar[2] = Int32.Parse(sayı.Substring((i * 3) + 2, 1));

                if (sayilar[0] == 0)
                    birlik = "";
                else
                    birlik = (sayilar[0] == 1 ? "yüz" : birler[sayilar[0]] + "yüz");
                birlik = birlik + onlar[sayilar[1]] + birler[sayilar[2]];
                if (birlik != "")
                    birlik += birlikler[i];

                // Trace for 1250: the groups are 000,000,000,000,001,250; group 4 builds
                // "bir"+"bin" = "birbin", shortened here to "bin", and group 5 gives "ikiyüzelli",
                // so the result is "bin ikiyüzelli".
                if (i > 1 && birlik == "birbin") birlik = "bin";

                if (birlik != "")
                    sayiYazi = sayiYazi + birlik + " ";
            }
            // An empty or all-zero input leaves every group empty and yields "sıfır".
            if (sayiYazi.Trim() == "") sayiYazi = "sıfır";
            return sayiYazi.Trim();
        }

        /// <summary>
        /// onluk tabandan ikilik tabana çevirir
        /// </summary>
        /// <param name="sayi">sayı</param>
        /// <returns></returns>
        public static long onlukTabandan_ikilikTabana_çevir(int sayi)
        {
            int gelen_deger = sayi;
            int i;
            int kalan = 0;
            string ters_sayi = "";
            // Each pass prepends the remainder, building the binary digits most significant first;
            // 5 gives remainders 1, 0, 1 and the text "101", returned as the number 101. Zero or a
            // negative input skips the loop.
            for (i = 0; gelen_deger > 0; i++)
            {
                kalan = gelen_deger % 2;
                gelen_deger = gelen_deger - kalan;
                gelen_deger = gelen_deger / 2;

                ters_sayi = System.Convert.ToString(kalan) + ters_sayi;
            }
            // The leading "0" keeps the text parseable when the loop never ran, giving 0. Inputs
            // above 524287 need 20 or more binary digits, beyond the range of long, and
            // Convert.ToInt64 throws OverflowException.
            return System.Convert.ToInt64("0" + ters_sayi);
        }
        /// <summary>
        /// ikilik tabandan onluk tabana çevirir
        /// </summary>
        /// <param name="sayi">sayı</param>
        /// <returns></returns>
        public static double ikilik_tabandan_onluk_tabana_çevir(double sayi)
        {
            // Rounds the double to a whole number and reverses its decimal digits so that index i
            // carries weight 2^i; 101 gives 1 + 0*2 + 1*4 = 5. Digits are not checked to be 0 or
            // 1, so 2 yields 2.
            string gelen_sayi = System.Convert.ToInt64(sayi).ToString();
            gelen_sayi = metni_ters_çevir(gelen_sayi);

            double sayim = 0;
            for (int i = 0; i < gelen_sayi.Length; i++)
            {
                if (i == 0) { sayim = System.Convert.ToDouble(gelen_sayi[i].ToString()); } //ilk sayıya dokunmuyoruz
                if (i > 0) { sayim = sayim + (System.Convert.ToDouble(gelen_sayi[i].ToString()) * us_al(2, i)); }
            }
            return sayim;
        }


        
        public static string metni_ters_çevir(string metin)
        {
            string tersSayi = "";
            // Each character is put in front of the text built so far, so "abc" becomes "cba"; an
            // empty text returns empty.
            for (int i = 0; i <= metin.Length - 1; i++)
            {
                tersSayi = metin[i] + tersSayi;
            }
            return tersSayi;
        }
        /// <summary>
        /// ondalıklı sayı kontrolü
        /// </summary>
        /// <param name="sayi">sayı</param>
        /// <returns></returns>
        public static bool ondaliklimi(string sayi)
        {
            try
            {
                Convert.ToDouble(sayi);
                return true;
            }
            catch
            {
                return false;
            }
        }
       /// <summary>
       /// ascii değerini karakter değerine çevirir
       /// </summary>
       /// <param name="ascii">ASCII</param>
       /// <returns></returns>
        public static char asciitochar(double ascii)
        {
            return (char)ascii;
        }
       /// <summary>
        /// karakter değerini ascii değerine çevirir
       /// </summary>
       /// <param name="karakter">KARAKTER</param>
       /// <returns></returns>
        public static int chartoascii(char karakter)
        {
            return karakter;
        }

        /// <summary>
        /// Bu Fonksiyon Bir Değerin Sayı Olup Olmadığını Anlar
        /// </summary>
        /// <param name="deger">sayı mı veya değil mi</param>
        ///  <returns></returns>
        public static bool isNumeric(string deger)
        {
            bool sonuc = true;
            for (int i = 0; i < deger.Length; i++)
            {
                // 48 to 57 are the codes of '0' to '9'; a sign or decimal separator fails the
                // test, and an empty string returns true because the loop never runs.
                if ( chartoascii(deger[i]) > 57 || chartoascii(deger[i])< 48)
                {
                    sonuc = false;
                }
            }
            
            return sonuc;
        }
        /// <summary>
        ///  metin içinde başka bir metin aranır
        /// </summary>
        /// <param name="metin">metin</param>
        /// <param name="aranacak_metin">aranacak metin</param>
        /// <returns></returns>
        public static bool ara(string metin, string aranacak_metin)
        {
            if (metin.Contains(aranacak_metin))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// üs alma
        /// </summary>
        /// <param name="taban">taban değeri</param>
        /// <param name="us">üs değeri</param>
        /// <returns></returns>
        public static int us_al(int taban, int us)
        {
            int sonuc=1;
            // A zero or negative exponent returns 1; results past int range wrap in an unchecked
            // context, e.g. us_al(2, 31) gives int.MinValue.
            for (int i = 0; i < us; i++)
            {
                sonuc = sonuc * taban;
            }
            return sonuc;
        }

        public static class yaziciislemleri
        {

            [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
            static extern bool SetDefaultPrinter(string yaziciismi);
            /// <summary>
            /// varsayılan yazıcı ayarlama
            /// </summary>
            /// <param name="yaziciismi">yazici ismi</param>
            public static void yaziciAyarla(string yaziciismi)
            {
                try
                {
                    // The Win32 result is discarded, so a printer name that is not accepted goes
                    // unreported; the catch only absorbs exceptions raised by the call itself.
                    SetDefaultPrinter(yaziciismi);
                }
                catch (Exception)
                {
                }
            }
            /// <summary>
            /// Yazici Listesini array olarak verir
            /// </summary>
            /// <returns>yazici listesi</returns>
            public static string[] yaziciListele()
            {
                // The array is sized from the installed-printer count and filled in enumeration
                // order; with no printers it is empty.
                string[] yazicilar = new string[PrinterSettings.InstalledPrinters.Count];
                int say = 0;//sayac
                foreach (String PrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    yazicilar[say] = PrinterName;
                    say++;
                }
                return yazicilar;
            }
            /// <summary>
            /// varsayılan yazıcıyı getirme
            /// </summary>
            /// <returns>varsayılan yazici</returns>
            public static string yaziciGetir_varsayilani()
            {
                PrintDocument varsayilan_yazici_al = new PrintDocument();
                string kullanilan_yazici = varsayilan_yazici_al.PrinterSettings.PrinterName;
                return kullanilan_yazici;
            }
        }
    }
}
