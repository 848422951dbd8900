using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Net.Sockets;

namespace dalnoRo
{
   public static class guvenlikVeKontrol
    {
        /// <summary>
        /// AES Şifreleme Methodu
        /// </summary>
        /// <param name="sadeMetin">Düz Metin</param>
        /// <param name="sifre">Şifreleme için kullanılacak şifre</param>
        /// <returns></returns>
       public static string aesSifrele(string sadeMetin, string sifre)
        {
            string tuz = "8 yada daha fazla Karakter olmalı";

            string encodedMessage = "";
            // convert our message into a byte[] for encryption purposes
            byte[] clearBytes = Encoding.UTF8.GetBytes(sadeMetin);

            // use the Rfc2898DeriveBytes class to come up with the password bytes
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(sifre, Encoding.ASCII.GetBytes(tuz));

            // create a symmetric encryption class based on the RijndaelManaged class.
            SymmetricAlgorithm symmetricCipher = new RijndaelManaged();

            // now use the Rfc2898DeriveBytes to get our KEY and IV values
            // for the symmetric cipher
            symmetricCipher.Key = pdb.GetBytes(symmetricCipher.KeySize / 8);
            symmetricCipher.IV = pdb.GetBytes(symmetricCipher.BlockSize / 8);

            // here's the buffer that the encrypted stream will be
            // stored in as our encrypted Message
            MemoryStream memStream = new MemoryStream();

            // write the obfuscated characters through the symmetric cipher class
            // and into the stream
            CryptoStream cs = new CryptoStream(memStream,
                                symmetricCipher.CreateEncryptor(),
                                CryptoStreamMode.Write);
            cs.Write(clearBytes, 0, clearBytes.Length);

            // close our streams and return the bytes as a BASE64 encoded string
            cs.Close();

            encodedMessage = Convert.ToBase64String(memStream.ToArray());

            memStream.Close();

            return encodedMessage;
        }
        /// <summary>
        /// AES ŞİFRE ÇÖZÜMLEME
        /// </summary>
        /// <param name="SifreliText">Şifreli Metin</param>
        /// <param name="sifre">Şifreniz</param>
        /// <returns></returns>
        public static string aesSifrecoz(string SifreliText, string sifre)
        {
            string tuz = "8 yada daha fazla Karakter olmalı";

            string decodedMessage = "";
            // convert the BASE64 encoded message back to an array of bytes for decryption
            byte[] encodedBytes = Convert.FromBase64String(SifreliText);

            // use the Rfc2898DeriveBytes class to get the symmetric cipher key and IV
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(sifre, Encoding.ASCII.GetBytes(tuz));

            // create a symmetric encryption class based on the RijndaelManaged class.
            SymmetricAlgorithm symmetricCipher = new RijndaelManaged();

            // now use the Rfc2898DeriveBytes to get our KEY and IV values
            // for the symmetric cipher
            symmetricCipher.Key = pdb.GetBytes(symmetricCipher.KeySize / 8);
            symmetricCipher.IV = pdb.GetBytes(symmetricCipher.BlockSize / 8);

            // a stream to hold the clear text of our decrypted message.
            MemoryStream memStream = new MemoryStream();
            CryptoStream cs = new CryptoStream(memStream,
                                symmetricCipher.CreateDecryptor(), CryptoStreamMode.Write);

            // decrypt the encrypted array and put the decrypted characters in the stream
            cs.Write(encodedBytes, 0, encodedBytes.Length);
            cs.Close();

            decodedMessage = Encoding.UTF8.GetString(memStream.ToArray());
            memStream.Close();

            return decodedMessage;
        }

        // ===============================================================================
        // =    ŞİFRELEME İLE İLGİLİ YENİ METOTLAR
        // ================================================================================

        /// <summary>
        /// Cydatro Şifrele ASCII VE BİNARY İLE YAPILIYOR
        /// </summary>
        /// <param name="şifrelenecek_metin">ŞİFRELENECEK METİN</param>
        /// <param name="şifreniz">ŞİFRENİZ</param>
        /// <returns></returns>
        public static string cydatroSifrele(string şifrelenecek_metin, int şifreniz)
        {
            string sonuc = "";

            şifrelenecek_metin = islemler.metni_ters_çevir(şifrelenecek_metin); // metni ters çevirdik 

            for (int i = 0; i < şifrelenecek_metin.Length; i++)
            {
                sonuc += islemler.onlukTabandan_ikilikTabana_çevir(islemler.chartoascii(şifrelenecek_metin[i]) + i + şifreniz) + ".";
            }
            return sonuc;
        }

        /// <summary>
        /// CYDATRO ŞİFRE ÇÖZÜMLEME
        /// </summary>
        /// <param name="şifresi_çözülecek_metin">ŞİFRESİ ÇÖZÜLECEK METİN</param>
        /// <param name="şifreniz">ŞİFRENİZ</param>
        /// <returns></returns>
        public static string cydatroSifrecoz(string şifresi_çözülecek_metin, int şifreniz)
        {
            string[] ayir = şifresi_çözülecek_metin.Split('.');
            string sonuc = "";
            for (int i = 0; i < ayir.Length-1; i++)
            {
                sonuc += islemler.asciitochar(islemler.ikilik_tabandan_onluk_tabana_çevir(System.Convert.ToDouble(ayir[i])) - i - şifreniz);
            }
            sonuc = islemler.metni_ters_çevir(sonuc);
            return sonuc;
        }
        /// <summary>
        /// sadece ondalık sayı girişi
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public static void klavyeKontrol_double(object sender, KeyPressEventArgs e)
        {
            char[] rakamlar = e.KeyChar.ToString().ToCharArray();
            for (int i = 0; i < rakamlar.Length; i++)
            {
                if ((rakamlar[i] > '9' || rakamlar[i] < '0') && (rakamlar[i] != (char)Keys.Back && rakamlar[i] != ',') && rakamlar[i] != '.') //Burada Sadece Rakam girilmesine izin veriyoruz, Rakamdan başkası girilmişse tuşu engelliyoruz
                {
                    e.Handled = true;
                }
                else
                {
                    if (e.KeyChar == '.') e.KeyChar = ',';
                }
            }
        }

        /// <summary>
        /// Sadece Tamsayı Girmeye izin verir
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public static void klavyeKontrol_int(object sender, KeyPressEventArgs e)
        {
            char[] rakamlar = e.KeyChar.ToString().ToCharArray();
            for (int i = 0; i < rakamlar.Length; i++)
            {
                if ((rakamlar[i] > '9' || rakamlar[i] < '0') && (rakamlar[i] != (char)Keys.Back)) //Burada Sadece Rakam girilmesine izin veriyoruz, Rakamdan başkası girilmişse tuşu engelliyoruz
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// TIRNAK EKLEME VE DÜZENLEME
        /// </summary>
        /// <param name="metin">METİN</param>
        /// <returns></returns>
        public static string tirnakDuzenle(string metin)
        {
            return metin;
        }
        /// <summary>
        /// TIRNAK EKLEME VE DÜZENLEME METODUDUR(TIRNAKDUZENLE)
        /// </summary>
        /// <param name="DuzenlenecekMetin">METİN</param>
        /// <returns></returns>
        public static String webMetinduzeni(String DuzenlenecekMetin)
        {
            return guvenlikVeKontrol.tirnakDuzenle(DuzenlenecekMetin);
        }
        /// <summary>
        ///  TIRNAK EKLEME VE DÜZENLEME METODUDUR(TIRNAKDUZENLE)
        /// </summary>
        /// <param name="DuzenlenecekMetin">METİN</param>
        /// <returns></returns>
        public static String programMetinduzeni(String DuzenlenecekMetin)
        {
            return guvenlikVeKontrol.tirnakDuzenle(DuzenlenecekMetin);
        }
        /// <summary>
        /// İNTERNET VAR MI YOK MU
        /// </summary>
        /// <returns></returns>
        public static bool internetVarmi()
        {
            try
            {
                TcpClient _TcpClient = new TcpClient("www.google.com", 80);
                _TcpClient.Close();
                return true;
            }

            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Ondalıklı Değeri 10 luk sisteme Göre Formatlar.
        /// </summary>
        /// <param name="deger"></param>
        /// <returns>(Formatlanmadan Önce 2017,3 Hale Geldikten Sonra 2017,30) </returns>
        public static string formatlı(String deger)
        {
            try
            {
                String sonuc;
                sonuc = String.Format("{0:#,###.00}", Convert.ToDouble(deger));

                if (deger == "0" || deger == "") sonuc = "0";
                if (sonuc[0] == ',')
                {
                    sonuc = "0" + sonuc;
                }
                if (sonuc[0] == '.')
                {
                    sonuc = "0" + sonuc;
                }
                return sonuc;
            }
            catch
            {
                return "0";
            }

        }
        /// <summary>
        /// Ondalıklı Değeri 10 luk sisteme Göre Formatlar.
        /// </summary>
        /// <param name="deger"></param>
        /// <returns>(Formatlanmadan Önce 2017.3 Hale Geldikten Sonra 2017,30000) </returns>
        public static string formatlı5(String deger)
        {
            try
            {
                String sonuc;
                sonuc = String.Format("{0:#,###.00000}", Convert.ToDouble(deger));

                if (deger == "0" || deger == "") sonuc = "0";
                if (sonuc[0] == ',')
                {
                    sonuc = "0" + sonuc;
                }
                if (sonuc[0] == '.')
                {
                    sonuc = "0" + sonuc;
                }
                return sonuc;
            }
            catch
            {
                return "0";
            }
        }
    }
}
