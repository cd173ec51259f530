/*
 * Computes and displays two worked cases of the flange width bf for a beam cast with a slab, from
 * the web width bw, beam depth hb and slab thickness hf, all in millimetres. The constructor
 * builds the whole layout in code and attaches change handlers. It then runs CalculateBf once.
 * After that, any edit to one of the three text boxes reruns CalculateBf. CalculateBf reads all
 * three texts together and either clears both results or writes a formula trace into each memo and
 * the rounded total into each green label.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using torteZa.Properties;

namespace torteZa
{
    public class SlabAsBeamFlangesForm : XtraForm
    {
        /// <summary>
        /// Input fields for bw, hb and hf in mm; their Text, not EditValue, is what CalculateBf
        /// parses.
        /// </summary>
        private TextEdit txtBw;
        private TextEdit txtHb;
        private TextEdit txtHf;
        /// <summary>
        /// Result label and formula memo for the first case, min(bw+2hb, bw+8hf).
        /// </summary>
        private LabelControl lblResultBf;
        private MemoEdit memoResult1;

        /// <summary>
        /// Result label and formula memo for the second case, bw + min(hb, 4hf).
        /// </summary>
        private LabelControl lblResultBf2;
        private MemoEdit memoResult2;

        /// <summary>
        /// Static example pictures, loaded once from resources and never changed afterwards.
        /// </summary>
        private PictureEdit picExample1;
        private PictureEdit picExample2;

        public SlabAsBeamFlangesForm()
        {
            Text = "Slab as Flanges in Beam";
            IconOptions.Image = Resources.HCS_Beam1;
            // InitializeUi creates the text edits that HookEvents subscribes to, so it must run
            // first or the subscriptions would hit null fields.
            InitializeUi();
            HookEvents();
            // This fills the results from the default inputs, because no EditValueChanged has
            // fired yet. With 500/700/100 the first case gives 1300 mm and the second gives 900
            // mm.
            CalculateBf();
        }

        private void InitializeUi()
        {
            SuspendLayout();

            // Header
            var header = new LabelControl
            {
                Text = "Examples of the portion of slab to be included with the beam under 8.4.1.8 of ACI 318-19",
                Dock = DockStyle.Top,
                Padding = new Padding(12, 12, 12, 6),
                Appearance =
                {
                    Font = new Font("Tahoma", 14F, FontStyle.Bold),
                    Options = { UseFont = true }
                }
            };

            // Top input panel
            var inputsPanel = new PanelControl { Dock = DockStyle.Top, Padding = new Padding(12), Height = 110 };

            // Nine columns: label, 90 px edit, unit, then a 20 px gap, repeated for a second input
            // group, with the last percent column taking the remaining width for the note.
            var table = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 9,
                RowCount = 2
            };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Two 40 px rows fit inside the 110 px panel, which leaves 86 px after its 12 px
            // padding on each side.
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));

            // Inputs
            txtBw = CreateNumberEdit("500");
            txtHb = CreateNumberEdit("700");
            txtHf = CreateNumberEdit("100");

            var lblBw = CreateLabel("bw =");
            var lblHp = CreateLabel("hb =");
            var lblHf = CreateLabel("hf =");
            var mmL1 = CreateLabel("mm");
            var mmL2 = CreateLabel("mm");
            var mmL3 = CreateLabel("mm");

            // Place inputs and labels
            table.Controls.Add(lblBw, 0, 0);
            table.Controls.Add(txtBw, 1, 0);
            table.Controls.Add(mmL1, 2, 0);
            table.Controls.Add(lblHp, 4, 0);
            table.Controls.Add(txtHb, 5, 0);
            table.Controls.Add(mmL2, 6, 0);

            // hf sits in the second row under bw, so columns 4 to 6 of that row stay empty.
            table.Controls.Add(lblHf, 0, 1);
            table.Controls.Add(txtHf, 1, 1);
            table.Controls.Add(mmL3, 2, 1);


            // Place Label 8.4.1.8
            var lbl841 = new LabelControl
            {
                Text = "R8.4.1.8 For monolithic or fully composite construction, the beams include portions of the slab as flanges. Two examples of the rule are provided in Fig. R8.4.1.8.",

                Appearance =
                {
                    Font = new Font("Tahoma", 9.5F, FontStyle.Italic),
                    Options = { UseFont = true }
                },
                AutoSizeMode = LabelAutoSizeMode.Vertical,
                Dock = DockStyle.Fill
            };

            // The note fills the stretching last column across both input rows.
            table.Controls.Add(lbl841, 8, 0);
            table.SetRowSpan(lbl841, 2);

            inputsPanel.Controls.Add(table);

            // Main panels: left panel to output, right panel for pictures
            var splitter = new SplitContainerControl()
            {
                Dock = DockStyle.Fill,
                SplitterPosition = 520
            };

            var leftPanel = new PanelControl { Dock = DockStyle.Fill, Padding = new Padding(12) };
            var leftTable = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                RowCount = 4,
                ColumnCount = 1
            };
            // Each case gets a fixed 24 px heading row, and the two memos share the remaining
            // height equally.
            leftTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 24));
            leftTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            leftTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 24));
            leftTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50));


            lblResultBf = new LabelControl()
            {
                Text = "bf = - mm",
                Dock = DockStyle.Fill,
                Appearance =
                {
                    Font = new Font("Tahoma", 11.25F, FontStyle.Bold),
                    ForeColor = Color.Green,
                    Options = { UseFont = true, UseForeColor = true }
                }
            };

            memoResult1 = new MemoEdit()
            {
                Dock = DockStyle.Fill,
                Properties = { ReadOnly = true, ScrollBars = ScrollBars.Vertical }
            };

            lblResultBf2 = new LabelControl()
            {
                Text = "bf = - mm",
                Dock = DockStyle.Fill,
                Appearance =
                {
                    Font = new Font("Tahoma", 11.25F, FontStyle.Bold),
                    ForeColor = Color.Green,
                    Options = { UseFont = true, UseForeColor = true }
                }
            };

            memoResult2 = new MemoEdit()
            {
                Dock = DockStyle.Fill,
                Properties = { ReadOnly = true, ScrollBars = ScrollBars.Vertical }
            };

            leftTable.Controls.Add(lblResultBf, 0, 0);
            leftTable.Controls.Add(memoResult1, 0, 1);
            leftTable.Controls.Add(lblResultBf2, 0, 2);
            leftTable.Controls.Add(memoResult2, 0, 3);


            leftPanel.Controls.Add(leftTable);

            var rightPanel = new PanelControl { Dock = DockStyle.Fill, Padding = new Padding(12) };

            var rightTable = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                RowCount = 2,
                ColumnCount = 1
            };
            rightTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            rightTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50));

            // Place images
            picExample1 = new PictureEdit()
            {
                Dock = DockStyle.Fill,
                Properties = { SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom },
                Image = Resources.Slab_flange1
            };

            picExample2 = new PictureEdit()
            {
                Dock = DockStyle.Fill,
                Properties = { SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom },
                Image = Resources.Slab_flange2
            };

            rightTable.Controls.Add(picExample1, 0, 0);
            rightTable.Controls.Add(picExample2, 0, 1);

            rightPanel.Controls.Add(rightTable);

            splitter.Panel1.Controls.Add(leftPanel);
            splitter.Panel2.Controls.Add(rightPanel);

            // Docking is applied from the last added control backwards, so header docks top first,
            // inputsPanel docks below it, and splitter fills what is left; changing this order
            // reorders the bands.
            Controls.Add(splitter);
            Controls.Add(inputsPanel);
            Controls.Add(header);

            Padding = new Padding(12);
            // Keeps the window wide enough for the 520 px left pane plus the picture pane.
            MinimumSize = new Size(1100, 650);

            ResumeLayout(true);
        }

        private static LabelControl CreateLabel(string text)
        {
            return new LabelControl
            {
                Text = text,
                Dock = DockStyle.Fill,
                Appearance =
                {
                    Font = new Font("Tahoma", 11.25F),
                    Options = { UseFont = true }
                }
            };
        }

        /// <summary>
        /// Sets Text before HookEvents runs, so filling in the defaults triggers no calculation.
        /// </summary>
        private static TextEdit CreateNumberEdit(string initial)
        {
            var edit = new TextEdit();
            edit.Properties.Appearance.Font = new Font("Tahoma", 11.25F);
            edit.Properties.Appearance.Options.UseFont = true;
            edit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            edit.Text = initial;
            return edit;
        }

        /// <summary>
        /// Every keystroke recalculates both cases. An intermediate text such as an empty box or a
        /// lone "-" fails to parse and blanks both results until the value is complete.
        /// </summary>
        private void HookEvents()
        {
            txtBw.EditValueChanged += (_, __) => CalculateBf();
            txtHb.EditValueChanged += (_, __) => CalculateBf();
            txtHf.EditValueChanged += (_, __) => CalculateBf();
        }


        /// <summary>
        /// Both cases always update together, from the current texts of all three boxes. Zero and
        /// negative numbers parse and are used as typed.
        /// </summary>
        private void CalculateBf()
        {
            // Try parse inputs
            if (!TryGetDouble(txtBw.Text, out double bw) || !TryGetDouble(txtHb.Text, out double hb) ||
                !TryGetDouble(txtHf.Text, out double hf))
            {
                // Any unparsable input blanks both cases, and short-circuiting means later boxes
                // are not even parsed.
                memoResult1.Text = string.Empty;
                memoResult2.Text = string.Empty;
                lblResultBf.Text = "bf = - mm";
                lblResultBf2.Text = "bf = - mm";
            }
            else
            {
                // Double arithmetic returns Infinity or NaN rather than throwing, so very large
                // inputs show those values in the text instead of reaching the catch.
                try
                {
                    // With 500, 700 and 100 this gives 1900, and the next line gives 1300, so bf
                    // is 1300.
                    double bw_2hb = bw + 2 * hb; // mm
                    double bw_8hf = bw + 8 * hf; // mm
                    double bf = Math.Min(bw_2hb, bw_8hf);

                    // The echoed inputs use default formatting and are not rounded, while the N0
                    // results are rounded to whole mm and use the current culture's group
                    // separator, for example 1,300 in English.
                    memoResult1.Text =
                        $"bw+2hb = ({bw}+2*{hb}) = {bw_2hb:N0} mm\r\n" +
                        $"bw+8hf = ({bw}+8*{hf}) = {bw_8hf:N0} mm\r\n\r\n" +
                        $"bf = min[(bw+2hb),(bw+8hf)]\r\n" +
                        $"bf = {bf:N0} mm";
                    lblResultBf.Text = $"bf = {bf:N0} mm";

                    // memoResult2 calculations
                    double fourHf = 4.0 * hf;
                    // Case 2 is bw + min(hb, 4hf). For example, 500 + min(700, 400)=900.
                    double bf2 = bw + Math.Min(hb, fourHf);

                    memoResult2.Text =
                        $"hb = {hb} mm\r\n" +
                        $"4hf = 4*{hf} = {fourHf:N0} mm\r\n\r\n" +
                        $"bf = bw + min(hb, 4hf)\r\n" +
                        $"bf = {bf2:N0} mm";
                    lblResultBf2.Text = $"bf = {bf2:N0} mm";
                }
                catch
                {
                    // Blanks the labels, unlike the parse-failure path, which shows the dash
                    // placeholder.
                    memoResult1.Text = "Error in calculation.";
                    memoResult2.Text = "Error in calculation.";
                    lblResultBf.Text = string.Empty;
                    lblResultBf2.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The invariant culture is tried first, so "12.5" reads as 12.5 on any machine. If that
        /// fails, the current culture is tried, so "12,5" also works where the comma is the decimal
        /// separator. The second call overwrites value from the failed first one.
        /// </summary>
        private static bool TryGetDouble(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ||
                   double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
        }
    }
}
