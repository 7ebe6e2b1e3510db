// Plain stand-in for the report renderer (Microsoft.Reporting.NETCore: LocalReport, ReportParameter,
// Warning), which no registry here serves. It holds only what ReceiptPrintService calls. Render reads
// the .rdlc layout at ReportPath (relative to the working directory; the Windows separator is
// accepted), puts each parameter's value where a text box's =Parameters!Name.Value expression stands
// (joined with & to "quoted" text), leaves out text boxes whose Hidden expression
// (=Parameters!Name.Value = "Text") holds, draws the text boxes at their places on one page and
// returns that page as PNG bytes for the "IMAGE" format.
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Reporting.NETCore
{
    /// <summary>
    /// Imitates the report library's parameter, warning and local report types just far enough to
    /// turn an .rdlc layout and its parameter values into a single PNG page.
    /// </summary>
    public sealed class ReportParameter
    {
        public ReportParameter(string name, string? value)
        {
            Name = name;
            Values = new[] { value };
        }

        public string Name { get; }
        public string?[] Values { get; }
    }

    /// <summary>
    /// This type has no members here, while the library's Warning carries details such as Code,
    /// Message and Severity.
    /// </summary>
    public sealed class Warning
    {
    }

    public sealed class LocalReport
    {
        private const float Dpi = 150f;
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string? ReportPath { get; set; }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var parameter in parameters)
                _parameters[parameter.Name] = parameter.Values.FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// The library also renders PDF, EXCEL and WORD, and for IMAGE it gives TIFF unless
        /// deviceInfo asks otherwise. This stub ignores deviceInfo, throws for any other format and
        /// always returns one PNG page.
        /// </summary>
        public byte[] Render(string format, string? deviceInfo, out string mimeType, out string encoding,
            out string extension, out string[] streamIds, out Warning[] warnings)
        {
            if (!string.Equals(format, "IMAGE", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only the IMAGE format is rendered: " + format);

            var path = (ReportPath ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar);
            var layout = XDocument.Load(path);
            XNamespace ns = layout.Root!.Name.Namespace;

            var section = layout.Descendants(ns + "ReportSection").First();
            var pageElement = section.Element(ns + "Page");
            float pageWidth = ToInches(pageElement?.Element(ns + "PageWidth")?.Value ?? section.Element(ns + "Width")?.Value ?? "8.27in");
            float pageHeight = ToInches(pageElement?.Element(ns + "PageHeight")?.Value ?? "5.83in");

            using var bitmap = new Bitmap((int)(pageWidth * Dpi), (int)(pageHeight * Dpi));
            bitmap.SetResolution(Dpi, Dpi);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // Drawing works in points through a scale transform; fonts are sized in those units.
                g.PageUnit = GraphicsUnit.Pixel;
                g.ScaleTransform(Dpi / 72f, Dpi / 72f);
                g.TextRenderingHint = TextRenderingHint.AntiAlias;

                foreach (var textbox in section.Descendants(ns + "Textbox"))
                {
                    if (IsHidden(textbox.Element(ns + "Visibility")?.Element(ns + "Hidden")?.Value))
                        continue;

                    DrawTextbox(g, textbox, ns);
                }
            }

            using var png = new MemoryStream();
            bitmap.Save(png, ImageFormat.Png);

            mimeType = "image/png";
            encoding = string.Empty;
            extension = "png";
            streamIds = new string[0];
            warnings = new Warning[0];
            return png.ToArray();
        }

        private void DrawTextbox(Graphics g, XElement textbox, XNamespace ns)
        {
            var area = new RectangleF(
                ToPoints(textbox.Element(ns + "Left")?.Value ?? "0in"),
                ToPoints(textbox.Element(ns + "Top")?.Value ?? "0in"),
                ToPoints(textbox.Element(ns + "Width")?.Value ?? "1in"),
                ToPoints(textbox.Element(ns + "Height")?.Value ?? "0.25in"));

            var boxStyle = textbox.Element(ns + "Style");
            var border = boxStyle?.Element(ns + "Border")?.Element(ns + "Style")?.Value;
            if (border != null && !border.Equals("None", StringComparison.OrdinalIgnoreCase))
            {
                using var pen = new Pen(Color.Black, 72f / Dpi);
                g.DrawRectangle(pen, area.X, area.Y, area.Width, area.Height);
            }

            var paragraph = textbox.Descendants(ns + "Paragraph").FirstOrDefault();
            var run = paragraph?.Descendants(ns + "TextRun").FirstOrDefault();
            if (run == null)
                return;

            string text = Evaluate(run.Element(ns + "Value")?.Value ?? string.Empty);
            var runStyle = run.Element(ns + "Style");
            string family = runStyle?.Element(ns + "FontFamily")?.Value ?? "DejaVu Sans";
            float size = ToPoints(runStyle?.Element(ns + "FontSize")?.Value ?? "10pt");
            bool bold = string.Equals(runStyle?.Element(ns + "FontWeight")?.Value, "Bold", StringComparison.OrdinalIgnoreCase);
            string align = paragraph!.Element(ns + "Style")?.Element(ns + "TextAlign")?.Value ?? "General";
            bool rtl = string.Equals(boxStyle?.Element(ns + "Direction")?.Value, "RTL", StringComparison.OrdinalIgnoreCase);

            using var font = new Font(family, size, bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
            using var format = new StringFormat { LineAlignment = StringAlignment.Center };
            if (rtl)
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

            // Left and Right are page sides; under right-to-left, Near is the right side.
            format.Alignment = align switch
            {
                "Center" => StringAlignment.Center,
                "Left" => rtl ? StringAlignment.Far : StringAlignment.Near,
                "Right" => rtl ? StringAlignment.Near : StringAlignment.Far,
                _ => StringAlignment.Near
            };

            g.DrawString(text, font, Brushes.Black, area, format);
        }

        /// <summary>
        /// Text without a leading = is shown as written. An expression joins "quoted" text and
        /// Parameters!Name.Value terms with &amp;.
        /// </summary>
        private string Evaluate(string expression)
        {
            if (!expression.StartsWith("="))
                return expression;

            var result = new System.Text.StringBuilder();
            // Only quoted text and Parameters!Name.Value terms are read here, and any other term
            // in the expression is dropped. The library evaluates full report expressions.
            foreach (Match term in Regex.Matches(expression.Substring(1), "\"((?:[^\"]|\"\")*)\"|Parameters!(\\w+)\\.Value"))
            {
                if (term.Groups[2].Success)
                    result.Append(_parameters.TryGetValue(term.Groups[2].Value, out var value) ? value : string.Empty);
                else
                    result.Append(term.Groups[1].Value.Replace("\"\"", "\""));
            }

            return result.ToString();
        }

        /// <summary>
        /// Hidden is true, false, or =Parameters!Name.Value = "Text".
        /// </summary>
        private bool IsHidden(string? expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
                return false;

            var comparison = Regex.Match(expression, "^=\\s*Parameters!(\\w+)\\.Value\\s*=\\s*\"([^\"]*)\"\\s*$");
            if (comparison.Success)
                return _parameters.TryGetValue(comparison.Groups[1].Value, out var value)
                    && string.Equals(value, comparison.Groups[2].Value, StringComparison.OrdinalIgnoreCase);

            return string.Equals(expression.Trim(), "true", StringComparison.OrdinalIgnoreCase);
        }

        private static float ToInches(string size)
        {
            var match = Regex.Match(size.Trim(), "^([0-9.]+)\\s*(in|cm|mm|pt)$");
            float value = float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            return match.Groups[2].Value switch
            {
                "cm" => value / 2.54f,
                "mm" => value / 25.4f,
                "pt" => value / 72f,
                _ => value
            };
        }

        private static float ToPoints(string size) => ToInches(size) * 72f;
    }
}
