// Stand-in for DevExpress printing (DevExpress isn't served by any registry here): only the types
// and members the program calls. ShowPreview draws the grid's pages to bitmaps and shows them in a
// form, since there is no printer to preview against here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Builds a print preview from the grid's shown rows. The link collects the bricks that each
    /// area handler draws, and a Report splits the rows into A4 pages by measured height.
    /// ShowPreview then renders every page to a 100 dpi bitmap in a scrolling form, in place of the
    /// DevExpress preview window with its printing and export. The PrintingSystem passed to the
    /// link is ignored.
    /// </summary>
    public class PrintingSystem { }
    public enum BrickAlignment { None, Near, Center, Far }
    public enum PageInfo { None, Number, NumberOfTotal }

    public class PageInfoBrick
    {
        public RectangleF Rect { get; set; }
        public float BorderWidth { get; set; }
        public Font Font { get; set; }
        public Color BackColor { get; set; } = Color.Transparent;
        public Color BorderColor { get; set; } = Color.Black;
        public Color ForeColor { get; set; } = Color.Black;
        public BrickAlignment Alignment { get; set; }
        public HorzAlignment HorzAlignment { get; set; }
        public string Format { get; set; }
        public PageInfo PageInfo { get; set; }

        internal string Text(int page, int total)
        {
            if (PageInfo == PageInfo.None) return Format ?? "";
            try { return string.Format(Format ?? "", page, total); }
            catch (FormatException) { return Format; }
        }
    }

    public class BrickGraphics
    {
        internal readonly List<PageInfoBrick> Bricks = new List<PageInfoBrick>();
        public void DrawBrick(PageInfoBrick brick) => Bricks.Add(brick);
    }

    public class CreateAreaEventArgs : EventArgs
    {
        public BrickGraphics Graph { get; } = new BrickGraphics();
    }

    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

    public class PrintableComponentLink
    {
        public PrintableComponentLink(PrintingSystem printingSystem) { }
        public IComponent Component { get; set; }
        public bool Landscape { get; set; }
        public event CreateAreaEventHandler CreateMarginalHeaderArea, CreateMarginalFooterArea, CreateReportFooterArea;

        List<PageInfoBrick> Area(CreateAreaEventHandler h)
        {
            var e = new CreateAreaEventArgs();
            h?.Invoke(this, e);
            return e.Graph.Bricks;
        }

        // A form with one picture per page; each picture's Tag holds the texts drawn on that page.
        public void ShowPreview()
        {
            var rep = new Report(Component as GridControl, Landscape, Area(CreateMarginalHeaderArea),
                Area(CreateMarginalFooterArea), Area(CreateReportFooterArea));
            var f = new Form { Text = "Baskı Önizleme", Size = new Size(1000, 740), StartPosition = FormStartPosition.CenterScreen };
            var p = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.DimGray };
            for (int i = 0, y = 10; i < rep.Pages.Count; i++)
            {
                var bmp = rep.Render(i, out string text);
                var size = new Size(bmp.Width * 4 / 5, bmp.Height * 4 / 5);
                p.Controls.Add(new PictureBox { Image = bmp, Size = size, SizeMode = PictureBoxSizeMode.Zoom, Location = new Point(10, y), Tag = text });
                y += size.Height + 10;
            }
            f.Controls.Add(p);
            f.FormClosed += (s, e) => { foreach (PictureBox b in p.Controls) b.Image.Dispose(); };
            f.Show();
        }
    }

    // Lays the grid's shown rows out on A4 pages in 1/100 inch (a 100 dpi bitmap per page).
    class Report
    {
        const float L = 50, T = 80;
        readonly float W, H;
        readonly List<PageInfoBrick> head, foot, end;
        readonly Font font = new Font(FontFamily.GenericSansSerif, 8f), bold = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold);
        readonly string[] caps;
        readonly float[] widths;
        readonly float hh;
        readonly List<string[]> rows = new List<string[]>();
        readonly List<float> hts = new List<float>();
        internal readonly List<(int from, int to, bool end)> Pages = new List<(int, int, bool)>();

        internal Report(GridControl g, bool landscape, List<PageInfoBrick> head, List<PageInfoBrick> foot, List<PageInfoBrick> end)
        {
            W = landscape ? 1169 : 827;
            H = landscape ? 827 : 1169;
            this.head = head; this.foot = foot; this.end = end;
            var cols = g?.Cols() ?? new List<XtraGrid.Columns.GridColumn>();
            caps = cols.Select(c => c.Caption).ToArray();
            var w = cols.Select(c => (float)(g.Dgv.Columns.Contains(c.FieldName) ? g.Dgv.Columns[c.FieldName].Width : c.Width)).ToArray();
            widths = w.Select(x => x * (W - 2 * L) / Math.Max(1, w.Sum())).ToArray();
            if (g?.Shown != null)
                foreach (DataRowView r in g.Shown)
                    rows.Add(cols.Select(c => GridControl.Cell(r, c.FieldName)).ToArray());
            using (var bmp = NewPage())
            using (var gr = Graphics.FromImage(bmp))
            {
                float Ht(string[] cells, Font f) => Math.Min(H - 2 * T - 40, 6 + cells.Select((s, i) =>
                    gr.MeasureString(s, f, (int)Math.Max(1, widths[i] - 4)).Height).DefaultIfEmpty(12).Max());
                hh = Ht(caps, bold);
                hts.AddRange(rows.Select(r => Ht(r, font)));
            }
            float bottom = H - T, endH = end.Select(b => b.Rect.Bottom).DefaultIfEmpty(0).Max(), y = T + hh;
            int start = 0;
            for (int i = 0; i < rows.Count; i++)
            {
                if (y + hts[i] > bottom && i > start) { Pages.Add((start, i, false)); start = i; y = T + hh; }
                y += hts[i];
            }
            bool fits = y + 5 + endH <= bottom;
            Pages.Add((start, rows.Count, fits));
            if (!fits) Pages.Add((rows.Count, rows.Count, true));
        }

        Bitmap NewPage()
        {
            var b = new Bitmap((int)W, (int)H);
            b.SetResolution(100, 100);
            return b;
        }

        internal Bitmap Render(int n, out string text)
        {
            var bmp = NewPage();
            var sb = new StringBuilder();
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                var (from, to, isEnd) = Pages[n];
                float y = T;
                Bricks(g, head, 20, n, sb);
                if (from < to || rows.Count == 0) { Row(g, caps, hh, y, bold, Color.Gainsboro, sb); y += hh; }
                for (int i = from; i < to; i++) { Row(g, rows[i], hts[i], y, font, Color.White, sb); y += hts[i]; }
                if (isEnd) Bricks(g, end, y + 5, n, sb);
                Bricks(g, foot, H - T + 20, n, sb);
            }
            text = sb.ToString();
            return bmp;
        }

        void Row(Graphics g, string[] cells, float h, float y, Font f, Color back, StringBuilder sb)
        {
            float x = L;
            using (var br = new SolidBrush(back))
                for (int i = 0; i < cells.Length; i++)
                {
                    var r = new RectangleF(x, y, widths[i], h);
                    g.FillRectangle(br, r);
                    g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                    g.DrawString(cells[i], f, Brushes.Black, RectangleF.Inflate(r, -2, -3));
                    sb.AppendLine(cells[i]);
                    x += widths[i];
                }
        }

        void Bricks(Graphics g, List<PageInfoBrick> list, float y, int n, StringBuilder sb)
        {
            float cw = W - 2 * L;
            foreach (var b in list)
            {
                var r = b.Rect;
                float x = L + (b.Alignment == BrickAlignment.Center ? (cw - r.Width) / 2 : b.Alignment == BrickAlignment.Far ? cw - r.Width : r.X);
                r = new RectangleF(x, y + r.Y, r.Width, r.Height);
                string s = b.Text(n + 1, Pages.Count);
                using (var bg = new SolidBrush(b.BackColor)) g.FillRectangle(bg, r);
                if (b.BorderWidth > 0)
                    using (var pen = new Pen(b.BorderColor, b.BorderWidth)) g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                var align = b.HorzAlignment == HorzAlignment.Center ? StringAlignment.Center
                    : b.HorzAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
                using (var fg = new SolidBrush(b.ForeColor))
                using (var sf = new StringFormat { Alignment = align, LineAlignment = StringAlignment.Center })
                    g.DrawString(s, b.Font ?? font, fg, r, sf);
                sb.AppendLine(s);
            }
        }
    }
}
