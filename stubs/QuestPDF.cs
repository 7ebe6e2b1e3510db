// Stand-in for QuestPDF, which no registry here serves. It holds only the members that
// ReportExportService calls, written from those calls: a small layout engine (boxes with padding,
// borders, backgrounds and alignment, text, columns and tables) that lays the report out on pages,
// repeats the table header on every page the table spans and draws each page's header and footer.
// Pages are drawn with System.Drawing, which joins Arabic letters and writes them right to left,
// and each page image is written into the PDF through PDFsharp (MIT).
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using QuestPDF.Elements;
using QuestPDF.Elements.Table;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace QuestPDF
{
    public static class Settings
    {
        /// <summary>
        /// The licence type is only stored here and nothing reads it, whereas QuestPDF requires it
        /// to be set and throws when a document is generated without it.
        /// </summary>
        public static LicenseType License { get; set; }
    }
}

namespace QuestPDF.Infrastructure
{
    public enum LicenseType
    {
        Community
    }

    public interface IContainer
    {
    }

    public interface IDocumentContainer
    {
        void Page(Action<PageDescriptor> handler);
    }

    public sealed class TextStyle
    {
        internal string? Family { get; private set; }
        internal float? Size { get; private set; }
        internal bool? IsBold { get; private set; }

        public TextStyle FontFamily(string family) => new TextStyle { Family = family, Size = Size, IsBold = IsBold };
        public TextStyle FontSize(float size) => new TextStyle { Family = Family, Size = size, IsBold = IsBold };
        public TextStyle Bold() => new TextStyle { Family = Family, Size = Size, IsBold = true };
    }
}

namespace QuestPDF.Elements.Table
{
    public interface ITableCellContainer : IContainer
    {
    }
}

namespace QuestPDF.Helpers
{
    public sealed class PageSize
    {
        public PageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }

        public PageSize Landscape() => new PageSize(Math.Max(Width, Height), Math.Min(Width, Height));
    }

    public static class PageSizes
    {
        public static PageSize A4 => new PageSize(595.4f, 842f);
    }

    public static class Colors
    {
        public sealed class Palette
        {
            internal Palette(string lighten4, string lighten3, string lighten2)
            {
                Lighten4 = lighten4;
                Lighten3 = lighten3;
                Lighten2 = lighten2;
            }

            public string Lighten4 { get; }
            public string Lighten3 { get; }
            public string Lighten2 { get; }
        }

        public static readonly Palette Grey = new Palette("#F5F5F5", "#EEEEEE", "#E0E0E0");
        public static readonly Palette Blue = new Palette("#BBDEFB", "#90CAF9", "#64B5F6");
        public static readonly Palette Red = new Palette("#FFCDD2", "#EF9A9A", "#E57373");
        public static readonly Palette Green = new Palette("#C8E6C9", "#A5D6A7", "#81C784");
    }
}

namespace QuestPDF.Elements
{
    /// <summary>
    /// A laid-out piece of a page. Sizes are in points; Blocks splits content into the pieces that
    /// may go on different pages.
    /// </summary>
    internal abstract class Node
    {
        public abstract float Measure(Graphics g, float width);
        public abstract void Draw(Graphics g, RectangleF area);
        public virtual float NaturalWidth(Graphics g, float width) => width;
        public virtual IEnumerable<Node> Blocks() { yield return this; }
    }

    internal class Box : Node, IContainer
    {
        public Node? Child;
        public float PadLeft, PadTop, PadRight, PadBottom;
        public float BorderWidth;
        public string BorderColor = "#000000";
        public string? Background;
        public StringAlignment? Align;

        private bool IsPlainSpacing =>
            BorderWidth == 0 && Background == null && Align == null && PadLeft == 0 && PadRight == 0;

        public override float Measure(Graphics g, float width)
            => PadTop + PadBottom + (Child?.Measure(g, width - PadLeft - PadRight) ?? 0);

        public override float NaturalWidth(Graphics g, float width)
            => Align != null || Child == null ? width : PadLeft + PadRight + Child.NaturalWidth(g, width - PadLeft - PadRight);

        public override void Draw(Graphics g, RectangleF area)
        {
            if (Background != null)
            {
                using var brush = new SolidBrush(ColorTranslator.FromHtml(Background));
                g.FillRectangle(brush, area);
            }

            var inner = new RectangleF(area.X + PadLeft, area.Y + PadTop,
                area.Width - PadLeft - PadRight, area.Height - PadTop - PadBottom);

            if (Child != null)
            {
                if (Align != null)
                {
                    float w = Math.Min(Child.NaturalWidth(g, inner.Width), inner.Width);
                    float x = Align == StringAlignment.Far ? inner.Right - w
                        : Align == StringAlignment.Center ? inner.X + (inner.Width - w) / 2
                        : inner.X;
                    inner = new RectangleF(x, inner.Y, w, inner.Height);
                }

                Child.Draw(g, inner);
            }

            if (BorderWidth > 0)
            {
                using var pen = new Pen(ColorTranslator.FromHtml(BorderColor), BorderWidth);
                g.DrawRectangle(pen, area.X, area.Y, area.Width, area.Height);
            }
        }

        public override IEnumerable<Node> Blocks()
        {
            // Only plain vertical spacing may be split around its content.
            if (!IsPlainSpacing)
                return base.Blocks();

            var blocks = new List<Node>();
            if (PadTop > 0) blocks.Add(new Spacer(PadTop));
            if (Child != null) blocks.AddRange(Child.Blocks());
            if (PadBottom > 0) blocks.Add(new Spacer(PadBottom));
            return blocks;
        }
    }

    internal sealed class TableCell : Box, ITableCellContainer
    {
    }

    internal sealed class Spacer : Node
    {
        private readonly float _height;
        public Spacer(float height) => _height = height;
        public override float Measure(Graphics g, float width) => _height;
        public override void Draw(Graphics g, RectangleF area) { }
    }

    internal sealed class TextNode : Node
    {
        /// <summary>
        /// The page's default text style while a page is laid out and drawn.
        /// </summary>
        [ThreadStatic] internal static TextStyle? DefaultStyle;

        public readonly string Text;
        public TextStyle Style = new TextStyle();

        public TextNode(string text) => Text = text ?? string.Empty;

        private Font CreateFont()
        {
            string family = Style.Family ?? DefaultStyle?.Family ?? "DejaVu Sans";
            float size = Style.Size ?? DefaultStyle?.Size ?? 12;
            bool bold = Style.IsBold ?? DefaultStyle?.IsBold ?? false;
            return new Font(family, size, bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
        }

        private StringFormat CreateFormat()
        {
            var format = new StringFormat(StringFormat.GenericTypographic);
            format.FormatFlags &= ~StringFormatFlags.NoWrap;
            if (Text.Any(ch => ch >= '\u0600' && ch <= '\u06FF'))
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            return format;
        }

        public override float Measure(Graphics g, float width)
        {
            using var font = CreateFont();
            using var format = CreateFormat();
            return Math.Max(g.MeasureString(Text, font, new SizeF(Math.Max(1, width), float.MaxValue), format).Height, font.GetHeight(g));
        }

        public override float NaturalWidth(Graphics g, float width)
        {
            using var font = CreateFont();
            using var format = CreateFormat();
            return Math.Min(width, g.MeasureString(Text, font, new SizeF(float.MaxValue, float.MaxValue), format).Width + 2);
        }

        public override void Draw(Graphics g, RectangleF area)
        {
            using var font = CreateFont();
            using var format = CreateFormat();
            g.DrawString(Text, font, Brushes.Black, area, format);
        }
    }

    internal sealed class ColumnNode : Node
    {
        public readonly List<Box> Items = new List<Box>();

        public override float Measure(Graphics g, float width) => Items.Sum(x => x.Measure(g, width));

        public override void Draw(Graphics g, RectangleF area)
        {
            float y = area.Y;
            foreach (var item in Items)
            {
                float h = item.Measure(g, area.Width);
                item.Draw(g, new RectangleF(area.X, y, area.Width, h));
                y += h;
            }
        }

        public override IEnumerable<Node> Blocks() => Items.SelectMany(x => x.Blocks());
    }

    internal sealed class TableNode : Node
    {
        public readonly List<float> Columns = new List<float>();
        public readonly List<TableCell> HeaderCells = new List<TableCell>();
        public readonly List<TableCell> Cells = new List<TableCell>();

        private List<TableRow> Rows(List<TableCell> cells, TableRow? header)
        {
            var rows = new List<TableRow>();
            int count = Math.Max(1, Columns.Count);
            for (int i = 0; i < cells.Count; i += count)
                rows.Add(new TableRow(this, cells.Skip(i).Take(count).ToList(), header));
            return rows;
        }

        private List<TableRow> AllRows()
        {
            var header = HeaderCells.Count > 0 ? new TableRow(this, HeaderCells, null) { IsHeader = true } : null;
            var rows = header != null ? new List<TableRow> { header } : new List<TableRow>();
            rows.AddRange(Rows(Cells, header));
            return rows;
        }

        public float[] Widths(float width)
        {
            float total = Columns.Count == 0 ? 1 : Columns.Sum();
            return Columns.Count == 0 ? new[] { width } : Columns.Select(c => width * c / total).ToArray();
        }

        public override float Measure(Graphics g, float width) => AllRows().Sum(r => r.Measure(g, width));

        public override void Draw(Graphics g, RectangleF area)
        {
            float y = area.Y;
            foreach (var row in AllRows())
            {
                float h = row.Measure(g, area.Width);
                row.Draw(g, new RectangleF(area.X, y, area.Width, h));
                y += h;
            }
        }

        public override IEnumerable<Node> Blocks() => AllRows();
    }

    /// <summary>
    /// One table row; a body row knows its table's header so that a new page can repeat it.
    /// </summary>
    internal sealed class TableRow : Node
    {
        private readonly TableNode _table;
        private readonly List<TableCell> _cells;
        public readonly TableRow? Header;
        public bool IsHeader;

        public TableRow(TableNode table, List<TableCell> cells, TableRow? header)
        {
            _table = table;
            _cells = cells;
            Header = header;
        }

        public override float Measure(Graphics g, float width)
        {
            var widths = _table.Widths(width);
            return _cells.Select((c, i) => c.Measure(g, widths[i % widths.Length])).DefaultIfEmpty(0).Max();
        }

        public override void Draw(Graphics g, RectangleF area)
        {
            var widths = _table.Widths(area.Width);
            float x = area.X;
            for (int i = 0; i < _cells.Count; i++)
            {
                float w = widths[i % widths.Length];
                _cells[i].Draw(g, new RectangleF(x, area.Y, w, area.Height));
                x += w;
            }
        }
    }
}

namespace QuestPDF.Fluent
{
    public sealed class PageDescriptor
    {
        internal PageSize PageSize = PageSizes.A4;
        internal float MarginPoints;
        internal TextStyle Style = new TextStyle();
        internal readonly Box HeaderBox = new Box();
        internal readonly Box ContentBox = new Box();
        internal readonly Box FooterBox = new Box();

        public void Size(PageSize size) => PageSize = size;
        public void Margin(float value) => MarginPoints = value;
        public void DefaultTextStyle(Func<TextStyle, TextStyle> handler) => Style = handler(Style);
        public IContainer Header() => HeaderBox;
        public IContainer Content() => ContentBox;
        public IContainer Footer() => FooterBox;
    }

    public sealed class ColumnDescriptor
    {
        private readonly ColumnNode _column;
        internal ColumnDescriptor(ColumnNode column) => _column = column;

        public IContainer Item()
        {
            var item = new Box();
            _column.Items.Add(item);
            return item;
        }
    }

    public sealed class TableColumnsDefinitionDescriptor
    {
        private readonly TableNode _table;
        internal TableColumnsDefinitionDescriptor(TableNode table) => _table = table;

        public void RelativeColumn(float size = 1) => _table.Columns.Add(size);
    }

    public sealed class TableCellDescriptor
    {
        private readonly List<TableCell> _cells;
        internal TableCellDescriptor(List<TableCell> cells) => _cells = cells;

        public ITableCellContainer Cell()
        {
            var cell = new TableCell();
            _cells.Add(cell);
            return cell;
        }
    }

    public sealed class TableDescriptor
    {
        private readonly TableNode _table;
        internal TableDescriptor(TableNode table) => _table = table;

        public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> handler)
            => handler(new TableColumnsDefinitionDescriptor(_table));

        public void Header(Action<TableCellDescriptor> handler)
            => handler(new TableCellDescriptor(_table.HeaderCells));

        public ITableCellContainer Cell() => new TableCellDescriptor(_table.Cells).Cell();
    }

    public sealed class TextSpanDescriptor
    {
        private readonly TextNode _text;
        internal TextSpanDescriptor(TextNode text) => _text = text;

        public TextSpanDescriptor FontSize(float size) { _text.Style = _text.Style.FontSize(size); return this; }
        public TextSpanDescriptor Bold() { _text.Style = _text.Style.Bold(); return this; }
    }

    public static class ContainerExtensions
    {
        private static Box Wrap(IContainer container)
        {
            var parent = (Box)container;
            var child = new Box();
            parent.Child = child;
            return child;
        }

        public static IContainer Element(this IContainer container, Func<IContainer, IContainer> handler) => handler(container);

        public static IContainer Padding(this IContainer container, float value)
        {
            var box = Wrap(container);
            box.PadLeft = box.PadTop = box.PadRight = box.PadBottom = value;
            return box;
        }

        public static IContainer PaddingTop(this IContainer container, float value)
        {
            var box = Wrap(container);
            box.PadTop = value;
            return box;
        }

        public static IContainer Border(this IContainer container, float value)
        {
            var box = Wrap(container);
            box.BorderWidth = value;
            return box;
        }

        /// <summary>
        /// Colours the border just set on this container.
        /// </summary>
        public static IContainer BorderColor(this IContainer container, string color)
        {
            if (container is Box box && box.BorderWidth > 0 && box.Child == null)
            {
                box.BorderColor = color;
                return box;
            }

            var wrapper = Wrap(container);
            wrapper.BorderColor = color;
            return wrapper;
        }

        public static IContainer Background(this IContainer container, string color)
        {
            var box = Wrap(container);
            box.Background = color;
            return box;
        }

        public static IContainer AlignRight(this IContainer container)
        {
            var box = Wrap(container);
            box.Align = StringAlignment.Far;
            return box;
        }

        public static IContainer AlignCenter(this IContainer container)
        {
            var box = Wrap(container);
            box.Align = StringAlignment.Center;
            return box;
        }

        public static TextSpanDescriptor Text(this IContainer container, string text)
        {
            var node = new TextNode(text);
            ((Box)container).Child = node;
            return new TextSpanDescriptor(node);
        }

        public static void Column(this IContainer container, Action<ColumnDescriptor> handler)
        {
            var column = new ColumnNode();
            ((Box)container).Child = column;
            handler(new ColumnDescriptor(column));
        }

        public static void Table(this IContainer container, Action<TableDescriptor> handler)
        {
            var table = new TableNode();
            ((Box)container).Child = table;
            handler(new TableDescriptor(table));
        }
    }

    public sealed class Document : IDocumentContainer
    {
        // Pages are drawn at 2 pixels a point (144 dpi); layout works in points through a scale
        // transform, and fonts are sized in those units.
        private const float PixelsPerPoint = 2f;

        private readonly List<PageDescriptor> _pages = new List<PageDescriptor>();

        private Document()
        {
        }

        public static Document Create(Action<IDocumentContainer> handler)
        {
            var document = new Document();
            handler(document);
            return document;
        }

        public void Page(Action<PageDescriptor> handler)
        {
            var page = new PageDescriptor();
            handler(page);
            _pages.Add(page);
        }

        /// <summary>
        /// Each page is drawn as a bitmap at 144 dpi and placed in the PDF as an image, so the text
        /// cannot be selected or searched. QuestPDF instead writes vector text and shapes.
        /// </summary>
        public void GeneratePdf(string filePath)
        {
            var images = new List<(Bitmap Image, PageSize Size)>();
            try
            {
                foreach (var page in _pages)
                    images.AddRange(Render(page).Select(x => (x, page.PageSize)));

                using var pdf = new PdfDocument();
                foreach (var (image, size) in images)
                {
                    var pdfPage = pdf.AddPage();
                    pdfPage.Width = XUnit.FromPoint(size.Width);
                    pdfPage.Height = XUnit.FromPoint(size.Height);

                    using var png = new MemoryStream();
                    image.Save(png, ImageFormat.Png);
                    png.Position = 0;
                    using var gfx = XGraphics.FromPdfPage(pdfPage);
                    using var ximage = XImage.FromStream(png);
                    gfx.DrawImage(ximage, 0, 0, size.Width, size.Height);
                }

                pdf.Save(filePath);
            }
            finally
            {
                foreach (var (image, _) in images)
                    image.Dispose();
            }
        }

        private static Graphics NewGraphics(Bitmap bitmap)
        {
            bitmap.SetResolution(72 * PixelsPerPoint, 72 * PixelsPerPoint);
            var g = Graphics.FromImage(bitmap);
            g.PageUnit = GraphicsUnit.Pixel;
            g.ScaleTransform(PixelsPerPoint, PixelsPerPoint);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            return g;
        }

        /// <summary>
        /// Places the content's blocks one under another, starting a new page when a block does
        /// not fit. A table row that opens a new page has its table's header drawn above it.
        /// </summary>
        private static List<Bitmap> Render(PageDescriptor page)
        {
            TextNode.DefaultStyle = page.Style;
            var pages = new List<Bitmap>();
            float width = page.PageSize.Width - 2 * page.MarginPoints;
            float left = page.MarginPoints;

            using var measureBitmap = new Bitmap(1, 1);
            using var measure = NewGraphics(measureBitmap);
            float headerHeight = page.HeaderBox.Measure(measure, width);
            float footerHeight = page.FooterBox.Measure(measure, width);
            float bodyTop = page.MarginPoints + headerHeight;
            float bodyBottom = page.PageSize.Height - page.MarginPoints - footerHeight;

            Graphics? g = null;
            float y = bodyTop;
            bool pageHasContent = false;

            void NewPage()
            {
                g?.Dispose();
                var bitmap = new Bitmap((int)Math.Ceiling(page.PageSize.Width * PixelsPerPoint), (int)Math.Ceiling(page.PageSize.Height * PixelsPerPoint));
                pages.Add(bitmap);
                g = NewGraphics(bitmap);
                g.Clear(Color.White);
                page.HeaderBox.Draw(g, new RectangleF(left, page.MarginPoints, width, headerHeight));
                page.FooterBox.Draw(g, new RectangleF(left, bodyBottom, width, footerHeight));
                y = bodyTop;
                pageHasContent = false;
            }

            try
            {
                NewPage();
                foreach (var block in page.ContentBox.Blocks())
                {
                    float h = block.Measure(g!, width);
                    // A block taller than the page body is still drawn whole on a fresh page and
                    // runs past the footer. QuestPDF instead splits text and tables across pages
                    // and throws a layout exception for content that can never fit.
                    if (pageHasContent && y + h > bodyBottom)
                    {
                        NewPage();
                        if (block is Spacer)
                            continue;

                        if (block is TableRow { Header: not null } row)
                        {
                            float headerRowHeight = row.Header.Measure(g!, width);
                            row.Header.Draw(g!, new RectangleF(left, y, width, headerRowHeight));
                            y += headerRowHeight;
                        }
                    }

                    block.Draw(g!, new RectangleF(left, y, width, h));
                    y += h;
                    pageHasContent = true;
                }
            }
            finally
            {
                g?.Dispose();
                TextNode.DefaultStyle = null;
            }

            return pages;
        }
    }
}
