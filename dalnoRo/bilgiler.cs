/*
 * Reads the local host's first resolved address, the machine name and the Windows account name,
 * and holds four static exchange rates. The rates start at 1 and change only through
 * dovizVerileriniguncelle, which downloads one XML document and sets all four together, so readers
 * see either freshly fetched values or 1.
 */
using System;
using System.Net;
using System.Security.Principal;
using System.Xml;
using System.Globalization;

namespace dalnoRo
{
    public static class bilgiler
    {
        /// <summary>
        ///  IP DEĞERLERİNİ ALMAK İÇİN
        /// </summary>
        /// <returns></returns>
        public static string ip_al()
        {
            string strHostName = Dns.GetHostName();
            IPHostEntry ipHostInfo = Dns.GetHostByName(strHostName);
            // Takes only the first address the resolver lists for the host name; the list can hold
            // several, and their order and address family come from the resolver.
            String IP = ipHostInfo.AddressList[0].ToString();
            return IP;
        }
        
        /// <summary>
        /// BİLGİSAYAR ADINI ÖĞRENMEK İÇİN
        /// </summary>
        /// <returns></returns>
        public static string bilgisayar_adını_ogren()
        {
            return Environment.MachineName; // bilgisayar ismi
        }
        /// <summary>
        /// KULLANICI ADINI ÖĞRENMEK İÇİN
        /// </summary>
        /// <returns></returns>
        public static string kullanici_adını_ogren()
        {
            return WindowsIdentity.GetCurrent().Name; //Bilgisayar Ve Kullanıcı ismi
        }

        //++ Döviz bilgileri
        public static class dovizVerileri
        {
            public static double dDolaralis = 1;
            public static double dDolarsatis = 1;
            public static double dEuroalis = 1;
            public static double dEurosatis = 1;

            public static void  dovizVerileriniguncelle() //Döviz verilerini aynı anda almak için.
            {
                try
                {
                    // Resetting to 1 first means a failed download or parse leaves all four rates
                    // at 1 rather than at the last fetched values, because the four assignments
                    // below run only after every node has been read and converted.
                    dDolaralis = 1;
                    dDolarsatis = 1;
                    dEuroalis = 1;
                    dEurosatis = 1;
                    XmlDocument xmlDovizAl = new XmlDocument();
                    xmlDovizAl.Load(@"http://www.tcmb.gov.tr/kurlar/today.xml");
                    

                    // InvariantCulture makes '.' the decimal separator whatever the machine
                    // culture, so a text such as "32.5" becomes 32.5; a missing Currency node
                    // makes SelectSingleNode return null, and the InnerText access then throws,
                    // which the empty catch absorbs.
                    decimal D1alis = Convert.ToDecimal(xmlDovizAl.SelectSingleNode(string.Format("Tarih_Date/Currency[@Kod='{0}']/ForexBuying", "USD")).InnerText, CultureInfo.InvariantCulture);
                    decimal E1alis = Convert.ToDecimal(xmlDovizAl.SelectSingleNode(string.Format("Tarih_Date/Currency[@Kod='{0}']/ForexBuying", "EUR")).InnerText, CultureInfo.InvariantCulture);

                    decimal D2satis = Convert.ToDecimal(xmlDovizAl.SelectSingleNode(string.Format("Tarih_Date/Currency[@Kod='{0}']/ForexSelling", "USD")).InnerText, CultureInfo.InvariantCulture);
                    decimal E2satis = Convert.ToDecimal(xmlDovizAl.SelectSingleNode(string.Format("Tarih_Date/Currency[@Kod='{0}']/ForexSelling", "EUR")).InnerText, CultureInfo.InvariantCulture);
                    dDolaralis = (double)D1alis;
                    dDolarsatis = (double)D2satis;
                    dEuroalis = (double)E1alis;
                    dEurosatis = (double)E2satis;
                }
                catch
                {
                }
            }
        }
    }
}
