// Stand-in for QuestPDF: this is NOT QuestPDF. The element tree that the fluent calls build, and its layout:
// each element is measured in the space it is offered and then drawn into a box, emitting drawing operations
// for the page. Columns, tables (row by row, header repeated), rows and multi-line texts that do not fit
// draw what fits and go on where the next page offers space; an element that has been drawn to its end
// starts over, so headers and footers repeat on every page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace QuestPDF.Elements
{
    internal enum PlanKind { Full, Partial, Wrap }

    /// <summary>Full: all of it fits; Partial: a part fits, the rest goes on the next page; Wrap: nothing fits here.</summary>
    internal struct Plan
    {
        public PlanKind Kind;
        public float Width, Height;
        public static Plan Full(float w, float h) => new Plan { Kind = PlanKind.Full, Width = w, Height = h };
        public static Plan Partial(float w, float h) => new Plan { Kind = PlanKind.Partial, Width = w, Height = h };
        public static readonly Plan Wrap = new Plan { Kind = PlanKind.Wrap };
    }

    // Drawing operations in points, y downwards from the page's top-left corner.
    internal abstract class DrawOp { }
    internal sealed class RectOp : DrawOp { public float X, Y, W, H; public string Color; }
    internal sealed class TextOp : DrawOp { public float X, Baseline; public string Text; public TextStyle Style; }
    internal sealed class ImageOp : DrawOp { public float X, Y, W, H; public Image Image; }

    internal sealed class PageOps
    {
        public float Width, Height;
        public readonly List<DrawOp> Ops = new List<DrawOp>();
    }

    internal sealed class LayoutContext
    {
        public int PageNumber, TotalPages;
        public TextStyle PageStyle;
        public PageOps Page;
        public const float Epsilon = 0.01f;
    }

    internal abstract class Element
    {
        public abstract Plan Measure(LayoutContext ctx, float width, float height);
        public abstract void Draw(LayoutContext ctx, float x, float y, float width, float height);
    }

    /// <summary>The slot an IContainer stands for: holds at most one element.</summary>
    internal sealed class Slot : Element, IContainer
    {
        public Element Child;
        public Element Owner;

        public void Set(Element element)
        {
            // A second child raises an InvalidOperationException in this stub, unlike QuestPDF,
            // which reports a container given more than one child with its own
            // DocumentComposeException.
            if (Child != null)
                throw new InvalidOperationException("This container already has content.");
            Child = element;
        }

        public override Plan Measure(LayoutContext ctx, float width, float height) =>
            Child?.Measure(ctx, width, height) ?? Plan.Full(0, 0);

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height) =>
            Child?.Draw(ctx, x, y, width, height);
    }

    /// <summary>An element wrapping one child slot.</summary>
    internal abstract class ContainerElement : Element
    {
        public readonly Slot Child;
        protected ContainerElement() { Child = new Slot { Owner = this }; }

        public override Plan Measure(LayoutContext ctx, float width, float height) => Child.Measure(ctx, width, height);
        public override void Draw(LayoutContext ctx, float x, float y, float width, float height) => Child.Draw(ctx, x, y, width, height);
    }

    internal sealed class PaddingElement : ContainerElement
    {
        public float Left, Top, Right, Bottom;

        public override Plan Measure(LayoutContext ctx, float width, float height)
        {
            if (height - Top - Bottom < -LayoutContext.Epsilon)
                return Plan.Wrap;
            var p = Child.Measure(ctx, Math.Max(0, width - Left - Right), Math.Max(0, height - Top - Bottom));
            if (p.Kind == PlanKind.Wrap)
                return p;
            p.Width += Left + Right;
            p.Height += Top + Bottom;
            return p;
        }

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height) =>
            Child.Draw(ctx, x + Left, y + Top, Math.Max(0, width - Left - Right), Math.Max(0, height - Top - Bottom));
    }

    internal sealed class BackgroundElement : ContainerElement
    {
        public string Color;

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            ctx.Page.Ops.Add(new RectOp { X = x, Y = y, W = width, H = height, Color = Color });
            Child.Draw(ctx, x, y, width, height);
        }
    }

    /// <summary>Lines on the box's edges, centred on them; they take no space.</summary>
    internal sealed class BorderElement : ContainerElement
    {
        public float Left, Top, Right, Bottom;
        public string Color = "#000000";

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            Child.Draw(ctx, x, y, width, height);
            void Line(float lx, float ly, float lw, float lh)
            {
                if (lw > 0 && lh > 0)
                    ctx.Page.Ops.Add(new RectOp { X = lx, Y = ly, W = lw, H = lh, Color = Color });
            }
            Line(x - Left / 2, y - Top / 2, width + Left / 2 + Right / 2, Top);
            Line(x - Left / 2, y + height - Bottom / 2, width + Left / 2 + Right / 2, Bottom);
            Line(x - Left / 2, y, Left, height);
            Line(x + width - Right / 2, y, Right, height);
        }
    }

    /// <summary>A box of the given height; with Grows set, content taller than it makes it taller, else such content does not fit.</summary>
    internal sealed class HeightElement : ContainerElement
    {
        public float Height;
        public bool Grows;

        public override Plan Measure(LayoutContext ctx, float width, float height)
        {
            if (Height > height + LayoutContext.Epsilon)
                return Plan.Wrap;
            var p = Child.Measure(ctx, width, Height);
            if (p.Kind != PlanKind.Full && Grows)
                p = Child.Measure(ctx, width, height);
            return p.Kind == PlanKind.Full ? Plan.Full(p.Width, Math.Max(Height, p.Height)) : Plan.Wrap;
        }
    }

    /// <summary>Gives the child its own size and places it in the box: 0 = left/top, 0.5 = centre, 1 = right/bottom.</summary>
    internal sealed class AlignElement : ContainerElement
    {
        public float? Horizontal, Vertical;

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            var p = Child.Measure(ctx, width, height);
            float w = Horizontal.HasValue ? Math.Min(p.Width, width) : width;
            float h = Vertical.HasValue ? Math.Min(p.Height, height) : height;
            Child.Draw(ctx, x + (width - w) * (Horizontal ?? 0), y + (height - h) * (Vertical ?? 0), w, h);
        }
    }

    /// <summary>Items one under another; the items that do not fit go on the next page.</summary>
    internal sealed class ColumnElement : Element
    {
        public readonly List<Slot> Items = new List<Slot>();
        public float Spacing;
        int first;

        /// <summary>Walks the items from the first one not yet drawn, as far as the height allows.</summary>
        Plan Walk(LayoutContext ctx, float width, float height, Action<Slot, float, Plan> place)
        {
            float used = 0, w = 0;
            bool any = false;
            for (int i = first; i < Items.Count; i++)
            {
                float gap = any ? Spacing : 0;
                if (height - used - gap < -LayoutContext.Epsilon)
                    return Plan.Partial(w, used);
                var p = Items[i].Measure(ctx, width, Math.Max(0, height - used - gap));
                if (p.Kind == PlanKind.Wrap)
                    return any ? Plan.Partial(w, used) : Plan.Wrap;
                place?.Invoke(Items[i], used + gap, p);
                used += gap + p.Height;
                w = Math.Max(w, p.Width);
                any = true;
                if (p.Kind == PlanKind.Partial)
                    return Plan.Partial(w, used);
            }
            return Plan.Full(w, used);
        }

        public override Plan Measure(LayoutContext ctx, float width, float height) => Walk(ctx, width, height, null);

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            var placed = new List<(Slot Item, float Top, Plan Plan)>();
            Walk(ctx, width, height, (item, top, p) => placed.Add((item, top, p)));
            foreach (var (item, top, p) in placed)
            {
                item.Draw(ctx, x, y + top, width, p.Height);
                if (p.Kind == PlanKind.Full)
                    first++;
            }
            if (first >= Items.Count)
                first = 0;
        }
    }

    internal enum RowItemKind { Relative, Constant, Auto }

    internal sealed class RowItem
    {
        public RowItemKind Kind;
        public float Size;
        public readonly Slot Slot = new Slot();
        public bool Done;
    }

    /// <summary>Items side by side: constant ones their width, auto ones their content's width, relative ones share the rest.</summary>
    internal sealed class RowElement : Element
    {
        public readonly List<RowItem> Items = new List<RowItem>();

        float[] Widths(LayoutContext ctx, float width, float height)
        {
            var widths = new float[Items.Count];
            for (int i = 0; i < Items.Count; i++)
                widths[i] = Items[i].Kind == RowItemKind.Constant ? Items[i].Size
                    : Items[i].Kind == RowItemKind.Auto ? Items[i].Slot.Measure(ctx, width, height).Width : 0;
            float rest = Math.Max(0, width - widths.Sum());
            float parts = Items.Where(it => it.Kind == RowItemKind.Relative).Sum(it => it.Size);
            for (int i = 0; i < Items.Count; i++)
                if (Items[i].Kind == RowItemKind.Relative && parts > 0)
                    widths[i] = rest * Items[i].Size / parts;
            return widths;
        }

        public override Plan Measure(LayoutContext ctx, float width, float height)
        {
            var widths = Widths(ctx, width, height);
            float h = 0;
            bool partial = false;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Done)
                    continue;
                var p = Items[i].Slot.Measure(ctx, widths[i], height);
                if (p.Kind == PlanKind.Wrap)
                    return Plan.Wrap;
                partial |= p.Kind == PlanKind.Partial;
                h = Math.Max(h, p.Height);
            }
            return partial ? Plan.Partial(widths.Sum(), h) : Plan.Full(widths.Sum(), h);
        }

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            var widths = Widths(ctx, width, height);
            var plans = Items.Select((it, i) => it.Done ? Plan.Full(0, 0) : it.Slot.Measure(ctx, widths[i], height)).ToList();
            float left = x;
            for (int i = 0; i < Items.Count; i++)
            {
                if (!Items[i].Done)
                {
                    Items[i].Slot.Draw(ctx, left, y, widths[i], height);
                    Items[i].Done = plans[i].Kind == PlanKind.Full;
                }
                left += widths[i];
            }
            if (Items.All(it => it.Done))
                Items.ForEach(it => it.Done = false);
        }
    }

    /// <summary>Cells fill the columns row by row; a row is as tall as its tallest cell and stays whole on one page;
    /// the header rows are drawn at the top of the table on every page it reaches.</summary>
    internal sealed class TableElement : Element
    {
        public readonly List<(bool Relative, float Size)> Columns = new List<(bool, float)>();
        public readonly List<Slot> HeaderCells = new List<Slot>(), Cells = new List<Slot>();
        int firstRow;

        float[] Widths(float width)
        {
            float rest = Math.Max(0, width - Columns.Where(c => !c.Relative).Sum(c => c.Size));
            float parts = Columns.Where(c => c.Relative).Sum(c => c.Size);
            return Columns.Select(c => c.Relative ? (parts > 0 ? rest * c.Size / parts : 0) : c.Size).ToArray();
        }

        List<List<Slot>> Rows(List<Slot> cells)
        {
            int n = Math.Max(1, Columns.Count);
            var rows = new List<List<Slot>>();
            for (int i = 0; i < cells.Count; i += n)
                rows.Add(cells.Skip(i).Take(n).ToList());
            return rows;
        }

        /// <summary>The row's height, or null when one of its cells does not fit whole in the height.</summary>
        static float? RowHeight(LayoutContext ctx, List<Slot> row, float[] widths, float height)
        {
            float h = 0;
            for (int c = 0; c < row.Count; c++)
            {
                var p = row[c].Measure(ctx, widths[c], height);
                if (p.Kind != PlanKind.Full)
                    return null;
                h = Math.Max(h, p.Height);
            }
            return h;
        }

        Plan Walk(LayoutContext ctx, float width, float height, Action<List<Slot>, float, float> place, out int rowsPlaced)
        {
            rowsPlaced = 0;
            var widths = Widths(width);
            float used = 0;
            foreach (var row in Rows(HeaderCells))
            {
                var h = RowHeight(ctx, row, widths, height - used);
                if (h == null)
                    return Plan.Wrap;
                place?.Invoke(row, used, h.Value);
                used += h.Value;
            }
            var body = Rows(Cells);
            for (int r = firstRow; r < body.Count; r++)
            {
                var h = RowHeight(ctx, body[r], widths, height - used);
                if (h == null)
                    return rowsPlaced > 0 ? Plan.Partial(width, used) : Plan.Wrap;
                place?.Invoke(body[r], used, h.Value);
                used += h.Value;
                rowsPlaced++;
            }
            return Plan.Full(width, used);
        }

        public override Plan Measure(LayoutContext ctx, float width, float height) => Walk(ctx, width, height, null, out _);

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            var widths = Widths(width);
            var p = Walk(ctx, width, height, (row, top, h) =>
            {
                float left = x;
                for (int c = 0; c < row.Count; c++)
                {
                    row[c].Draw(ctx, left, y + top, widths[c], h);
                    left += widths[c];
                }
            }, out int placed);
            firstRow = p.Kind == PlanKind.Full ? 0 : firstRow + placed;
        }
    }

    /// <summary>
    /// Text here can only be left- or right-aligned, unlike QuestPDF, whose text can also be
    /// centred or justified.
    /// </summary>
    internal enum TextAlignment { Left, Right }
    internal enum PageNumberKind { None, Current, Total }

    internal sealed class TextSpan
    {
        public string Text;
        public PageNumberKind PageNumber;
        public readonly TextStyle Style = new TextStyle();
    }

    /// <summary>Spans of styled text wrapped at spaces into lines (and at "\n"); lines that do not fit go on the next page.</summary>
    internal sealed class TextElement : Element
    {
        public readonly List<TextSpan> Spans = new List<TextSpan>();
        public TextAlignment Alignment;
        int firstLine;

        sealed class Run { public string Text; public TextStyle Style; public float X, Width; }

        sealed class Line
        {
            public readonly List<Run> Runs = new List<Run>();
            public float Width, Ascent, Height;
        }

        static readonly Regex Tokens = new Regex(@"\n|[ \t]+|[^ \t\n]+");

        List<Line> Lines(LayoutContext ctx, float width)
        {
            var lines = new List<Line>();
            var line = new Line();
            float x = 0;
            TextStyle lastStyle = ctx.PageStyle;

            void Close()
            {
                if (line.Runs.Count == 0)
                    line.Runs.Add(new Run { Text = "", Style = lastStyle });
                line.Ascent = line.Runs.Max(r => Fonts.Ascent(r.Style));
                line.Height = line.Runs.Max(r => Fonts.LineHeight(r.Style));
                line.Runs.RemoveAll(r => string.IsNullOrWhiteSpace(r.Text));
                lines.Add(line);
                line = new Line();
                x = 0;
            }

            void Add(string text, TextStyle style, float w)
            {
                line.Runs.Add(new Run { Text = text, Style = style, X = x, Width = w });
                x += w;
                if (!string.IsNullOrWhiteSpace(text))
                    line.Width = x;
            }

            foreach (var span in Spans)
            {
                var style = span.Style.Over(ctx.PageStyle);
                lastStyle = style;
                string text = span.PageNumber == PageNumberKind.Current ? ctx.PageNumber.ToString()
                    : span.PageNumber == PageNumberKind.Total ? ctx.TotalPages.ToString()
                    : span.Text.Replace("\r\n", "\n");
                foreach (Match m in Tokens.Matches(text))
                {
                    string token = m.Value;
                    if (token == "\n")
                    {
                        Close();
                        continue;
                    }
                    float w = Fonts.Width(token, style);
                    if (string.IsNullOrWhiteSpace(token))
                    {
                        if (line.Width > 0)
                            Add(token, style, w);
                        continue;
                    }
                    if (x + w > width + LayoutContext.Epsilon && line.Width > 0)
                        Close();
                    // A word longer than the whole line is broken between characters.
                    while (w > width + LayoutContext.Epsilon && token.Length > 1)
                    {
                        int n = 1;
                        while (n < token.Length && x + Fonts.Width(token.Substring(0, n + 1), style) <= width + LayoutContext.Epsilon)
                            n++;
                        Add(token.Substring(0, n), style, Fonts.Width(token.Substring(0, n), style));
                        Close();
                        token = token.Substring(n);
                        w = Fonts.Width(token, style);
                    }
                    Add(token, style, w);
                }
            }
            if (line.Runs.Count > 0 || lines.Count == 0)
                Close();
            return lines;
        }

        /// <summary>How many lines, from the first not yet drawn, fit in the height, and their height.</summary>
        int Fit(List<Line> lines, float height, out float used)
        {
            used = 0;
            int n = 0;
            for (int i = firstLine; i < lines.Count && used + lines[i].Height <= height + LayoutContext.Epsilon; i++, n++)
                used += lines[i].Height;
            return n;
        }

        public override Plan Measure(LayoutContext ctx, float width, float height)
        {
            var lines = Lines(ctx, width);
            int n = Fit(lines, height, out float used);
            float w = lines.Skip(firstLine).Take(n).Select(l => l.Width).DefaultIfEmpty(0).Max();
            if (n == 0)
                return Plan.Wrap;
            return firstLine + n == lines.Count ? Plan.Full(w, used) : Plan.Partial(w, used);
        }

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            var lines = Lines(ctx, width);
            int n = Fit(lines, height, out _);
            float top = y;
            foreach (var line in lines.Skip(firstLine).Take(n))
            {
                float left = x + (Alignment == TextAlignment.Right ? width - line.Width : 0);
                foreach (var run in line.Runs)
                    ctx.Page.Ops.Add(new TextOp { X = left + run.X, Baseline = top + line.Ascent, Text = run.Text, Style = run.Style });
                top += line.Height;
            }
            firstLine = firstLine + n >= lines.Count ? 0 : firstLine + n;
        }
    }

    /// <summary>An image scaled to fit the box, keeping its aspect ratio, and centred in it.</summary>
    internal sealed class ImageElement : Element
    {
        public Image Image;

        float Scale(float width, float height) => Math.Min(width / Image.PixelWidth, height / Image.PixelHeight);

        public override Plan Measure(LayoutContext ctx, float width, float height)
        {
            if (width <= 0 || height <= 0)
                return Plan.Wrap;
            float s = Scale(width, height);
            return Plan.Full(Image.PixelWidth * s, Image.PixelHeight * s);
        }

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            float s = Scale(width, height), w = Image.PixelWidth * s, h = Image.PixelHeight * s;
            ctx.Page.Ops.Add(new ImageOp { X = x + (width - w) / 2, Y = y + (height - h) / 2, W = w, H = h, Image = Image });
        }
    }

    /// <summary>Lays a document out into pages of drawing operations.</summary>
    internal static class DocumentLayout
    {
        public static List<PageOps> Pages(IDocument document)
        {
            // The total page count is known only after layout, so layout runs again with the count from the
            // run before until the count stays the same.
            int total = 1;
            for (int pass = 0; ; pass++)
            {
                var container = new DocumentContainer();
                document.Compose(container);
                var pages = Lay(container, total);
                if (pages.Count == total || pass >= 4)
                    return pages;
                total = pages.Count;
            }
        }

        static List<PageOps> Lay(DocumentContainer container, int total)
        {
            var pages = new List<PageOps>();
            foreach (var pd in container.Pages)
            {
                bool done = false;
                while (!done)
                {
                    var page = new PageOps { Width = pd.Width, Height = pd.Height };
                    var ctx = new LayoutContext { PageNumber = pages.Count + 1, TotalPages = total, PageStyle = pd.TextStyle, Page = page };
                    float w = pd.Width - pd.MarginLeft - pd.MarginRight, h = pd.Height - pd.MarginTop - pd.MarginBottom;

                    var header = pd.HeaderSlot.Measure(ctx, w, h);
                    var footer = pd.FooterSlot.Measure(ctx, w, h);
                    if (header.Kind != PlanKind.Full || footer.Kind != PlanKind.Full || header.Height + footer.Height > h)
                        throw new InvalidOperationException("The page header and footer do not fit on the page.");
                    float contentHeight = h - header.Height - footer.Height;
                    var content = pd.ContentSlot.Measure(ctx, w, contentHeight);
                    if (content.Kind == PlanKind.Wrap)
                        throw new InvalidOperationException($"Content on page {ctx.PageNumber} does not fit in the page's space ({w:F0} x {contentHeight:F0} pt).");

                    page.Ops.Add(new RectOp { X = 0, Y = 0, W = pd.Width, H = pd.Height, Color = pd.Color });
                    pd.HeaderSlot.Draw(ctx, pd.MarginLeft, pd.MarginTop, w, header.Height);
                    pd.ContentSlot.Draw(ctx, pd.MarginLeft, pd.MarginTop + header.Height, w, contentHeight);
                    pd.FooterSlot.Draw(ctx, pd.MarginLeft, pd.MarginTop + h - footer.Height, w, footer.Height);
                    pages.Add(page);
                    done = content.Kind == PlanKind.Full;
                }
            }
            return pages;
        }
    }
}
