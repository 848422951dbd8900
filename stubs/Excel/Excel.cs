// Stand-in for Excel (Microsoft.Office.Interop.Excel): Excel is a host program that can't be had
// here. It keeps only what rapor.exceleAktar calls: the cells it is given, written as plain text,
// one line a cell (address, value, bold, underline, size), by Workbook.Save() into
// DefaultFilePath\Sayfa1.xlsx, and to standard output, in place of Excel's window, when Visible
// is set to true.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private bool visible;

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; private set; }
        public string DefaultFilePath { get; set; }
        public Workbook ActiveWorkbook { get; internal set; }

        public object ActiveSheet
        {
            get { return ActiveWorkbook.Sheet; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (visible && ActiveWorkbook != null)
                    Console.Write(ActiveWorkbook.Listing());
            }
        }
    }

    public class Workbooks
    {
        private readonly Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// The template argument is ignored here, while Excel uses it to pick the file or sheet
        /// type the new workbook is based on.
        /// </summary>
        public Workbook Add(object template)
        {
            application.ActiveWorkbook = new Workbook(application);
            return application.ActiveWorkbook;
        }

        public void Close()
        {
            application.ActiveWorkbook = null;
        }
    }

    public class Workbook
    {
        private readonly Application application;
        internal readonly Worksheet Sheet = new Worksheet();

        internal Workbook(Application application)
        {
            this.application = application;
        }

        public void Save()
        {
            File.WriteAllText(Path.Combine(application.DefaultFilePath, "Sayfa1.xlsx"), Listing());
        }

        internal string Listing()
        {
            var listing = new StringBuilder();
            foreach (Range cell in Sheet.Cells)
                listing.AppendLine(string.Join("\t", cell.Address, cell.Value, cell.Font.Bold, cell.Font.Underline, cell.Font.Size));
            return listing.ToString();
        }
    }

    public class Worksheet
    {
        internal readonly List<Range> Cells = new List<Range>();

        /// <summary>
        /// Cell2 is ignored, and the cell is found or added by Cell1's address alone, unlike Excel,
        /// where a second cell makes get_Range return the whole block between the two corners.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            string address = Cell1.ToString().ToUpperInvariant();
            Range cell = Cells.Find(c => c.Address == address);
            if (cell == null)
            {
                cell = new Range(address);
                Cells.Add(cell);
            }
            return cell;
        }
    }

    public class Range
    {
        internal readonly string Address;
        internal object Value;

        internal Range(string address)
        {
            Address = address;
            Font = new Font();
        }

        public Font Font { get; private set; }

        public void set_Value(object RangeValueDataType, object value)
        {
            Value = value;
        }
    }

    public class Font
    {
        public bool Bold { get; set; }
        public bool Underline { get; set; }
        public double Size { get; set; } = 11;
    }
}
