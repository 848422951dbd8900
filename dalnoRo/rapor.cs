/*
 * Builds a report as lists of text, images, lines and rectangles whose positions are in
 * millimetres, and draws them through a PrintDocument for preview or printing. Items of the plain
 * types flow: doc_PrintPage shifts them up by a running page offset and breaks pages at
 * yaziYazdirmaSiniri, while the "sabit" types are drawn at fixed positions on every page.
 * baslangicDegerlerinibelirle must reset the offset, the resume index and the drawn flags before
 * each preview or print. The preview toolbar gets custom buttons for page setup, printing, closing
 * and optionally Excel export and mail. The mail form is built once, on first use, and sends
 * through islemler.mailGonder.
 */
using System;
using Microsoft.Win32;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;

namespace dalnoRo
{
    /// <summary>
    /// Holds every report element in separate lists and draws them on each PrintPage call; the
    /// nested classes are plain data holders whose public fields are read directly by
    /// doc_PrintPage.
    /// </summary>
    public class rapor
    {
        /// <summary>
        /// An image placed by a frame in millimetres; as a plain resim it flows with the page
        /// offset, and yazildimi records that it was already drawn on an earlier page.
        /// </summary>
        public class resim
        {
            /// <summary>
            /// Frame in millimetres from the top-left of the whole report; olcuHesapla scales it
            /// when drawing.
            /// </summary>
            public Rectangle cerceve;
            public Image resimDosyasi;
            /// <summary>
            /// Set by doc_PrintPage after drawing and cleared by baslangicDegerlerinibelirle, so
            /// one image is drawn on only one page per run.
            /// </summary>
            public bool yazildimi = false;
            public resim(Image resim, Rectangle cerceve)
            {               
                this.cerceve = cerceve;
                this.resimDosyasi = resim;
            }
        }


        /// <summary>
        /// Same data as resim, but kept in sabitResimListesi and drawn at its absolute frame on
        /// every page, with no offset and no drawn flag.
        /// </summary>
        public class sabitResim : resim
        {
            public sabitResim(Image resim, Rectangle cerceve)
                : base(resim, cerceve)
            {
            }
        }
        /// <summary>
        /// A text element placed either at a point or inside a frame; doc_PrintPage tells the two
        /// apart by whether yaziCercevesi is all zero, which is the default the point constructors
        /// leave.
        /// </summary>
        public class yazi
        {
            public Brush yaziRengi;
            /// <summary>
            /// Used only when yaziCercevesi is empty; millimetres, top-left of the text.
            /// </summary>
            public Point yaziKonumu;
            public Rectangle yaziCercevesi;
            /// <summary>
            /// Only the frame constructors set this; point-placed text is drawn without a
            /// StringFormat, so it stays null there.
            /// </summary>
            public StringFormat yaziFormatı;
            public Font yaziFontu;
            public String yaziMetni;
            /// <summary>
            /// Point constructor with black text in 8 pt Arial; yaziCercevesi stays all zero, which
            /// selects the point drawing path.
            /// </summary>
            public yazi(String pYazimetni, Point pYazikonumu)
            {
                yaziMetni = pYazimetni;
                yaziKonumu = pYazikonumu;            
                yaziRengi = Brushes.Black;
                   yaziFontu = new Font("Arial", 8f , FontStyle.Regular);
                }
            public yazi(String pYazimetni, Font pYazifontu, Point pYazikonumu)
            {
                yaziMetni = pYazimetni;
                yaziRengi = Brushes.Black;
                yaziKonumu = pYazikonumu;
                yaziFontu = pYazifontu;
            }
            public yazi(String pYazimetni, Font pYazifontu, Brush pYazirengi, Point pYazikonumu)
            {
                yaziMetni = pYazimetni;
                yaziRengi = pYazirengi;
                yaziKonumu = pYazikonumu;
                yaziFontu = pYazifontu;
            }
            public yazi(String pYazimetni, Brush pYazirengi, Point pYazikonumu)
            {
                yaziMetni = pYazimetni;
                yaziRengi = pYazirengi;
                yaziKonumu = pYazikonumu;
                yaziFontu = new Font("Arial", 8f, FontStyle.Regular);
            }
            /// <summary>
            /// Frame constructors default to NoClip so text running past the frame is still drawn;
            /// with pOndalikformati true the text is passed through guvenlikVeKontrol.formatlı
            /// before it is stored.
            /// </summary>
            public yazi(String pYazimetni, Rectangle pYazicercevesi, Boolean pOndalikformati)
            {
                yaziMetni = pYazimetni;
                yaziCercevesi = pYazicercevesi;
                yaziFormatı = new StringFormat(StringFormatFlags.NoClip);
                yaziRengi = Brushes.Black;
                yaziFontu = new Font("Arial", 8f, FontStyle.Regular);
                if(pOndalikformati) yaziMetni = guvenlikVeKontrol.formatlı(yaziMetni);
            }
            /// <summary>
            /// Same as the previous frame constructor, but the caller picks the StringFormatFlags
            /// instead of NoClip.
            /// </summary>
            public yazi(String pYazimetni, Rectangle pYazicercevesi, StringFormatFlags pYaziformati, Boolean pOndalikformati)
            {
                yaziMetni = pYazimetni;
                yaziCercevesi = pYazicercevesi;
                yaziFormatı = new StringFormat(pYaziformati);
                yaziRengi = Brushes.Black;
                yaziFontu = new Font("Arial", 8f, FontStyle.Regular);
                 if(pOndalikformati) yaziMetni = guvenlikVeKontrol.formatlı(yaziMetni);
 
            }
            public yazi(String pYazimetni, Font pYazifontu, Rectangle pYazicercevesi, Boolean pOndalikformati)
            {
                yaziMetni = pYazimetni;
                yaziRengi = Brushes.Black;
                yaziCercevesi = pYazicercevesi;
                yaziFormatı = new StringFormat(StringFormatFlags.NoClip);
                yaziFontu = pYazifontu;
                if(pOndalikformati) yaziMetni = guvenlikVeKontrol.formatlı(yaziMetni);
            }
            public yazi(String pYazimetni, Font pYazifontu, Rectangle pYazicercevesi, StringFormatFlags pYaziformati, Boolean pOndalikformati)
            {
                yaziMetni = pYazimetni;
                yaziRengi = Brushes.Black;
                yaziCercevesi = pYazicercevesi;
                yaziFormatı = new StringFormat(pYaziformati);
                yaziFontu = pYazifontu;
                if (pOndalikformati) yaziMetni = guvenlikVeKontrol.formatlı(yaziMetni);
            }
            public yazi(String pYazimetni, Font pYazifontu, Brush pYazirengi, Rectangle pYazicercevesi, Boolean pOndalikformati)
            {
                yaziMetni = pYazimetni;
                yaziRengi = pYazirengi;
                yaziCercevesi = pYazicercevesi;
                  yaziFormatı = new StringFormat(StringFormatFlags.NoClip);
                yaziFontu = pYazifontu;
                if (pOndalikformati) yaziMetni = guvenlikVeKontrol.formatlı(yaziMetni);
            }
            public yazi(String pYazimetni, Font pYazifontu, Brush pYazirengi, Rectangle pYazicercevesi, StringFormatFlags pYaziformati, Boolean pOndalikformati)
            {
                yaziMetni = pYazimetni;
                yaziRengi = pYazirengi;
                yaziCercevesi = pYazicercevesi;
                yaziFormatı = new StringFormat(pYaziformati);
                yaziFontu = pYazifontu;
                if (pOndalikformati) yaziMetni = guvenlikVeKontrol.formatlı(yaziMetni);
            }
            public yazi(String pYazimetni, Brush pYazirengi, Rectangle pYazicercevesi, Boolean pOndalikformati)
            {
                yaziMetni = pYazimetni;
                yaziRengi = pYazirengi;
                yaziCercevesi = pYazicercevesi;
                yaziFormatı = new StringFormat(StringFormatFlags.NoClip);
                yaziFontu = new Font("Arial", 8f, FontStyle.Regular);
                if (pOndalikformati) yaziMetni = guvenlikVeKontrol.formatlı(yaziMetni);
            }
            public yazi(String pYazimetni, Brush pYazirengi, Rectangle pYazicercevesi, StringFormatFlags pYaziformati, Boolean pOndalikformati)
            {
                yaziMetni = pYazimetni;
                yaziRengi = pYazirengi;
                yaziCercevesi = pYazicercevesi;
                yaziFormatı = new StringFormat(pYaziformati);
                yaziFontu = new Font("Arial", 8f, FontStyle.Regular);
                if (pOndalikformati) yaziMetni = guvenlikVeKontrol.formatlı(yaziMetni);
            }
            /// <summary>
            /// Changes only the text; position, font and frame stay as they were built.
            /// </summary>
            public void metinDegistir(String pYazimetni)
            {
                this.yaziMetni = pYazimetni;           
            }
           
        }
        /// <summary>
        /// Text drawn at the same absolute place on every page, kept in sabitYaziListesi; each
        /// constructor forwards unchanged to the matching yazi constructor.
        /// </summary>
        public class sabitYazi : yazi
        {
            public sabitYazi(String pYazimetni, Point pYazikonumu)
                : base(pYazimetni, pYazikonumu)
            {
            }
            public sabitYazi(String pYazimetni, Font pYazifontu, Point pYazikonumu)
                : base(pYazimetni, pYazifontu, pYazikonumu)
            {
            }
            public sabitYazi(String pYazimetni, Font pYazifontu, Brush pYazirengi, Point pYazikonumu)
                : base(pYazimetni, pYazifontu, pYazirengi, pYazikonumu)
            {
            }
            public sabitYazi(String pYazimetni, Brush pYazirengi, Point pYazikonumu)
                : base( pYazimetni, pYazirengi, pYazikonumu)
            {
            }
            public sabitYazi(String pYazimetni, Rectangle pYazicercevesi, Boolean pOndalikformati)
                : base( pYazimetni, pYazicercevesi, pOndalikformati)
            {
            }
            public sabitYazi(String pYazimetni, Rectangle pYazicercevesi, StringFormatFlags pYaziformati, Boolean pOndalikformati)
                : base( pYazimetni, pYazicercevesi, pYaziformati, pOndalikformati)
            {
            }
            public sabitYazi(String pYazimetni, Font pYazifontu, Rectangle pYazicercevesi, Boolean pOndalikformati)
                : base( pYazimetni, pYazifontu, pYazicercevesi, pOndalikformati)
            {
            }
            public sabitYazi(String pYazimetni, Font pYazifontu, Rectangle pYazicercevesi, StringFormatFlags pYaziformati, Boolean pOndalikformati)
                : base( pYazimetni, pYazifontu, pYazicercevesi, pYaziformati, pOndalikformati)
            {
            }
            public sabitYazi(String pYazimetni, Font pYazifontu, Brush pYazirengi, Rectangle pYazicercevesi, Boolean pOndalikformati)
                : base( pYazimetni, pYazifontu, pYazirengi, pYazicercevesi, pOndalikformati)
            {
            }
            public sabitYazi(String pYazimetni, Font pYazifontu, Brush pYazirengi, Rectangle pYazicercevesi, StringFormatFlags pYaziformati, Boolean pOndalikformati)
                : base( pYazimetni, pYazifontu, pYazirengi, pYazicercevesi, pYaziformati, pOndalikformati)
            {
            }
            public sabitYazi(String pYazimetni, Brush pYazirengi, Rectangle pYazicercevesi, Boolean pOndalikformati)
                : base( pYazimetni, pYazirengi, pYazicercevesi, pOndalikformati)
            {
            }
            public sabitYazi(String pYazimetni, Brush pYazirengi, Rectangle pYazicercevesi, StringFormatFlags pYaziformati, Boolean pOndalikformati)
                : base( pYazimetni, pYazirengi, pYazicercevesi, pYaziformati, pOndalikformati)
            {
            }
        }
        /// <summary>
        /// A line whose coordinates are millimetres; as a plain cizgi it flows with the page offset
        /// and is drawn once per run.
        /// </summary>
        public class cizgi
        {
            public int x1 = 0;
            public int x2 = 0;
            public int y1 = 0;
            public int y2 = 0;
            public bool yazildimi = false;
            public Pen kalem;
            /// <summary>
            /// Parameter order is x1, x2, y1, y2, not two points: cizgi(10, 200, 50, 50) is a
            /// horizontal line at 50 mm from x 10 to x 200.
            /// </summary>
            public cizgi(int x1, int x2, int y1, int y2)
            {
                this.x1 = x1;
                this.x2 = x2;
                this.y1 = y1;
                this.y2 = y2;
                // Default pen is black with width 1.
                kalem = new Pen(Brushes.Black);
            }
            public cizgi(Pen kalem, int x1, int x2, int y1, int y2)
            {
                this.x1 = x1;
                this.x2 = x2;
                this.y1 = y1;
                this.y2 = y2;
                this.kalem = kalem;
            }
        }
        /// <summary>
        /// A line drawn at its absolute coordinates on every page.
        /// </summary>
        public class sabitCizgi : cizgi
        {
            public sabitCizgi(int x1, int x2, int y1, int y2)
                : base(x1, x2, y1, y2)
            {
            }
            public sabitCizgi(Pen kalem, int x1, int x2, int y1, int y2)
                : base(kalem, x1, x2, y1, y2)
            {
            }
        }
        /// <summary>
        /// A rectangle given by its top-left corner and size, all in millimetres; the plain type
        /// flows and is drawn once per run.
        /// </summary>
        public class dikdortgen
        {
            public int x1 = 0;
            public int y1 = 0;
            public int genislik = 0;
            public int yukseklik = 0;
            public bool yazildimi = false;
            public Pen kalem;

            public dikdortgen(int x1, int y1, int genislik, int yukseklik)
            {
                this.x1 = x1;
                this.y1 = y1;
                this.genislik = genislik;
                this.yukseklik = yukseklik;
                kalem = new Pen(Brushes.Black);
            }
            public dikdortgen(Pen kalem, int x1, int y1, int genislik, int yukseklik)
            {
                this.x1 = x1;
                this.y1 = y1;
                this.genislik = genislik;
                this.yukseklik = yukseklik;
                this.kalem = kalem;
            }
        }
        /// <summary>
        /// A rectangle drawn at its absolute position on every page.
        /// </summary>
        public class sabitDikdortgen : dikdortgen
        {
            public sabitDikdortgen(int x1, int y1, int genislik, int yukseklik)
                : base(x1, y1, genislik, yukseklik)
            {
            }
            public sabitDikdortgen(Pen kalem, int x1, int y1, int genislik, int yukseklik)
                : base(kalem, x1, y1, genislik, yukseklik)
            {
            }
        }
        /// <summary>
        /// One cell for the Excel export: konum is a cell address as accepted by
        /// Worksheet.get_Range, "A1" by default, and the font fields are applied by exceleAktar.
        /// </summary>
        public class excelHucresi
        {
            public String metin;
            public String konum="A1";            
            public Color renk=Color.Black;
            public Boolean kalinmi=false;
            public Boolean altiCizilimi=false;
            /// <summary>
            /// Font size in points; exceleAktar always writes it, so 11 is what a cell gets when
            /// the two-argument constructor is used.
            /// </summary>
            public int yaziBoyutu=11;

            public excelHucresi(String metin, String konum)
            {
                this.metin = metin;
                this.konum = konum;
            }
            public excelHucresi(String metin, String konum,Boolean kalinmi,Boolean altiCizilimi,int yaziBoyutu)
            {
                this.metin = metin;
                this.konum = konum;
                this.kalinmi = kalinmi;
                this.altiCizilimi = altiCizilimi;
                this.yaziBoyutu = yaziBoyutu;
            }
            public excelHucresi(String metin, String konum, Boolean kalinmi, Boolean altiCizilimi, int yaziBoyutu, Color renk)
            {
                this.metin = metin;
                this.konum = konum;
                this.kalinmi = kalinmi;
                this.altiCizilimi = altiCizilimi;
                this.yaziBoyutu = yaziBoyutu;
                this.renk = renk;
            }
        }

        /// <summary>
        /// Created fresh on each page setup click and kept only as the last dialog used.
        /// </summary>
        PageSetupDialog psd;
        /// <summary>
        /// Paper width in millimetres as last set through setKagitboyutu or swapped by the
        /// orientation methods.
        /// </summary>
        private int kagitGenisligi;
        private int kagitYuksekligi;
        public int _kagitGenisligi
        {
            get { return kagitGenisligi; }
            private set { kagitGenisligi = value; }
        }
        public int _kagitYuksekligi
        {
            get { return kagitYuksekligi; }
            private set { kagitYuksekligi = value; }
        }
        /// <summary>
        /// Height in millimetres of printable content per page, measured down from the page offset;
        /// 0 means no paging, so every item goes on one page and baslangicDegerlerinibelirle
        /// stretches the paper to fit the text.
        /// </summary>
        public int yaziYazdirmaSiniri=0;
        /// <summary>
        /// Index in yaziListesi where the next page resumes; set when a page breaks and reset to 0
        /// before each run.
        /// </summary>
        private int sonidegeri=0;
        /// <summary>
        /// Millimetres of content already placed on earlier pages; flowing items are drawn at their
        /// Y minus this value.
        /// </summary>
        private int geciciYukseklik=0;
        List<resim> resimListesi = new List<resim>();
        List<sabitResim> sabitResimListesi = new List<sabitResim>();
        List<yazi> yaziListesi = new List<yazi> ();
        List<cizgi> cizgiListesi = new List<cizgi>();
        List<dikdortgen> dikdortgenListesi = new List<dikdortgen>();
        List<sabitYazi> sabitYaziListesi = new List<sabitYazi>();
        List<sabitCizgi> sabitCizgiListesi = new List<sabitCizgi>();
        List<sabitDikdortgen> sabitDikdortgenListesi = new List<sabitDikdortgen>();
        List<excelHucresi> excelHucresiListesi = new List<excelHucresi>();
        PrintDocument doc = new PrintDocument();
        PrintPreviewDialog onizlemePenceresi = new PrintPreviewDialog();

        
        /// <summary>
        /// Hooks the page handler and starts with 210 x 297 mm paper; both button flags are off.
        /// </summary>
        public rapor()
        {
            doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
            setKagitboyutu(210, 297);
            excelButonuGosterilsinmi = false;
            mailButonuGosterilsinmi = false;
        }
        /// <summary>
        /// Same as the default constructor, but the caller chooses whether the Excel and mail
        /// buttons appear in the preview.
        /// </summary>
        public rapor(Boolean excelButonuGosterilsinmi, Boolean mailButonuGosterilsinmi)
        {
            doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
            setKagitboyutu(210, 297);
            this.excelButonuGosterilsinmi = excelButonuGosterilsinmi;
            this.mailButonuGosterilsinmi = mailButonuGosterilsinmi;
        }
        /// <summary>
        /// Custom paper in millimetres; the button flags keep their field defaults, which are
        /// false.
        /// </summary>
        public rapor(int kagitGenisligi,int kagitYuksekligi)
        {
            doc.PrintPage += new PrintPageEventHandler(doc_PrintPage); 
            setKagitboyutu(kagitGenisligi, kagitYuksekligi);
        }
        /// <summary>
        /// Sets Landscape and swaps the stored width and height on each call, whatever the current
        /// orientation; the PaperSize itself is left alone.
        /// </summary>
        public void sayfayiYatayYap()
        {
            doc.DefaultPageSettings.Landscape = true;
            int g = _kagitGenisligi;
            _kagitGenisligi = _kagitYuksekligi;
            _kagitYuksekligi = g;
        }
        /// <summary>
        /// Clears Landscape and swaps the stored width and height on each call, the same way as
        /// sayfayiYatayYap.
        /// </summary>
        public void sayfayiDikeyYap()
        {
            doc.DefaultPageSettings.Landscape = false;
            int g = _kagitGenisligi;
            _kagitGenisligi = _kagitYuksekligi;
            _kagitYuksekligi = g;
        }
        /// <summary>
        /// Stores the size in millimetres and gives the document a custom paper in hundredths of an
        /// inch: 210 x 297 mm becomes 827 x 1169.
        /// </summary>
        public void setKagitboyutu(int genislik,int yukseklik)
        {                            
            _kagitGenisligi = genislik;
            _kagitYuksekligi = yukseklik;           
            doc.DefaultPageSettings.PaperSize = new PaperSize("Custom", olcuHesapla(genislik), olcuHesapla(yukseklik));
        }
        /// <summary>
        /// The add methods only append to their list; nothing is drawn until a preview or print
        /// runs, and list order matters for flowing text.
        /// </summary>
        public void ekleSabitYazi(sabitYazi pSabitYazi)
        {
            sabitYaziListesi.Add(pSabitYazi);
        }
        public void ekleYazi(yazi pYazi)
        {
            yaziListesi.Add(pYazi);
        }
        public void ekleResim(resim pResim)
        {
            resimListesi.Add(pResim);   
        }
        public void ekleSabitResim(sabitResim pSabitResim)
        {
            sabitResimListesi.Add(pSabitResim);
        }
        public void ekleCizgi(cizgi pCizgi)
        {
            cizgiListesi.Add(pCizgi);
        }
        public void ekleSabitDikgortgen(sabitDikdortgen pDikdortgen)
        {
            sabitDikdortgenListesi.Add(pDikdortgen);
        }
        public void ekleSabitCizgi(sabitCizgi pCizgi)
        {
            sabitCizgiListesi.Add(pCizgi);
        }
        public void ekleDikgortgen(dikdortgen pDikdortgen)
        {
            dikdortgenListesi.Add(pDikdortgen);
        }
        /// <summary>
        /// Draws one page. Flowing images, lines and rectangles come first, then every fixed item,
        /// then text; flowing text is the only kind that can end the page, by setting HasMorePages
        /// and moving the offset.
        /// </summary>
        void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            foreach (resim resim in resimListesi)
            {
                // A flowing image is drawn only once, on the first page where its bottom edge is
                // above the current page's limit. The yazildimi flag stops it from being drawn
                // again on later pages; baslangicDegerlerinibelirle resets it before each preview
                // or print. With no limit (0) every image is drawn on the one page.
                if (!((yaziYazdirmaSiniri != 0 && resim.cerceve.Y + resim.cerceve.Height >= geciciYukseklik + yaziYazdirmaSiniri) || resim.yazildimi))
                {
                    // The Y is shifted by the page offset before scaling, so an image at 300 mm
                    // drawn when the offset is 225 lands at 75 mm on that page.
                    Rectangle cercevekonum = new Rectangle(olcuHesapla(resim.cerceve.X), olcuHesapla(resim.cerceve.Y - geciciYukseklik), olcuHesapla(resim.cerceve.Width), olcuHesapla(resim.cerceve.Height));
                    e.Graphics.DrawImage(resim.resimDosyasi, cercevekonum);
                    resim.yazildimi = true;
                }
            }
            // Fixed images use their absolute frame on every page, with no offset and no drawn
            // flag.
            for (int i = 0; i < sabitResimListesi.Count; i++)
            {
                Rectangle cercevekonum = new Rectangle(olcuHesapla(sabitResimListesi[i].cerceve.X), olcuHesapla(sabitResimListesi[i].cerceve.Y), olcuHesapla(sabitResimListesi[i].cerceve.Width), olcuHesapla(sabitResimListesi[i].cerceve.Height));
                e.Graphics.DrawImage(sabitResimListesi[i].resimDosyasi, cercevekonum);            
            }
            // Fixed lines and rectangles are redrawn on each page at the same place.
            foreach (sabitCizgi cizgi in sabitCizgiListesi)
            {
                e.Graphics.DrawLine(cizgi.kalem,olcuHesapla( cizgi.x1), olcuHesapla(cizgi.y1),olcuHesapla(cizgi.x2), olcuHesapla(cizgi.y2));
            }
            foreach (sabitDikdortgen dikgortgen in sabitDikdortgenListesi)
            {
                e.Graphics.DrawRectangle(dikgortgen.kalem, olcuHesapla(dikgortgen.x1), olcuHesapla(dikgortgen.y1), olcuHesapla(dikgortgen.genislik), olcuHesapla(dikgortgen.yukseklik));
               }
            // A flowing line is tested by y1 alone: it is drawn on the first page whose limit lies
            // below its start, even if y2 reaches further down.
            foreach (cizgi cizgi in cizgiListesi)
            {
                if (!((yaziYazdirmaSiniri != 0 && cizgi.y1 >= geciciYukseklik + yaziYazdirmaSiniri) || cizgi.yazildimi))
                {
                    e.Graphics.DrawLine(cizgi.kalem, olcuHesapla(cizgi.x1), olcuHesapla(cizgi.y1 - geciciYukseklik), olcuHesapla(cizgi.x2), olcuHesapla(cizgi.y2 - geciciYukseklik));
                    cizgi.yazildimi = true;
                }
            }
            foreach (dikdortgen dikgortgen in dikdortgenListesi)
            {
                // A flowing rectangle is drawn only when its bottom edge is above the limit of the
                // current page and it was not drawn before.
                if (!((yaziYazdirmaSiniri != 0 && dikgortgen.y1 + dikgortgen.yukseklik >= geciciYukseklik + yaziYazdirmaSiniri) || dikgortgen.yazildimi))
                {
                    e.Graphics.DrawRectangle(dikgortgen.kalem, olcuHesapla(dikgortgen.x1), olcuHesapla(dikgortgen.y1 - geciciYukseklik), olcuHesapla(dikgortgen.genislik), olcuHesapla(dikgortgen.yukseklik));
                    dikgortgen.yazildimi = true;
                }
            }
            // Fixed text is drawn on every page; an all-zero frame means it was built with a
            // point, otherwise it is drawn inside its scaled frame with its StringFormat.
            for (int i = 0; i < sabitYaziListesi.Count; i++)
            {
                if (sabitYaziListesi[i].yaziCercevesi.X == 0 && sabitYaziListesi[i].yaziCercevesi.Y == 0 && sabitYaziListesi[i].yaziCercevesi.Width == 0 && sabitYaziListesi[i].yaziCercevesi.Height == 0)
                {
                    e.Graphics.DrawString(sabitYaziListesi[i].yaziMetni, sabitYaziListesi[i].yaziFontu, sabitYaziListesi[i].yaziRengi, new Point(olcuHesapla(sabitYaziListesi[i].yaziKonumu.X), olcuHesapla(sabitYaziListesi[i].yaziKonumu.Y)));
           
                }
                else
                {
                    Rectangle cercevekonum = new Rectangle(olcuHesapla(sabitYaziListesi[i].yaziCercevesi.X), olcuHesapla(sabitYaziListesi[i].yaziCercevesi.Y), olcuHesapla(sabitYaziListesi[i].yaziCercevesi.Width), olcuHesapla(sabitYaziListesi[i].yaziCercevesi.Height));
                    e.Graphics.DrawString(sabitYaziListesi[i].yaziMetni, sabitYaziListesi[i].yaziFontu, sabitYaziListesi[i].yaziRengi, cercevekonum,sabitYaziListesi[i].yaziFormatı);
                }
            }
            // Starts at sonidegeri so a new page resumes with the text that did not fit. The loop
            // stops at the first text past the limit, so any text after it in the list waits for
            // the next page even if its Y is higher up; the list should be in top-to-bottom order.
            for (int i = sonidegeri; i < yaziListesi.Count; i++)
            {   
                if (yaziListesi[i].yaziCercevesi.X == 0 && yaziListesi[i].yaziCercevesi.Y == 0 && yaziListesi[i].yaziCercevesi.Width == 0 && yaziListesi[i].yaziCercevesi.Height == 0)
                {
                    // A page break happens only when a limit is set (yaziYazdirmaSiniri > 0) and
                    // the text's Y, relative to the current page offset, is past the limit. Text
                    // past the limit falls into this branch; text inside it is drawn. With a limit
                    // of 0, everything is drawn on one page.
                    if (!(yaziYazdirmaSiniri == 0 || (yaziYazdirmaSiniri >= (yaziListesi[i].yaziKonumu.Y - geciciYukseklik))))
                    {
                        
                        // Example with a limit of 250: text at Y 270 on the first page fails 250
                        // >= 270, so the page ends, sonidegeri keeps this index and the offset
                        // becomes 225; on the next page the same text is drawn at 270 - 225 = 45
                        // mm.
                        sonidegeri=i;
                        e.HasMorePages = true;
                       // The offset grows by the limit minus 25, so each page starts 25 mm above
                       // where the last one was cut.
                       geciciYukseklik+=yaziYazdirmaSiniri-25;
                        return;
                    }                    
                    // Only the Y is shifted by the offset; the X is the same on every page.
                    e.Graphics.DrawString(yaziListesi[i].yaziMetni, yaziListesi[i].yaziFontu, yaziListesi[i].yaziRengi, new Point(olcuHesapla(yaziListesi[i].yaziKonumu.X), olcuHesapla(yaziListesi[i].yaziKonumu.Y-geciciYukseklik)));

                }
                else
                {  
                    // Framed text breaks on its bottom edge: a frame at Y 240 with height 20 does
                    // not fit a limit of 250 at offset 0, since 240 + 20 = 260.
                    if (!(yaziYazdirmaSiniri == 0 || (yaziYazdirmaSiniri >= (yaziListesi[i].yaziCercevesi.Y-geciciYukseklik+ yaziListesi[i].yaziCercevesi.Height))))
                    {
                        sonidegeri = i;
                        e.HasMorePages = true;
                        geciciYukseklik += yaziYazdirmaSiniri-25;
                        return;
                    }
                    // The frame keeps its size and only moves up by the offset before both are
                    // scaled.
                    Rectangle cercevekonum = new Rectangle(olcuHesapla(yaziListesi[i].yaziCercevesi.X), olcuHesapla(yaziListesi[i].yaziCercevesi.Y-geciciYukseklik), olcuHesapla(yaziListesi[i].yaziCercevesi.Width), olcuHesapla(yaziListesi[i].yaziCercevesi.Height));
                    e.Graphics.DrawString(yaziListesi[i].yaziMetni, yaziListesi[i].yaziFontu, yaziListesi[i].yaziRengi, cercevekonum, yaziListesi[i].yaziFormatı);
                }
            }
        }
        /// <summary>
        /// Converts millimetres to hundredths of an inch, the unit of PaperSize and of the print
        /// Graphics here; Convert.ToInt32 rounds to the nearest integer, so 210 gives 826.78, which
        /// becomes 827.
        /// </summary>
        public int olcuHesapla(double cevrilecekDeger)
        {
            return Convert.ToInt32(3.93706108 * cevrilecekDeger);
        }
        /// <summary>
        /// The reverse of olcuHesapla: 827 / 3.93706108 is about 210.06, which becomes 210 mm; a
        /// round trip can shift a value by a fraction of a millimetre before rounding.
        /// </summary>
        public int olcuyuTersinecevir(double cevrilecekDeger)
        {
            return Convert.ToInt32(cevrilecekDeger / 3.93706108);
        }
        /// <summary>
        /// Must run before each preview or print. It resets the page cursor and the drawn flags of
        /// flowing images, lines and rectangles and, when no page limit
        /// is set, sizes the paper to fit the lowest text. This only looks at text, not at images
        /// or shapes. For example, if the lowest text box ends at 350 mm, the page height becomes
        /// 350 mm.
        /// </summary>
        private void baslangicDegerlerinibelirle()
        {
            // Without this reset a second preview or a print after a preview would start
            // mid-report and skip every flowing item already flagged as drawn.
            geciciYukseklik = 0;
            sonidegeri = 0;
            foreach (resim resim in resimListesi) resim.yazildimi = false;
            foreach (cizgi cizgi in cizgiListesi) cizgi.yazildimi = false;
            foreach (dikdortgen dikdortgen in dikdortgenListesi) dikdortgen.yazildimi = false;
            // Starts from 0, so with no text at all the paper height computed below becomes 0.
            int Yukseklik = 0;
            foreach (yazi yazi in yaziListesi)
            {
                // Point text counts by its top Y only, framed text by its frame bottom; both lists
                // are scanned because fixed text is drawn on the single page too.
                try { if (!(yazi.yaziKonumu.Y <= Yukseklik)) Yukseklik = yazi.yaziKonumu.Y; } catch { }
                try { if (!(yazi.yaziCercevesi.Y + yazi.yaziCercevesi.Height <= Yukseklik)) Yukseklik = yazi.yaziCercevesi.Y + yazi.yaziCercevesi.Height; } catch { }
            }
            foreach (sabitYazi sabityazi in sabitYaziListesi)
            {
                try { if (!(sabityazi.yaziKonumu.Y <= Yukseklik)) Yukseklik = sabityazi.yaziKonumu.Y; } catch { }
                try { if (!(sabityazi.yaziCercevesi.Y + sabityazi.yaziCercevesi.Height <= Yukseklik)) Yukseklik = sabityazi.yaziCercevesi.Y + sabityazi.yaziCercevesi.Height; } catch { }
            }
            // With paging on, the paper size set by the caller or the page setup dialog is kept as
            // it is.
            if (yaziYazdirmaSiniri == 0)
            {
                // PaperSize.Width is in hundredths of an inch: it goes back to millimetres before
                // setKagitboyutu converts it again.
                setKagitboyutu(olcuyuTersinecevir(doc.DefaultPageSettings.PaperSize.Width), Yukseklik);
            }
        }
        /// <summary>
        /// Hides the built-in preview toolbar items at indexes 0 and 2 to 9, keeps item 1 visible,
        /// and adds custom buttons. This depends on PrintPreviewDialog's internal control order,
        /// with the toolbar at Controls[1]. Mono's dialog has its own ToolBar at Controls[0] and no
        /// ToolStrip: the buttons go on a strip of their own, put at Controls[1] on the first call.
        /// The custom buttons of an earlier call are taken off first, so a second call does not
        /// add them twice.
        /// </summary>
        public void onizleme()
        {
            
            // The reset has to come before ShowDialog, since the preview renders its pages when
            // the dialog opens.
            baslangicDegerlerinibelirle();
            onizlemePenceresi.WindowState = FormWindowState.Maximized;
            // On the standard dialog Controls[1] is its ToolStrip, so this branch only runs for
            // Mono's layout.
            if (!(onizlemePenceresi.Controls[1] is ToolStrip))
            {
                ToolStrip raporAraclari = new ToolStrip();
                onizlemePenceresi.Controls.Add(raporAraclari);
                onizlemePenceresi.Controls.SetChildIndex(raporAraclari, 1);
            }
            else if (!(onizlemePenceresi.Controls[0] is ToolBar))
            {
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[0].Visible = false;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[1].Visible = true;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[2].Visible = false;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[3].Visible = false;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[4].Visible = false;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[5].Visible = false;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[6].Visible = false;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[7].Visible = false;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[8].Visible = false;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[9].Visible = false;
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items[10].Select();
            }
            // Removes earlier custom buttons by their Name key so each call starts with a single
            // set.
            foreach (string dugme in new string[] { "btnEkceleAktar", "btnMailGonder", "btnSayfaAyari", "btnYazdir", "btnFormuKapat" })
                ((ToolStrip)onizlemePenceresi.Controls[1]).Items.RemoveByKey(dugme);
               // Each button's Name is set to the key used in the removal loop above; renaming one
               // would make repeated previews add it again.
               if (excelButonuGosterilsinmi)
            {
               Image excelButonu = dalnoRo.Resource1.excel_icon__1_;               
                ToolStripItem btnExcel = new ToolStripButton("Excele Aktar", excelButonu, new EventHandler(btnEkceleAktar_Click), "btnEkceleAktar");
                ((ToolStrip)onizlemePenceresi.Controls[1]).Items.Add(btnExcel);    
            }
               if (mailButonuGosterilsinmi)
               {
               Image btnMailimage = dalnoRo.Resource1.new_message_icon;               
                ToolStripItem btnMail = new ToolStripButton("Mail Gönder",btnMailimage, new EventHandler(btnMailGonder_Click), "btnMailGonder");
                ((ToolStrip)onizlemePenceresi.Controls[1]).Items.Add(btnMail);    
            }
            // Page setup, print and exit are added on every preview; only Excel and mail depend on
            // the flags.
            ToolStripItem btnSayfaAyari = new ToolStripButton("Sayfa Ayarı", null, new EventHandler(btnSayfaAyari_Click), "btnSayfaAyari");
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items.Add(btnSayfaAyari);
            Image img = dalnoRo.Resource1.print_icon;         
            ToolStripItem btnYazdir = new ToolStripButton("Yazdır", img, new EventHandler(btnYazdir_Click), "btnYazdir");
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items.Add(btnYazdir);
            Image kapat = dalnoRo.Resource1.Windows_Turn_Off_icon;         
            ToolStripItem btnKapat = new ToolStripButton("Çıkış", kapat, new EventHandler(btnFormuKapat_Click), "btnFormuKapat");
            ((ToolStrip)onizlemePenceresi.Controls[1]).Items.Add(btnKapat);            
            onizlemePenceresi.ShowIcon = false;
            // Assigning the document and showing modally makes the preview run doc_PrintPage for
            // all pages right now.
            onizlemePenceresi.Document = doc;
            onizlemePenceresi.ShowDialog();
        }
        public void yazdir()
        {
            
            // Needed even right after a preview: the preview left the drawn flags set and the page
            // offset advanced.
            baslangicDegerlerinibelirle();
            // Mono's preview leaves its own preview controller on the document: printing takes a
            // standard one, which the next preview replaces again.
            if (doc.PrintController.IsPreview) doc.PrintController = new StandardPrintController();
            // Print runs the same doc_PrintPage sequence, with HasMorePages deciding how many
            // pages are sent.
            doc.Print();
        }        
        /// <summary>
        /// Lays out the mail form's controls and wires their Click handlers; btnMailGonder_Click
        /// calls it only once, guarded by formNesneleriTanimlandimi, since a second call would
        /// subscribe each handler again and a click would send twice.
        /// </summary>
        void mailFormuTanimla()
        {
          
            // Layout is suspended while positions and children are set, then resumed at the end,
            // so the form is laid out once.
            panel1.SuspendLayout();
            pnlUst.SuspendLayout();
            frmMailGonder.SuspendLayout();
            //
            // txtSifrem
            // 
            txtSifrem.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(162)));
            txtSifrem.Location = new Point(147, 27);
            txtSifrem.Name = "txtSifrem";
            // The password field masks its input; its text is passed as-is to islemler.mailGonder.
            txtSifrem.PasswordChar = '*';
            txtSifrem.Size = new Size(210, 22);
            txtSifrem.TabIndex = 7;
            // 
            // txtEmailAdresim
            // 
            txtEmailAdresim.Location = new Point(147, 5);
            txtEmailAdresim.Name = "txtEmailAdresim";
            txtEmailAdresim.Size = new Size(127, 20);
            txtEmailAdresim.TabIndex = 6;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(162)));           
            label2.Location = new Point(273, 8);
            label2.Name = "label2";
            label2.Size = new Size(84, 16);
            label2.TabIndex = 7;
            // Shows the domain that btnGonder_Click appends to the user part typed in
            // txtEmailAdresim.
            label2.Text = "@gmail.com";
            //
            // btnGonder
            //            
            btnGonder.Location = new Point(479, -1);
            btnGonder.Name = "btnGonder";
            btnGonder.Size = new Size(60, 55);
            btnGonder.TabIndex = 4;
            btnGonder.Text = "Gönder";
            btnGonder.UseVisualStyleBackColor = true;
            btnGonder.Click += new EventHandler(btnGonder_Click);
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.Fixed3D;
            // Order matters for docking: WinForms docks from the end of the collection backward,
            // so pnlUst takes the top, label8 goes under it and txticerik fills the rest.
            panel1.Controls.Add(this.txticerik);
            panel1.Controls.Add(this.label8);
            panel1.Controls.Add(this.pnlUst);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(600, 520);
            panel1.TabIndex = 19;
            //
            // btnSil
            //
            btnSil.Enabled = true;
            btnSil.Location = new Point(509, 103);
            btnSil.Name = "btnSil";
            btnSil.Size = new Size(30, 23);
            btnSil.TabIndex = 17;
            btnSil.Text = "Sil";
            btnSil.UseVisualStyleBackColor = false;
            btnSil.Click += new EventHandler(btnSil_Click);
            // 
            // txtDosyaYolu
            // 
            txtDosyaYolu.Location = new Point(145, 105);
            txtDosyaYolu.Name = "txtDosyaYolu";
            // The attachment path defaults to a file in the application's start-up folder; being
            // read-only, the user can only clear it with btnSil, not type a new one.
            txtDosyaYolu.Text = Application.StartupPath+"\\Sayfa1.xlsx";
            txtDosyaYolu.ReadOnly = true;
            txtDosyaYolu.Size = new Size(331, 20);
            txtDosyaYolu.TabIndex = 15;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(162)));          
            label4.Location = new Point(9, 109);
            label4.Name = "label4";
            label4.Size = new Size(78, 16);
            label4.TabIndex = 16;
            label4.Text = "Dosya Yolu";
            // 
            // txticerik
            // 
            txticerik.AutoWordSelection = true;
            txticerik.Dock = DockStyle.Fill;
            txticerik.EnableAutoDragDrop = true;
            txticerik.Location = new Point(0, 168);
            txticerik.Name = "txticerik";
            txticerik.Size = new Size(596, 348);
            txticerik.TabIndex = 21;
            txticerik.Text = "";

            // 
            // txtKonu
            // 
            txtKonu.Location = new Point(145, 82);
            txtKonu.Name = "txtKonu";
            txtKonu.Size = new Size(394, 20);
            txtKonu.TabIndex = 20;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(162)));        
            label5.Location = new Point(9, 87);
            label5.Name = "label5";
            label5.Size = new Size(38, 16);
            label5.TabIndex = 13;
            label5.Text = "Konu";
            // 
            // btnAc
            // 
            btnAc.Enabled = true;
            btnAc.Location = new Point(479, 103);
            btnAc.Name = "btnAc";
            btnAc.Size = new Size(30, 23);
            btnAc.TabIndex = 22;
            btnAc.Text = "Aç";
            btnAc.UseVisualStyleBackColor = false;
            btnAc.Click += new EventHandler(btnAc_Click);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(162)));          
            label6.Location = new Point(8, 7);
            label6.Name = "label6";
            label6.Size = new Size(99, 16);
            label6.TabIndex = 23;
            label6.Text = "E-Mail Adresim";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(162)));          
            label7.Location = new Point(8, 31);
            label7.Name = "label7";
            label7.Size = new Size(46, 16);
            label7.TabIndex = 24;
            label7.Text = "Şifrem";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(0, 44);
            label3.Name = "label3";
            label3.Size = new Size(541, 13);
            label3.TabIndex = 25;
            label3.Text = "_________________________________________________________________________________________";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = DockStyle.Top;
            label8.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(162)));          
            label8.Location = new Point(0, 152);
            label8.Name = "label8";
            label8.Size = new Size(49, 16);
            label8.TabIndex = 26;
            label8.Text = "   İçerik";
            // 
            // pnlUst
            // 
            pnlUst.BorderStyle = BorderStyle.FixedSingle;
            pnlUst.Controls.Add(this.label1);
            pnlUst.Controls.Add(this.txtGonderilecekEmail);
            pnlUst.Controls.Add(this.btnGonder);
            pnlUst.Controls.Add(this.label6);
            pnlUst.Controls.Add(this.label7);
            pnlUst.Controls.Add(this.label3);
            pnlUst.Controls.Add(this.btnAc);
            pnlUst.Controls.Add(this.label2);
            pnlUst.Controls.Add(this.txtSifrem);
            pnlUst.Controls.Add(this.label5);
            pnlUst.Controls.Add(this.btnSil);
            pnlUst.Controls.Add(this.txtKonu);
            pnlUst.Controls.Add(this.txtDosyaYolu);
            pnlUst.Controls.Add(this.label4);
            pnlUst.Controls.Add(this.txtEmailAdresim);
            pnlUst.Dock = DockStyle.Top;
            pnlUst.Location = new Point(0, 0);
            pnlUst.Name = "pnlUst";
            pnlUst.Size = new Size(596, 152);
            pnlUst.TabIndex = 28;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(162)));
            label1.Location = new Point(8, 64);
            label1.Name = "label1";
            label1.Size = new Size(130, 16);
            label1.TabIndex = 26;
            label1.Text = "Gönderilecek E-Mail";
            // 
            // txtGonderilecekEmail
            // 
            txtGonderilecekEmail.Location = new Point(145, 60);
            txtGonderilecekEmail.Name = "txtGonderilecekEmail";
            txtGonderilecekEmail.Size = new Size(394, 20);
            txtGonderilecekEmail.TabIndex = 27;
            // 
            // frmMailGonder
            // 
            frmMailGonder.AutoScaleDimensions = new SizeF(6F, 13F);
            frmMailGonder.AutoScaleMode = AutoScaleMode.Font;
            frmMailGonder.BackColor = Color.Gainsboro;
            frmMailGonder.ClientSize = new Size(600, 520);
            frmMailGonder.Controls.Add(this.panel1);
            frmMailGonder.Name = "frmMailGonder";
            frmMailGonder.StartPosition = FormStartPosition.CenterScreen;
            frmMailGonder.Text = "Mail Gönder";
            pnlUst.ResumeLayout(false);
            pnlUst.PerformLayout();
            frmMailGonder.ResumeLayout(false);   
            
         
        }
        /// <summary>
        /// Checks the fields in order (own account, recipient, then subject or body) and stops at
        /// the first gap, putting focus on the field to fill. Only a true result from
        /// islemler.mailGonder reaches the Close at the end; a false result or an exception shows a
        /// message and returns, keeping the form open with what was typed.
        /// </summary>
        void btnGonder_Click(object sender, EventArgs e)
        {            
           
            if (txtEmailAdresim.Text == "" || txtSifrem.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Kendi mail adresinizi ve şifrenizi tanımlayın.", "Mail Bilgi"); txtEmailAdresim.Select();
            }
            else if(txtGonderilecekEmail.Text=="")
            {
                System.Windows.Forms.MessageBox.Show("Gönderilecek Mail adresini seçmediniz.", "Mail Bilgi"); txtGonderilecekEmail.Select();
            }
            else if (txticerik.Text == ""&&txtKonu.Text=="")
            {
                System.Windows.Forms.MessageBox.Show("Konu ve metinden en az birini doldurmalısınız", "Mail Bilgi"); txtKonu.Select();
            }
            else
            {
                try
                {
                    // The address is built from the typed user part plus the fixed domain; the
                    // attachment path goes as it stands in txtDosyaYolu, empty if it was cleared.
                    Boolean sonuc = islemler.mailGonder(txtEmailAdresim.Text+"@gmail.com", txtSifrem.Text, txtGonderilecekEmail.Text, txtKonu.Text, txticerik.Text, txtDosyaYolu.Text);
                    if (sonuc)
                        System.Windows.Forms.MessageBox.Show("Mail Başarıyla Gönderildi", "Mail Bilgi", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Gönderme Başarısız! Tekrar Deneyin.", "Mail Bilgi", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); return;
                    }
                    
                }
                catch(Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Mail göndermede hata oluştu. Hata nedenler şunlardan biri olabilir:\n1-Mail adresiniz hatalı formatta olabilir\n2-Gönderilecek mail adreslerinden biri hatalı olabilir.\n3-İnternet bağlantınız yavaş olabilir.\nHata Mesajı:"+ex.Message, "Mail Bilgi"); return;
                }
                frmMailGonder.Close();
            }
            
        }
        /// <summary>
        /// Process.Start with a file path opens it with its associated program; an empty or missing
        /// path throws and is reported in the message box instead.
        /// </summary>
        private void btnAc_Click(object sender, EventArgs e)
        {
            try { Process.Start(txtDosyaYolu.Text); } catch (Exception hata) { System.Windows.Forms.MessageBox.Show("Dosya Açılamadı\n" + hata.Message); } 
        }
        /// <summary>
        /// Clearing the path is the only way to leave out the attachment, since the box is
        /// read-only.
        /// </summary>
        private void btnSil_Click(object sender, EventArgs e)
        {
            txtDosyaYolu.Clear();
        }
        void btnEkceleAktar_Click(object sender, EventArgs e)
        {
            exceleAktar(false);
        }
        /// <summary>
        /// Exports first with mailAt true, so the workbook is saved before the form opens, then
        /// builds the form on the first call only.
        /// </summary>
        void btnMailGonder_Click(object sender, EventArgs e)
        {
            exceleAktar(true);
            if (!formNesneleriTanimlandimi)
            {
                mailFormuTanimla();
                formNesneleriTanimlandimi = true;
            }
            frmMailGonder.ShowDialog();
        }
        /// <summary>
        /// Keeps the current paper so it can be restored. After the dialog, whether accepted or
        /// not, the start values are reset and the preview is redrawn; with no page limit this also
        /// sets the paper height back to fit the text, overriding the height picked in the dialog.
        /// </summary>
        void btnSayfaAyari_Click(object sender, EventArgs e)
        {
            psd = new PageSetupDialog();
            psd.Document = doc;
            PaperSize kagit = doc.DefaultPageSettings.PaperSize;
            if (psd.ShowDialog() == DialogResult.OK)
            {
                doc.DefaultPageSettings = psd.PageSettings;
                doc.PrinterSettings = psd.PrinterSettings;
                // Mono's dialog turns the report's own "Custom" paper into a 0 x 0 one: the
                // report keeps its paper then.
                if (doc.DefaultPageSettings.PaperSize.Width == 0) doc.DefaultPageSettings.PaperSize = kagit;
            }
            baslangicDegerlerinibelirle();
            onizlemePenceresi.Document = doc;
            // InvalidatePreview makes the preview control render the pages again, running
            // doc_PrintPage from the reset state.
            onizlemePenceresi.PrintPreviewControl.InvalidatePreview();
            onizlemePenceresi.Refresh();
        }
        void btnYazdir_Click(object sender, EventArgs e)
        {
            yazdir();
        }
        void btnFormuKapat_Click(object sender, EventArgs e)
        {
            onizlemePenceresi.Close();
        }
        /// <summary>
        /// Only queues the cell; nothing reaches Excel until exceleAktar runs.
        /// </summary>
        public void ekleExcelHucresi(String metin, String konum)
        {
            excelHucresiListesi.Add(new excelHucresi(metin, konum));
        }
        public void ekleExcelHucresi(String metin, String konum, Boolean kalinmi, Boolean altiCizilimi, int yaziBoyutu)
        {
            excelHucresiListesi.Add(new excelHucresi(metin, konum, kalinmi, altiCizilimi, yaziBoyutu));
        }
        public void ekleExcelHucresi(String metin, String konum, Boolean kalinmi, Boolean altiCizilimi, int yaziBoyutu, Color renk)
        {
            excelHucresiListesi.Add(new excelHucresi(metin, konum, kalinmi, altiCizilimi, yaziBoyutu, renk));
        }
      
        /// <summary>
        /// Set once the mail form's controls are built, so later clicks reuse the same form and
        /// handlers.
        /// </summary>
        Boolean formNesneleriTanimlandimi = false;
        public Boolean excelButonuGosterilsinmi = false;
        public Boolean mailButonuGosterilsinmi = false;      
        /// <summary>
        /// The mail form and its controls are created with the report but laid out only on first
        /// use by mailFormuTanimla.
        /// </summary>
        Form frmMailGonder = new Form();
        TextBox txtSifrem = new System.Windows.Forms.TextBox();
        TextBox txtEmailAdresim = new System.Windows.Forms.TextBox();
        Label label2 = new System.Windows.Forms.Label();
        Button btnGonder = new System.Windows.Forms.Button();
        Panel panel1 = new System.Windows.Forms.Panel();
        RichTextBox txticerik = new System.Windows.Forms.RichTextBox();
        Label label8 = new System.Windows.Forms.Label();
        Panel pnlUst = new System.Windows.Forms.Panel();
        Label label1 = new System.Windows.Forms.Label();
        TextBox txtGonderilecekEmail = new System.Windows.Forms.TextBox();
        Label label6 = new System.Windows.Forms.Label();
        Label label7 = new System.Windows.Forms.Label();
        Label label3 = new System.Windows.Forms.Label();
        Button btnAc = new System.Windows.Forms.Button();
        Label label5 = new System.Windows.Forms.Label();
        Button btnSil = new System.Windows.Forms.Button();
        TextBox txtKonu = new System.Windows.Forms.TextBox();
        TextBox txtDosyaYolu = new System.Windows.Forms.TextBox();
        Label label4 = new System.Windows.Forms.Label();
        
      

       
            
        
        /// <summary>
        /// Starts Excel through Interop with a new blank workbook, writes each queued cell and its
        /// font settings, then either shows Excel to the user (mailAt false) or saves and closes
        /// the workbook (mailAt true).
        /// </summary>
        public void exceleAktar(Boolean mailAt)
        {
            try
            {
                Excel.Application ExcelApp = new Excel.Application();
                ExcelApp.Workbooks.Add(true);//Boş bir çalışma kitabı
                ExcelApp.Visible = false;//Excelde gösterme
                Excel.Worksheet sheet1 = (Excel.Worksheet)ExcelApp.ActiveSheet;//Aktif sayfa seç
                // Each cell has its own try, so a bad address or value skips only that cell and
                // the rest are still written.
                for (int i = 0; i < excelHucresiListesi.Count; i++)
                {
                   try
                    {
                        Excel.Range hucre1 = sheet1.get_Range(excelHucresiListesi[i].konum, Type.Missing);
                        hucre1.set_Value(Type.Missing, excelHucresiListesi[i].metin);
                        if (excelHucresiListesi[i].kalinmi)
                            hucre1.Font.Bold = true;
                        if (excelHucresiListesi[i].altiCizilimi)
                        hucre1.Font.Underline = true;
                        hucre1.Font.Size = excelHucresiListesi[i].yaziBoyutu;
                        
                    }
                   catch(Exception) { }
                }
                // Errors from saving are caught here so the save step does not reach the outer
                // message box.
                Exception sonHata=null;
                try
                {
                    if (mailAt)
                    {
                        // Points Excel's default folder at the application's start-up folder
                        // before saving the new workbook.
                        ExcelApp.DefaultFilePath = Application.StartupPath;
                        ExcelApp.ActiveWorkbook.Save();
                        ExcelApp.Workbooks.Close();
                    }
                }
                catch(Exception hata)
                {
                    sonHata = hata;
                }
                // For a plain export Excel is shown with the filled sheet and left open for the
                // user.
                if(!mailAt)
                {
                    ExcelApp.Visible = true;
                }

            }
            catch (Exception hata) { System.Windows.Forms.MessageBox.Show("Liste Boş\nHata:" + hata.Message); }
        }

      
       
    }
}
