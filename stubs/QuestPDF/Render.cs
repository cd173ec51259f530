// Stand-in for QuestPDF: this is NOT QuestPDF. Fonts and the two painters of the laid-out pages: to PDF
// through PDFsharp (served), and to PNG/JPEG images through System.Drawing. Text is measured one way only,
// with PDFsharp's metrics of the DejaVu TrueType files that every font family is mapped to.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using QuestPDF.Elements;
using QuestPDF.Infrastructure;
using GdiImage = System.Drawing.Image;
using GdiImageFormat = System.Drawing.Imaging.ImageFormat;
using ImageFormat = QuestPDF.Infrastructure.ImageFormat;

namespace QuestPDF.Elements
{
    /// <summary>Maps every font family to DejaVu Sans, and monospace families (Consolas, Courier...) to DejaVu Sans Mono.</summary>
    internal sealed class DejaVuFontResolver : IFontResolver
    {
        const string Folder = "/usr/share/fonts/truetype/dejavu";

        public static bool IsMono(string family)
        {
            string f = (family ?? "").ToLowerInvariant();
            return f.Contains("mono") || f.Contains("consol") || f.Contains("courier");
        }

        public static string FaceName(string family, bool bold, bool italic) =>
            (IsMono(family) ? "DejaVuSansMono" : "DejaVuSans") + (bold || italic ? "-" : "") + (bold ? "Bold" : "") + (italic ? "Oblique" : "");

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
            new FontResolverInfo(FaceName(familyName, isBold, isItalic));

        public byte[] GetFont(string faceName) => File.ReadAllBytes(Path.Combine(Folder, faceName + ".ttf"));
    }

    internal static class Fonts
    {
        static readonly object Sync = new object();
        static readonly Dictionary<(string, float, bool, bool), XFont> Cache = new Dictionary<(string, float, bool, bool), XFont>();
        static readonly XGraphics MeasureContext;

        static Fonts()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            MeasureContext = XGraphics.CreateMeasureContext(new XSize(1000, 1000), XGraphicsUnit.Point, XPageDirection.Downwards, null);
        }

        public static XFont Font(TextStyle s)
        {
            var key = (DejaVuFontResolver.IsMono(s.Family) ? "mono" : "sans", s.Size.Value, s.Bold.Value, s.Italic.Value);
            lock (Sync)
            {
                if (!Cache.TryGetValue(key, out var font))
                {
                    var style = s.Bold.Value ? (s.Italic.Value ? XFontStyleEx.BoldItalic : XFontStyleEx.Bold) : (s.Italic.Value ? XFontStyleEx.Italic : XFontStyleEx.Regular);
                    Cache[key] = font = new XFont(key.Item1 == "mono" ? "DejaVu Sans Mono" : "DejaVu Sans", s.Size.Value, style);
                }
                return font;
            }
        }

        /// <summary>The advance of the text, letter spacing (a fraction of the size, after each character) included.</summary>
        public static float Width(string text, TextStyle s)
        {
            if (text.Length == 0)
                return 0;
            double w;
            lock (Sync)
                w = MeasureContext.MeasureString(text, Font(s)).Width;
            return (float)w + s.LetterSpacing.Value * s.Size.Value * text.Length;
        }

        public static float Ascent(TextStyle s)
        {
            var m = Font(s).Metrics;
            return (float)(m.Ascent * s.Size.Value / m.UnitsPerEm);
        }

        public static float LineHeight(TextStyle s)
        {
            var m = Font(s).Metrics;
            return (float)((m.Ascent + Math.Abs(m.Descent)) * s.Size.Value / m.UnitsPerEm);
        }

        /// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
        public static (int A, int R, int G, int B) ParseColor(string hex)
        {
            uint v = uint.Parse((hex ?? "#000000").TrimStart('#'), NumberStyles.HexNumber);
            bool alpha = (hex ?? "").TrimStart('#').Length == 8;
            return (alpha ? (int)(v >> 24) : 255, (int)(v >> 16) & 255, (int)(v >> 8) & 255, (int)v & 255);
        }

        /// <summary>Splits letter-spaced text into single characters placed one by one; other text stays whole.</summary>
        public static IEnumerable<(string Text, float X)> Pieces(TextOp op)
        {
            if (op.Style.LetterSpacing.Value == 0)
            {
                yield return (op.Text, op.X);
                yield break;
            }
            float x = op.X;
            foreach (char c in op.Text)
            {
                yield return (c.ToString(), x);
                x += Width(c.ToString(), op.Style);
            }
        }
    }

    internal static class PdfPainter
    {
        public static void Write(List<PageOps> pages, Stream stream)
        {
            var document = new PdfDocument();
            var images = new Dictionary<Infrastructure.Image, XImage>();
            foreach (var ops in pages)
            {
                var page = document.AddPage();
                page.Width = XUnit.FromPoint(ops.Width);
                page.Height = XUnit.FromPoint(ops.Height);
                using (var gfx = XGraphics.FromPdfPage(page))
                {
                    foreach (var op in ops.Ops)
                    {
                        switch (op)
                        {
                            case RectOp r:
                                gfx.DrawRectangle(Brush(r.Color), r.X, r.Y, r.W, r.H);
                                break;
                            case TextOp t:
                                foreach (var (text, x) in Fonts.Pieces(t))
                                    gfx.DrawString(text, Fonts.Font(t.Style), Brush(t.Style.Color), x, t.Baseline, XStringFormats.BaseLineLeft);
                                break;
                            case ImageOp i:
                                if (!images.TryGetValue(i.Image, out var image))
                                    images[i.Image] = image = XImage.FromStream(new MemoryStream(i.Image.Bytes));
                                gfx.DrawImage(image, i.X, i.Y, i.W, i.H);
                                break;
                        }
                    }
                }
            }
            document.Save(stream, false);
        }

        static XSolidBrush Brush(string color)
        {
            var (a, r, g, b) = Fonts.ParseColor(color);
            return new XSolidBrush(XColor.FromArgb(a, r, g, b));
        }
    }

    internal static class ImagePainter
    {
        public static byte[] Render(PageOps ops, ImageGenerationSettings settings)
        {
            float scale = settings.RasterDpi / 72f;
            using (var bitmap = new Bitmap((int)Math.Ceiling(ops.Width * scale), (int)Math.Ceiling(ops.Height * scale)))
            {
                bitmap.SetResolution(settings.RasterDpi, settings.RasterDpi);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.ScaleTransform(scale, scale);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    foreach (var op in ops.Ops)
                    {
                        switch (op)
                        {
                            case RectOp r:
                                using (var brush = Brush(r.Color))
                                    g.FillRectangle(brush, r.X, r.Y, r.W, r.H);
                                break;
                            case TextOp t:
                                DrawText(g, t);
                                break;
                            case ImageOp i:
                                using (var ms = new MemoryStream(i.Image.Bytes))
                                using (var image = GdiImage.FromStream(ms))
                                    g.DrawImage(image, new RectangleF(i.X, i.Y, i.W, i.H));
                                break;
                        }
                    }
                }
                using (var output = new MemoryStream())
                {
                    if (settings.ImageFormat == ImageFormat.Jpeg)
                    {
                        var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == GdiImageFormat.Jpeg.Guid);
                        var parameters = new EncoderParameters(1);
                        parameters.Param[0] = new EncoderParameter(Encoder.Quality, 75L); // Medium, the one quality there is
                        bitmap.Save(output, codec, parameters);
                    }
                    else
                        bitmap.Save(output, GdiImageFormat.Png);
                    return output.ToArray();
                }
            }
        }

        static void DrawText(Graphics g, TextOp t)
        {
            var s = t.Style;
            var style = (s.Bold.Value ? FontStyle.Bold : FontStyle.Regular) | (s.Italic.Value ? FontStyle.Italic : FontStyle.Regular);
            string family = DejaVuFontResolver.IsMono(s.Family) ? "DejaVu Sans Mono" : "DejaVu Sans";
            // Units are points here (the transform scales them to pixels), so a pixel-sized font is a point-sized one.
            using (var font = new Font(family, s.Size.Value, style, GraphicsUnit.Pixel))
            using (var brush = Brush(s.Color))
            {
                float top = t.Baseline - Fonts.Ascent(s);
                foreach (var (text, x) in Fonts.Pieces(t))
                    g.DrawString(text, font, brush, x, top, StringFormat.GenericTypographic);
            }
        }

        static SolidBrush Brush(string color)
        {
            var (a, r, g, b) = Fonts.ParseColor(color);
            return new SolidBrush(Color.FromArgb(a, r, g, b));
        }
    }
}

namespace QuestPDF.Fluent
{
    public static class GenerateExtensions
    {
        public static byte[] GeneratePdf(this IDocument document)
        {
            using (var stream = new MemoryStream())
            {
                PdfPainter.Write(DocumentLayout.Pages(document), stream);
                return stream.ToArray();
            }
        }

        public static void GeneratePdf(this IDocument document, string filePath)
        {
            var pages = DocumentLayout.Pages(document);
            using (var stream = File.Create(filePath))
                PdfPainter.Write(pages, stream);
        }

        /// <summary>One image per page, at settings.RasterDpi.</summary>
        public static IEnumerable<byte[]> GenerateImages(this IDocument document, ImageGenerationSettings settings) =>
            DocumentLayout.Pages(document).Select(page => ImagePainter.Render(page, settings)).ToList();
    }
}
