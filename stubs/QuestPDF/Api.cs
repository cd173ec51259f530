// Stand-in for QuestPDF: this is NOT QuestPDF. It offers only the fluent members that torteZa's report
// code calls, written from those calls. The descriptors below build an element tree (Layout.cs), which is
// measured, split into pages and painted to PDF through PDFsharp or to images through System.Drawing
// (Render.cs).
using System;
using System.Collections.Generic;
using QuestPDF.Elements;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace QuestPDF
{
    public static class Settings
    {
        public static LicenseType? License { get; set; }
    }
}

namespace QuestPDF.Infrastructure
{
    public enum LicenseType { Community }

    public enum Unit { Point, Centimetre }

    public enum ImageFormat { Png, Jpeg }

    public enum ImageCompressionQuality { Medium }

    public class ImageGenerationSettings
    {
        public ImageFormat ImageFormat { get; set; } = ImageFormat.Png;
        public ImageCompressionQuality ImageCompressionQuality { get; set; } = ImageCompressionQuality.Medium;
        public int RasterDpi { get; set; } = 72;
    }

    /// <summary>A document: composes its pages into the container it is handed.</summary>
    public interface IDocument
    {
        void Compose(DocumentContainer container);
    }

    /// <summary>A slot of the element tree that one element is put into.</summary>
    public interface IContainer { }

    /// <summary>An image given as encoded bytes (PNG, JPEG, ...), with its size in pixels.</summary>
    public sealed class Image
    {
        internal byte[] Bytes { get; }
        internal int PixelWidth { get; }
        internal int PixelHeight { get; }

        internal Image(byte[] bytes)
        {
            Bytes = bytes ?? throw new ArgumentNullException(nameof(bytes));
            using (var ms = new System.IO.MemoryStream(bytes))
            using (var bmp = System.Drawing.Image.FromStream(ms))
            {
                PixelWidth = bmp.Width;
                PixelHeight = bmp.Height;
            }
        }
    }

    /// <summary>Text style; unset values are taken from the page's default style.</summary>
    public class TextStyle
    {
        internal float? Size, LetterSpacing;
        internal string Family, Color;
        internal bool? Bold, Italic;

        internal static readonly TextStyle Default = new TextStyle
        {
            Size = 12, LetterSpacing = 0, Family = "DejaVu Sans", Color = "#000000", Bold = false, Italic = false
        };

        internal TextStyle Copy() => (TextStyle)MemberwiseClone();

        /// <summary>This style with what it leaves unset taken from <paramref name="parent"/>.</summary>
        internal TextStyle Over(TextStyle parent) => new TextStyle
        {
            Size = Size ?? parent.Size, LetterSpacing = LetterSpacing ?? parent.LetterSpacing,
            Family = Family ?? parent.Family, Color = Color ?? parent.Color,
            Bold = Bold ?? parent.Bold, Italic = Italic ?? parent.Italic
        };

        TextStyle With(Action<TextStyle> set) { var s = Copy(); set(s); return s; }

        public TextStyle FontSize(float size) => With(s => s.Size = size);
        public TextStyle FontFamily(string family) => With(s => s.Family = family);
    }
}

namespace QuestPDF.Helpers
{
    public class PageSize
    {
        public float Width { get; }
        public float Height { get; }
        public PageSize(float width, float height) { Width = width; Height = height; }
    }

    /// <summary>Sizes in points (1/72 inch).</summary>
    public static class PageSizes
    {
        public static PageSize A4 => new PageSize(595.28f, 841.89f);
        public static PageSize Letter => new PageSize(612f, 792f);
    }

    /// <summary>Colours as hex strings (the Material Design palette).</summary>
    public static class Colors
    {
        public const string White = "#FFFFFF";
        public const string Black = "#000000";

        public static class Grey
        {
            public const string Lighten4 = "#F5F5F5", Lighten3 = "#EEEEEE", Lighten2 = "#E0E0E0", Lighten1 = "#BDBDBD";
            public const string Medium = "#9E9E9E";
            public const string Darken1 = "#757575", Darken2 = "#616161", Darken3 = "#424242", Darken4 = "#212121";
        }

        public static class Blue
        {
            public const string Medium = "#2196F3", Darken2 = "#1976D2";
        }

        public static class Green
        {
            public const string Lighten4 = "#C8E6C9", Darken2 = "#388E3C", Darken3 = "#2E7D32";
        }

        public static class Red
        {
            public const string Lighten4 = "#FFCDD2", Darken1 = "#E53935", Darken2 = "#D32F2F", Darken3 = "#C62828";
        }
    }
}

namespace QuestPDF.Fluent
{
    public class Document : IDocument
    {
        readonly Action<DocumentContainer> compose;
        Document(Action<DocumentContainer> compose) { this.compose = compose; }

        public static Document Create(Action<DocumentContainer> handler) => new Document(handler);

        public void Compose(DocumentContainer container) => compose(container);
    }

    public class DocumentContainer
    {
        internal readonly List<PageDescriptor> Pages = new List<PageDescriptor>();

        public void Page(Action<PageDescriptor> handler)
        {
            var page = new PageDescriptor();
            handler(page);
            Pages.Add(page);
        }
    }

    public class PageDescriptor
    {
        internal float Width = Helpers.PageSizes.A4.Width, Height = Helpers.PageSizes.A4.Height;
        internal float MarginLeft, MarginTop, MarginRight, MarginBottom;
        internal string Color = Helpers.Colors.White;
        internal TextStyle TextStyle = TextStyle.Default;
        internal readonly Slot HeaderSlot = new Slot(), ContentSlot = new Slot(), FooterSlot = new Slot();

        public void Size(Helpers.PageSize size) { Width = size.Width; Height = size.Height; }

        public void MarginVertical(float value, Unit unit = Unit.Point) => MarginTop = MarginBottom = value.ToPoints(unit);
        public void MarginHorizontal(float value, Unit unit = Unit.Point) => MarginLeft = MarginRight = value.ToPoints(unit);

        public void PageColor(string color) => Color = color;

        public void DefaultTextStyle(Func<TextStyle, TextStyle> handler) => TextStyle = handler(new TextStyle()).Over(TextStyle.Default);

        public IContainer Header() => HeaderSlot;
        public IContainer Content() => ContentSlot;
        public IContainer Footer() => FooterSlot;
    }

    public class ColumnDescriptor
    {
        internal readonly ColumnElement Column = new ColumnElement();

        public void Spacing(float value, Unit unit = Unit.Point) => Column.Spacing = value.ToPoints(unit);

        public IContainer Item()
        {
            var slot = new Slot();
            Column.Items.Add(slot);
            return slot;
        }
    }

    public class RowDescriptor
    {
        internal readonly RowElement Row = new RowElement();

        IContainer Add(RowItemKind kind, float size)
        {
            var item = new RowItem { Kind = kind, Size = size };
            Row.Items.Add(item);
            return item.Slot;
        }

        public IContainer RelativeItem(float size = 1) => Add(RowItemKind.Relative, size);
        public IContainer ConstantItem(float size, Unit unit = Unit.Point) => Add(RowItemKind.Constant, size.ToPoints(unit));
        public IContainer AutoItem() => Add(RowItemKind.Auto, 0);
    }

    public class TableColumnsDefinitionDescriptor
    {
        internal readonly List<(bool Relative, float Size)> Columns = new List<(bool, float)>();

        public void RelativeColumn(float size = 1) => Columns.Add((true, size));
        public void ConstantColumn(float size, Unit unit = Unit.Point) => Columns.Add((false, size.ToPoints(unit)));
    }

    /// <summary>Cells fill the table's columns left to right, then the next row.</summary>
    public class TableCellDescriptor
    {
        internal readonly List<Slot> Cells = new List<Slot>();

        public IContainer Cell()
        {
            var slot = new Slot();
            Cells.Add(slot);
            return slot;
        }
    }

    public class TableDescriptor : TableCellDescriptor
    {
        internal readonly TableElement Table = new TableElement();

        public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> handler)
        {
            var d = new TableColumnsDefinitionDescriptor();
            handler(d);
            Table.Columns.AddRange(d.Columns);
        }

        public void Header(Action<TableCellDescriptor> handler)
        {
            var d = new TableCellDescriptor();
            handler(d);
            Table.HeaderCells.AddRange(d.Cells);
        }
    }

    /// <summary>Styles one span (or the one span of a Text(string)).</summary>
    public class TextSpanDescriptor
    {
        internal readonly TextSpan Span;
        internal TextSpanDescriptor(TextSpan span) { Span = span; }
    }

    /// <summary>What Text(string) returns: the span's style plus the paragraph's alignment.</summary>
    public class TextBlockDescriptor : TextSpanDescriptor
    {
        internal readonly TextElement Text;
        internal TextBlockDescriptor(TextElement text) : base(text.Spans[0]) { Text = text; }

        public TextBlockDescriptor AlignRight() { Text.Alignment = TextAlignment.Right; return this; }
    }

    public class TextDescriptor
    {
        internal readonly TextElement Text = new TextElement();

        TextSpanDescriptor Add(TextSpan span) { Text.Spans.Add(span); return new TextSpanDescriptor(span); }

        public TextSpanDescriptor Span(string text) => Add(new TextSpan { Text = text ?? "" });
        public TextSpanDescriptor CurrentPageNumber() => Add(new TextSpan { PageNumber = PageNumberKind.Current });
        public TextSpanDescriptor TotalPages() => Add(new TextSpan { PageNumber = PageNumberKind.Total });
    }

    public static class TextSpanExtensions
    {
        static T Set<T>(T d, Action<TextStyle> set) where T : TextSpanDescriptor { set(d.Span.Style); return d; }

        public static T FontSize<T>(this T d, float size) where T : TextSpanDescriptor => Set(d, s => s.Size = size);
        public static T FontFamily<T>(this T d, string family) where T : TextSpanDescriptor => Set(d, s => s.Family = family);
        public static T FontColor<T>(this T d, string color) where T : TextSpanDescriptor => Set(d, s => s.Color = color);
        public static T Bold<T>(this T d) where T : TextSpanDescriptor => Set(d, s => s.Bold = true);
        /// <summary>The fonts here have no semi-bold face, so it is drawn bold.</summary>
        public static T SemiBold<T>(this T d) where T : TextSpanDescriptor => Set(d, s => s.Bold = true);
        public static T Italic<T>(this T d) where T : TextSpanDescriptor => Set(d, s => s.Italic = true);
        /// <summary>Extra space after each character, as a fraction of the font size.</summary>
        public static T LetterSpacing<T>(this T d, float spacing) where T : TextSpanDescriptor => Set(d, s => s.LetterSpacing = spacing);
    }

    public class ImageDescriptor
    {
        internal ImageDescriptor() { }
        /// <summary>Scales the image to fit the space given, keeping its aspect ratio (the only scaling there is).</summary>
        public ImageDescriptor FitArea() => this;
    }

    public static class ContainerExtensions
    {
        internal static float ToPoints(this float value, Unit unit) => unit == Unit.Centimetre ? value * 72f / 2.54f : value;

        /// <summary>Puts <paramref name="element"/> into the slot and returns the element's own slot for its child.</summary>
        static IContainer Put(IContainer container, ContainerElement element)
        {
            ((Slot)container).Set(element);
            return element.Child;
        }

        static void Put(IContainer container, Element element) => ((Slot)container).Set(element);

        public static IContainer Element(this IContainer container, Func<IContainer, IContainer> handler) => handler(container);
        public static void Element(this IContainer container, Action<IContainer> handler) => handler(container);

        public static IContainer Padding(this IContainer c, float value, Unit unit = Unit.Point) => PaddingSides(c, value.ToPoints(unit), value.ToPoints(unit), value.ToPoints(unit), value.ToPoints(unit));
        public static IContainer PaddingVertical(this IContainer c, float value, Unit unit = Unit.Point) => PaddingSides(c, 0, value.ToPoints(unit), 0, value.ToPoints(unit));
        public static IContainer PaddingHorizontal(this IContainer c, float value, Unit unit = Unit.Point) => PaddingSides(c, value.ToPoints(unit), 0, value.ToPoints(unit), 0);
        public static IContainer PaddingTop(this IContainer c, float value, Unit unit = Unit.Point) => PaddingSides(c, 0, value.ToPoints(unit), 0, 0);
        public static IContainer PaddingBottom(this IContainer c, float value, Unit unit = Unit.Point) => PaddingSides(c, 0, 0, 0, value.ToPoints(unit));
        public static IContainer PaddingRight(this IContainer c, float value, Unit unit = Unit.Point) => PaddingSides(c, 0, 0, value.ToPoints(unit), 0);
        static IContainer PaddingSides(IContainer c, float left, float top, float right, float bottom) =>
            Put(c, new PaddingElement { Left = left, Top = top, Right = right, Bottom = bottom });

        public static IContainer Border(this IContainer c, float width) => Put(c, new BorderElement { Left = width, Top = width, Right = width, Bottom = width });
        public static IContainer BorderBottom(this IContainer c, float width) => Put(c, new BorderElement { Bottom = width });
        public static IContainer BorderRight(this IContainer c, float width) => Put(c, new BorderElement { Right = width });

        /// <summary>Colours the border that this slot belongs to.</summary>
        public static IContainer BorderColor(this IContainer c, string color)
        {
            // Only a colour given straight after Border, BorderBottom or BorderRight takes effect
            // in this stub; given first, it is dropped and the border that follows keeps its
            // default colour. In QuestPDF, BorderColor followed by Border colours that same
            // border.
            if (((Slot)c).Owner is BorderElement border)
                border.Color = color;
            return c;
        }

        public static IContainer Background(this IContainer c, string color) => Put(c, new BackgroundElement { Color = color });

        /// <summary>The height of the slot; content taller than it does not fit.</summary>
        public static IContainer Height(this IContainer c, float value, Unit unit = Unit.Point) => Put(c, new HeightElement { Height = value.ToPoints(unit) });

        /// <summary>The least height of the slot; content taller than it makes it grow.</summary>
        public static IContainer MinHeight(this IContainer c, float value, Unit unit = Unit.Point) => Put(c, new HeightElement { Height = value.ToPoints(unit), Grows = true });

        public static IContainer AlignLeft(this IContainer c) => Put(c, new AlignElement { Horizontal = 0 });
        public static IContainer AlignCenter(this IContainer c) => Put(c, new AlignElement { Horizontal = 0.5f });
        public static IContainer AlignRight(this IContainer c) => Put(c, new AlignElement { Horizontal = 1 });
        public static IContainer AlignMiddle(this IContainer c) => Put(c, new AlignElement { Vertical = 0.5f });

        public static void Column(this IContainer c, Action<ColumnDescriptor> handler)
        {
            var d = new ColumnDescriptor();
            handler(d);
            Put(c, d.Column);
        }

        public static void Row(this IContainer c, Action<RowDescriptor> handler)
        {
            var d = new RowDescriptor();
            handler(d);
            Put(c, d.Row);
        }

        public static void Table(this IContainer c, Action<TableDescriptor> handler)
        {
            var d = new TableDescriptor();
            handler(d);
            d.Table.Cells.AddRange(d.Cells);
            Put(c, d.Table);
        }

        public static TextBlockDescriptor Text(this IContainer c, string text)
        {
            var element = new TextElement();
            element.Spans.Add(new TextSpan { Text = text ?? "" });
            Put(c, element);
            return new TextBlockDescriptor(element);
        }

        public static void Text(this IContainer c, Action<TextDescriptor> handler)
        {
            var d = new TextDescriptor();
            handler(d);
            Put(c, d.Text);
        }

        public static ImageDescriptor Image(this IContainer c, byte[] imageData)
        {
            Put(c, new ImageElement { Image = new Image(imageData) });
            return new ImageDescriptor();
        }
    }
}
