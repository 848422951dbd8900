/*
 * Builds a sample report and opens it in the print preview. The report has a fixed title and rule,
 * 40 flowing rows at 10 mm steps with matching Excel cells, a line, a rectangle and a drawn circle
 * image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using dalnoRo;

namespace ornek
{
    static class Program
    {
        /// <summary>
        /// dalnoRo's example: a three-page report with its Excel cells, shown in the print preview.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            rapor rapor = new rapor(true, true);
            // RaporTests uses the same 200 mm limit and expects these 40 rows to fill three pages.
            rapor.yaziYazdirmaSiniri = 200;
            rapor.ekleSabitYazi(new rapor.sabitYazi("dalnoRo örnek rapor", new Font("Arial", 14f, FontStyle.Bold), new Point(20, 8)));
            rapor.ekleSabitCizgi(new rapor.sabitCizgi(20, 190, 18, 18));
            // The title takes cell A1, so row i goes to A(i + 2).
            rapor.ekleExcelHucresi("dalnoRo örnek rapor", "A1", true, true, 14);
            for (int i = 0; i < 40; i++)
            {
                rapor.ekleYazi(new rapor.yazi("Satır " + (i + 1), new Point(20, 30 + 10 * i)));
                rapor.ekleExcelHucresi("Satır " + (i + 1), "A" + (i + 2));
            }
            rapor.ekleCizgi(new rapor.cizgi(20, 190, 25, 25));
            // Its arguments are x, y, width and height in mm, as RaporTests' probe of its own
            // rectangle shows.
            rapor.ekleDikgortgen(new rapor.dikdortgen(100, 60, 40, 30));
            Bitmap resim = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(resim))
                g.FillEllipse(Brushes.SteelBlue, 0, 0, 99, 99);
            // The 100 px bitmap is drawn into a 30 × 30 mm box at (100, 110) mm.
            rapor.ekleResim(new rapor.resim(resim, new Rectangle(100, 110, 30, 30)));
            rapor.onizleme();
        }
    }
}
