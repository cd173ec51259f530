// Stand-in for DevExpress WinForms (XtraEditors, Utils, Skins), a commercial suite that can't be had here.
// It is NOT DevExpress: thin subclasses of the plain WinForms controls, with only the members torteZa calls.
// Skins and look-and-feel calls do nothing; XtraMessageBox shows a MessageBox.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>Flags saying which appearance values are in use (kept as set).</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private readonly Control owner;
        private HorzAlignment hAlignment;

        internal TextOptions(Control owner) { this.owner = owner; }

        /// <summary>Sets the text alignment of the owning text box.</summary>
        public HorzAlignment HAlignment
        {
            get => hAlignment;
            set
            {
                hAlignment = value;
                // Only a TextBox owner is realigned. For a label or button the value is kept but
                // its text does not move, whereas DevExpress aligns their text as well.
                if (owner is TextBox box)
                    box.TextAlign = value == HorzAlignment.Center ? HorizontalAlignment.Center
                        : value == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }
    }

    /// <summary>Font and colour of a control: what is set here is applied to the control.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;

        internal AppearanceObject(Control owner)
        {
            this.owner = owner;
            TextOptions = new TextOptions(owner);
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }

        public Font Font
        {
            get => owner.Font;
            set { owner.Font = value; Options.UseFont = true; }
        }

        public Color ForeColor
        {
            get => owner.ForeColor;
            set { owner.ForeColor = value; Options.UseForeColor = true; }
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// Empty here. In DevExpress this turns on skinned form title bars and borders, so here
        /// forms keep the standard Windows frame.
        /// </summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>
        /// Empty here. In DevExpress this registers the bonus skin set, so no extra skins are added
        /// here.
        /// </summary>
        public static void Register() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
    public enum PictureSizeMode { Clip, Zoom }
    public enum CameraMenuItemVisibility { Auto }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Vertical }

    public class IconOptions
    {
        private readonly Form owner;
        private Image image;

        internal IconOptions(Form owner) { this.owner = owner; }

        /// <summary>The image shown as the form's icon.</summary>
        public Image Image
        {
            get => image;
            set
            {
                image = value;
                if (value is Bitmap bitmap)
                    owner.Icon = Icon.FromHandle(bitmap.GetHicon());
            }
        }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new IconOptions(this);
            Appearance = new AppearanceObject(this);
        }

        public IconOptions IconOptions { get; }
        public AppearanceObject Appearance { get; }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    /// <summary>A label that sizes to its text; in Vertical mode it wraps the text and grows in height.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;
        private bool sizing;

        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default;
                FitHeight();
            }
        }

        private void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Dock == DockStyle.Fill || sizing) return;
            sizing = true;
            Size text = TextRenderer.MeasureText(Text, Font, new Size(Math.Max(1, Width - Padding.Horizontal), 0),
                TextFormatFlags.WordBreak);
            Height = text.Height + Padding.Vertical;
            sizing = false;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); FitHeight(); }
    }

    public class TextEditProperties : ISupportInitialize
    {
        private readonly TextBox owner;

        internal TextEditProperties(TextBox owner)
        {
            this.owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; }

        public bool ReadOnly
        {
            get => owner.ReadOnly;
            set => owner.ReadOnly = value;
        }

        /// <summary>
        /// Both do nothing here. In DevExpress they bracket property changes so that updates are
        /// held until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A text box whose EditValue is its text; EditValueChanged fires when the text changes.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new TextEditProperties(this);
        }

        public TextEditProperties Properties { get; }

        public object EditValue
        {
            get => Text;
            // Null is stored as empty text, so the getter then gives "" rather than the null that
            // DevExpress would give back.
            set => Text = value?.ToString() ?? "";
        }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    public class MemoEditProperties : TextEditProperties
    {
        private readonly TextBox owner;

        internal MemoEditProperties(TextBox owner) : base(owner) { this.owner = owner; }

        public ScrollBars ScrollBars
        {
            get => owner.ScrollBars;
            set => owner.ScrollBars = value;
        }

        /// <summary>False: the memo takes no focus (it is left out of tabbing and clicks don't focus it).</summary>
        public bool AllowFocused
        {
            // TabStop only takes the memo out of tabbing, and a click still focuses the underlying
            // TextBox. In DevExpress, false keeps the memo from taking focus at all.
            get => owner.TabStop;
            set => owner.TabStop = value;
        }
    }

    /// <summary>A multi-line text edit.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            Properties = new MemoEditProperties(this);
        }

        public new MemoEditProperties Properties { get; }
    }

    public class SimpleButtonImageOptions
    {
        private readonly Button owner;

        internal SimpleButtonImageOptions(Button owner) { this.owner = owner; }

        /// <summary>The image shown before the button text.</summary>
        public Image Image
        {
            get => owner.Image;
            set
            {
                owner.Image = value;
                owner.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
            ImageOptions = new SimpleButtonImageOptions(this);
        }

        public AppearanceObject Appearance { get; }
        public SimpleButtonImageOptions ImageOptions { get; }
    }

    public class PictureEditProperties : ISupportInitialize
    {
        private readonly PictureBox owner;
        private PictureSizeMode sizeMode;

        internal PictureEditProperties(PictureBox owner) { this.owner = owner; }

        public PictureSizeMode SizeMode
        {
            get => sizeMode;
            set
            {
                sizeMode = value;
                owner.SizeMode = value == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal;
            }
        }

        /// <summary>The camera menu item needs a camera device; here it is only kept.</summary>
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A picture box whose EditValue is its image (an Image, or the bytes of one).</summary>
    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            Properties = new PictureEditProperties(this);
        }

        public PictureEditProperties Properties { get; }

        public object EditValue
        {
            get => Image;
            set => Image = value is byte[] bytes ? Image.FromStream(new MemoryStream(bytes)) : value as Image;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption: a group box.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A split container whose first panel keeps its width (SplitterPosition) as the control resizes.</summary>
    public class SplitContainerControl : SplitContainer
    {
        private int pendingPosition;

        public SplitContainerControl()
        {
            FixedPanel = FixedPanel.Panel1;
        }

        /// <summary>Width of the first panel; applied once the control is wide enough to hold it.</summary>
        public int SplitterPosition
        {
            get => pendingPosition > 0 ? pendingPosition : SplitterDistance;
            set { pendingPosition = value; ApplySplitterPosition(); }
        }

        private void ApplySplitterPosition()
        {
            if (pendingPosition <= 0 || pendingPosition > Width - Panel2MinSize - SplitterWidth) return;
            SplitterDistance = pendingPosition;
            pendingPosition = 0;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplySplitterPosition();
        }
    }
}
