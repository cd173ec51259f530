using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace corbeldesigner
{
    public partial class Form1 : Form
    {
        #region 3D Visualization Methods
        
        /// <summary>
        /// The left button starts a rotation and the right button a pan; MouseMove applies the drag
        /// from lastMousePos and MouseUp or MouseLeave ends it.
        /// </summary>
        private void Panel3D_MouseDown(object sender, MouseEventArgs e)
        {
            panel3D.Focus();
            lastMousePos = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                isRotating = true;
                panel3D.Cursor = Cursors.SizeAll;
            }
            else if (e.Button == MouseButtons.Right)
            {
                isPanning = true;
                panel3D.Cursor = Cursors.NoMove2D;
            }
        }

        /// <summary>
        /// Deltas are in pixels and measured from lastMousePos, so each move event applies only the
        /// motion since the previous event.
        /// </summary>
        private void Panel3D_MouseMove(object sender, MouseEventArgs e)
        {
            if (isRotating)
            {
                // Rotate the view
                int deltaX = e.X - lastMousePos.X;
                int deltaY = e.Y - lastMousePos.Y;
                
                // 0.01 rad per pixel: a 100 px drag turns the view by 1 rad (about 57°).
                double sensitivity = 0.01;
                rotationY += deltaX * sensitivity;
                rotationX += deltaY * sensitivity;
                
                // Limit the rotation range to prevent shaking
                rotationX = Math.Max(-(Math.PI / 2 - 0.1), Math.Min(Math.PI / 2 - 0.1, rotationX));
                
                // Without this update, every event would re-apply the whole drag from its start
                // point and the rotation would speed up.
                lastMousePos = e.Location;
                panel3D.Invalidate();
            }
            else if (isPanning)
            {
                // Pan the view
                int deltaX = e.X - lastMousePos.X;
                int deltaY = e.Y - lastMousePos.Y;
                
                // The pan is stored in screen pixels and not divided by zoomLevel, so a drag moves
                // the view by the same number of pixels at any zoom.
                panOffset.X += deltaX;
                panOffset.Y += deltaY;
                
                lastMousePos = e.Location;
                panel3D.Invalidate();
            }
        }
        /// <summary>
        /// Only the released button ends its own mode, so letting go of the other button keeps the
        /// current drag going.
        /// </summary>
        private void Panel3D_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isRotating = false;
                panel3D.Cursor = Cursors.Hand;
            }
            else if (e.Button == MouseButtons.Right)
            {
                isPanning = false;
                panel3D.Cursor = Cursors.Hand;
            }
        }

        private void Panel3D_MouseWheel(object sender, MouseEventArgs e)
        {
            // Zoom in / out
            double zoomFactor = 1.1;
            // A zero Delta takes the else branch and zooms out.
            if (e.Delta > 0)
            {
                // Each notch multiplies by 1.1. From 1.0 it takes 24 notches to reach about 9.85;
                // the 25th would give 10.83, which the limit cuts to 10.
                zoomLevel *= zoomFactor;
            }
            else
            {
                zoomLevel /= zoomFactor;
            }

            // Keep the zoom within limits
            zoomLevel = Math.Max(0.1, Math.Min(10.0, zoomLevel));
            panel3D.Invalidate();
        }



        private void Panel3D_MouseEnter(object sender, EventArgs e)
        {
            // Make sure the panel has focus for wheel events
            panel3D.Focus();
        }

        /// <summary>
        /// A button released outside the panel never raises MouseUp here. Clearing both modes stops
        /// the drag from continuing when the pointer comes back.
        /// </summary>
        private void Panel3D_MouseLeave(object sender, EventArgs e)
        {
            // Reset interaction states when mouse leaves panel
            isRotating = false;
            isPanning = false;
            panel3D.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// π/6 is 30°. These values have to match the initial view for the double-click to act as a
        /// reset.
        /// </summary>
        private void Panel3D_DoubleClick(object sender, EventArgs e)
        {
            // Reset view on double click as a quick shortcut
            rotationX = Math.PI / 6;
            rotationY = Math.PI / 6;
            zoomLevel = 1.0;
            panOffset = new PointF(0, 0);
            panel3D.Invalidate();
        }

        
        private void trackBarTransparency_ValueChanged(object sender, EventArgs e)
        {
            // Avoid executing this logic in the Visual Studio designer to prevent runtime errors (e.g., null pointer)
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Get the slider value directly; handle no-control case by clamping
            int value = trackBarTransparency.Value;
            
            // Ensure value is within valid range
            if (value < trackBarTransparency.Minimum) value = trackBarTransparency.Minimum;
            if (value > trackBarTransparency.Maximum) value = trackBarTransparency.Maximum;
            
            transparencyLevel = value;
            // The label shows the raw slider value. It is not converted to a fraction or a
            // percentage.
            lblTransparency.Text = $"Opacity: {transparencyLevel}";
            panel3D.Invalidate();
        }
        
        /// <summary>
        /// Draws the column, the corbel and its bars in an orthographic view turned by rotationY
        /// about the vertical axis and then by rotationX, scaled by zoomLevel and moved by
        /// panOffset. x runs along the projection (0 at the column face), y up from the soffit at
        /// the column face and z across the width. The bars are drawn first and the concrete over
        /// them with the slider's opacity, so they show through it. showHelp adds the mouse hints
        /// of the on-screen view.
        /// </summary>
        private void DrawCorbel3D(Graphics g, int width, int height, bool showHelp)
        {
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (width <= 0 || height <= 0) return;

            if (!double.TryParse(txtWidth.Text, out double b) ||
                !double.TryParse(txtProjection.Text, out double projection) ||
                !double.TryParse(txtDepth.Text, out double depth) ||
                !double.TryParse(txtCover.Text, out double cover) ||
                b <= 0 || projection <= 0 || depth <= 0)
            {
                if (showHelp)
                    g.DrawString("Enter valid inputs to see the 3D model", SystemFonts.DefaultFont, Brushes.Gray, 10, 10);
                return;
            }

            // The proportions of the front elevation: the support is as thick as the width (at
            // least 200) and the soffit rises to a quarter of the depth at the corbel face. The
            // column runs one depth below and above the corbel.
            double wallThickness = Math.Max(b, 200);
            double stepUp = depth * 0.25;
            double colBottom = -depth, colTop = 2 * depth;

            double cosY = Math.Cos(rotationY), sinY = Math.Sin(rotationY);
            double cosX = Math.Cos(rotationX), sinX = Math.Sin(rotationX);
            // The model turns about the middle of its bounding box, and the box diagonal fills 85%
            // of the smaller side at zoom 1.
            double midX = (projection - wallThickness) / 2, midY = (colBottom + colTop) / 2, midZ = b / 2;
            double diag = Math.Sqrt(Math.Pow(projection + wallThickness, 2) + Math.Pow(colTop - colBottom, 2) + b * b);
            double scale = Math.Min(width, height) * 0.85 / diag * zoomLevel;
            float cx = width / 2f + panOffset.X, cy = height / 2f + panOffset.Y;

            // Rotated coordinates; the third one grows toward the viewer.
            Func<double, double, double, double[]> rotate = (x, y, z) =>
            {
                x -= midX; y -= midY; z -= midZ;
                double z1 = x * sinY + z * cosY;
                return new[] { x * cosY - z * sinY, y * cosX - z1 * sinX, y * sinX + z1 * cosX };
            };
            Func<double[], PointF> toScreen = p => new PointF((float)(cx + p[0] * scale), (float)(cy - p[1] * scale));

            // Bars: the primary bars follow the front elevation's profile and are spread across
            // the width as in the side elevation; the ties are closed loops at its tie levels.
            var barExtents = GetBarXExtents(b, projection, cover);
            double startX = barExtents.Item1, endX = barExtents.Item3;
            double topBarY = depth - cover;
            double anchorBottomY = Math.Max(cover - depth * 0.5, -depth * 0.5);
            double faceBottomY = stepUp + cover;
            double tailX = -wallThickness / 2;
            double tailY = stepUp / projection * tailX + cover;

            var segments = new List<Tuple<double[], double[], bool>>();
            double halfDia = 0.5 * (barSizeAh + barSizeAn);
            double firstZ = cover + halfDia, lastZ = b - cover - halfDia;
            if (lastZ <= firstZ) { firstZ = b / 2; lastZ = b / 2; }
            double spacingZ = numBarsAn > 1 ? (lastZ - firstZ) / (numBarsAn - 1) : 0;
            double[][] profile =
            {
                new[] { startX, anchorBottomY }, new[] { startX, topBarY }, new[] { endX, topBarY },
                new[] { endX, faceBottomY }, new[] { tailX, tailY }
            };
            for (int i = 0; i < numBarsAn; i++)
            {
                double z = numBarsAn == 1 ? b / 2 : firstZ + i * spacingZ;
                for (int k = 0; k + 1 < profile.Length; k++)
                    segments.Add(Tuple.Create(rotate(profile[k][0], profile[k][1], z), rotate(profile[k + 1][0], profile[k + 1][1], z), true));
            }

            int numHoriz = Math.Max(2, Math.Min(numBarsAh, 6));
            double upperY = topBarY - 50;
            double lowerY = Math.Min(cover, upperY - 50);
            double horizSpacing = (upperY - lowerY) / (numHoriz - 1);
            for (int i = 0; i < numHoriz; i++)
            {
                double y = upperY - i * horizSpacing;
                double[][] loop = { rotate(startX, y, cover), rotate(endX, y, cover), rotate(endX, y, b - cover), rotate(startX, y, b - cover) };
                for (int k = 0; k < 4; k++)
                    segments.Add(Tuple.Create(loop[k], loop[(k + 1) % 4], false));
            }

            // Far segments first.
            segments.Sort((s1, s2) => (s1.Item1[2] + s1.Item2[2]).CompareTo(s2.Item1[2] + s2.Item2[2]));
            using (Pen mainPen = new Pen(Color.Green, Math.Max(1.5f, (float)(barSizeAn * scale))))
            using (Pen tiePen = new Pen(Color.Red, Math.Max(1.2f, (float)(barSizeAh * scale))))
            {
                mainPen.StartCap = mainPen.EndCap = LineCap.Round;
                tiePen.StartCap = tiePen.EndCap = LineCap.Round;
                foreach (var s in segments)
                    g.DrawLine(s.Item3 ? mainPen : tiePen, toScreen(s.Item1), toScreen(s.Item2));
            }

            // Concrete: the column box and the corbel prism, each drawn as its faces that turn
            // toward the viewer. The two meet in the plane x = 0, so the solid on the far side of
            // that plane is drawn first.
            double[][][] column =
            {
                new[] { rotate(-wallThickness, colBottom, 0), rotate(0, colBottom, 0), rotate(0, colTop, 0), rotate(-wallThickness, colTop, 0) },
                new[] { rotate(-wallThickness, colBottom, b), rotate(0, colBottom, b), rotate(0, colTop, b), rotate(-wallThickness, colTop, b) },
                new[] { rotate(-wallThickness, colBottom, 0), rotate(-wallThickness, colTop, 0), rotate(-wallThickness, colTop, b), rotate(-wallThickness, colBottom, b) },
                new[] { rotate(0, colBottom, 0), rotate(0, colTop, 0), rotate(0, colTop, b), rotate(0, colBottom, b) },
                new[] { rotate(-wallThickness, colBottom, 0), rotate(0, colBottom, 0), rotate(0, colBottom, b), rotate(-wallThickness, colBottom, b) },
                new[] { rotate(-wallThickness, colTop, 0), rotate(0, colTop, 0), rotate(0, colTop, b), rotate(-wallThickness, colTop, b) }
            };
            double[][] section = { new[] { 0.0, 0.0 }, new[] { projection, stepUp }, new[] { projection, depth }, new[] { 0.0, depth } };
            var corbel = new List<double[][]>
            {
                section.Select(p => rotate(p[0], p[1], 0)).ToArray(),
                section.Select(p => rotate(p[0], p[1], b)).ToArray()
            };
            for (int k = 0; k < 4; k++)
            {
                double[] p = section[k], q = section[(k + 1) % 4];
                corbel.Add(new[] { rotate(p[0], p[1], 0), rotate(q[0], q[1], 0), rotate(q[0], q[1], b), rotate(p[0], p[1], b) });
            }

            EnsureConcreteTexture();
            bool corbelNearer = sinY * cosX > 0;
            DrawSolid3D(g, corbelNearer ? column : corbel.ToArray(), toScreen);
            DrawSolid3D(g, corbelNearer ? corbel.ToArray() : column, toScreen);

            // The legend grows with the picture, so it stays legible in the report's larger capture.
            using (var font = new Font("Segoe UI", Math.Max(8f, Math.Min(width, height) / 50f)))
            {
                float lineH = font.GetHeight(g);
                g.DrawString($"Primary bars: {numBarsAn} - D{barSizeAn}", font, Brushes.Green, 8, height - 2 * lineH - 6);
                g.DrawString($"Horizontal ties: {numBarsAh} - D{barSizeAh}", font, Brushes.Red, 8, height - lineH - 6);
                if (showHelp)
                    g.DrawString("Left-drag: rotate | Right-drag: pan | Wheel: zoom | Double-click: reset", font, Brushes.Gray, 8, 6);
            }
        }

        /// <summary>
        /// Fills the faces of one convex solid that turn toward the viewer: a shade from the
        /// face's slope to a light from the upper left, the concrete texture over it, and the
        /// edges. The alpha of the fill is the slider's opacity.
        /// </summary>
        private void DrawSolid3D(Graphics g, double[][][] faces, Func<double[], PointF> toScreen)
        {
            double[] centre = new double[3];
            int count = 0;
            foreach (var f in faces)
                foreach (var p in f) { centre[0] += p[0]; centre[1] += p[1]; centre[2] += p[2]; count++; }
            for (int i = 0; i < 3; i++) centre[i] /= count;

            double lx = -0.4, ly = 0.6, lz = 0.7, ll = Math.Sqrt(lx * lx + ly * ly + lz * lz);
            using (Pen edgePen = new Pen(Color.FromArgb(Math.Min(255, transparencyLevel + 80), 70, 70, 70), 1.2f))
            {
                foreach (var f in faces)
                {
                    double[] u = { f[1][0] - f[0][0], f[1][1] - f[0][1], f[1][2] - f[0][2] };
                    double[] v = { f[2][0] - f[0][0], f[2][1] - f[0][1], f[2][2] - f[0][2] };
                    double nx = u[1] * v[2] - u[2] * v[1], ny = u[2] * v[0] - u[0] * v[2], nz = u[0] * v[1] - u[1] * v[0];
                    double fx = f.Average(p => p[0]) - centre[0], fy = f.Average(p => p[1]) - centre[1], fz = f.Average(p => p[2]) - centre[2];
                    // The normal is turned outward, away from the middle of the solid.
                    if (nx * fx + ny * fy + nz * fz < 0) { nx = -nx; ny = -ny; nz = -nz; }
                    double nl = Math.Sqrt(nx * nx + ny * ny + nz * nz);
                    if (nl == 0 || nz <= 0) continue;

                    double light = 0.55 + 0.45 * Math.Max(0, (nx * lx + ny * ly + nz * lz) / (nl * ll));
                    PointF[] pts = f.Select(toScreen).ToArray();
                    using (var brush = new SolidBrush(Color.FromArgb(transparencyLevel, (int)(205 * light), (int)(205 * light), (int)(200 * light))))
                    {
                        g.FillPolygon(brush, pts);
                    }
                    g.FillPolygon(concreteTextureBrush, pts);
                    g.DrawPolygon(edgePen, pts);
                }
            }
        }

        /// <summary>
        /// Builds the speckled concrete texture again when the opacity has changed since it was
        /// last built. The speckles come from a fixed seed, so the texture does not change from
        /// one paint to the next.
        /// </summary>
        private void EnsureConcreteTexture()
        {
            if (concreteTextureBrush != null && concreteTextureAlpha == transparencyLevel) return;
            concreteTextureBrush?.Dispose();
            concreteTextureBitmap?.Dispose();

            var rnd = new Random(1234);
            concreteTextureBitmap = new Bitmap(64, 64);
            for (int x = 0; x < 64; x++)
            {
                for (int y = 0; y < 64; y++)
                {
                    double r = rnd.NextDouble();
                    if (r < 0.12)
                        concreteTextureBitmap.SetPixel(x, y, Color.FromArgb(transparencyLevel * 2 / 5, 90, 90, 90));
                    else if (r < 0.2)
                        concreteTextureBitmap.SetPixel(x, y, Color.FromArgb(transparencyLevel * 2 / 5, 245, 245, 240));
                }
            }
            concreteTextureBrush = new TextureBrush(concreteTextureBitmap);
            concreteTextureAlpha = transparencyLevel;
        }

        /// <summary>
        /// The current 3D view drawn into a new bitmap for the report, without the mouse hints.
        /// The caller disposes it.
        /// </summary>
        private Bitmap Capture3DModelBitmap(int width, int height)
        {
            var bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                DrawCorbel3D(g, width, height, false);
            }
            return bmp;
        }
        
        #endregion
        
        #region Drawing Methods for 2D Views

        /// <summary>
        /// The slashes are placed on the inner side of each end. They point outward only when start
        /// is left of end (horizontal) or above end (vertical).
        /// </summary>
        private void DrawDimensionLine(Graphics g, Pen pen, PointF start, PointF end, string text, bool isHorizontal)
        {
            // Tick size and leader length are in pixels and do not depend on the drawing scale.
            const float gap = 5f;
            const float lineLength = 15f;

            // Draw main dimension line
            g.DrawLine(pen, start, end);

            if (isHorizontal)
            {
                // Vertical leaders
                g.DrawLine(pen, start.X, start.Y - lineLength, start.X, start.Y);
                g.DrawLine(pen, end.X, end.Y - lineLength, end.X, end.Y);

                // Little slashes
                g.DrawLine(pen, start.X, start.Y, start.X + gap, start.Y - gap);
                g.DrawLine(pen, start.X, start.Y, start.X + gap, start.Y + gap);
                g.DrawLine(pen, end.X, end.Y, end.X - gap, end.Y - gap);
                g.DrawLine(pen, end.X, end.Y, end.X - gap, end.Y + gap);
                
                // Text: Centered above the line
                var textSize = g.MeasureString(text, SystemFonts.DefaultFont);
                // The text sits 2 px above the top of the 15 px leaders.
                g.DrawString(text, SystemFonts.DefaultFont, Brushes.Black,
                    (start.X + end.X) / 2 - textSize.Width / 2,
                    start.Y - lineLength - textSize.Height - 2);
            }
            else 
            {
                // Horizontal leaders
                g.DrawLine(pen, start.X - lineLength, start.Y, start.X, start.Y);
                g.DrawLine(pen, end.X - lineLength, end.Y, end.X, end.Y);

                // Little slashes
                g.DrawLine(pen, start.X, start.Y, start.X - gap, start.Y + gap);
                g.DrawLine(pen, start.X, start.Y, start.X + gap, start.Y + gap);
                g.DrawLine(pen, end.X, end.Y, end.X - gap, end.Y - gap);
                g.DrawLine(pen, end.X, end.Y, end.X + gap, end.Y - gap);
                
                // Text: Centered left to the line
                var textSize = g.MeasureString(text, SystemFonts.DefaultFont);
                // The text ends 2 px left of the leaders and is centred vertically on the line.
                g.DrawString(text, SystemFonts.DefaultFont, Brushes.Black,
                    start.X - lineLength - textSize.Width - 2,
                    (start.Y + end.Y) / 2 - textSize.Height / 2);
            }
        }

        #region Helpers for rendered fills
        /// <summary>
        /// bounds sets the gradient extent and should enclose the path. A zero-width or zero-height
        /// rectangle makes the LinearGradientBrush constructor throw.
        /// </summary>
        private void FillConcreteRendered2D(Graphics g, System.Drawing.Drawing2D.GraphicsPath path, RectangleF bounds, bool darker)
        {
            // Gentle vertical gradient + subtle hatch for a rendered concrete feel
            Color baseTop = darker ? Color.FromArgb(235, 190, 190, 190) : Color.FromArgb(235, 205, 205, 205);
            Color baseBottom = darker ? Color.FromArgb(235, 165, 165, 165) : Color.FromArgb(235, 185, 185, 185);
            // Alpha 235 lets a little of the background show through. The 45° angle runs the
            // shading diagonally across bounds.
            using (var lg = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, baseTop, baseBottom, 45f))
            {
                g.FillPath(lg, path);
            }
            // The hatch is drawn after the gradient so the alpha-20 dots sit on top of the fill.
            using (var hatch = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent20, Color.FromArgb(20, 80, 80, 80), Color.Transparent))
            {
                g.FillPath(hatch, path);
            }
        }
        #endregion

        /// <summary>
        /// Any exception during drawing is swallowed here, including one from a zero projection or
        /// depth reaching the gradient brush. The panel is then left as far as it had been drawn.
        /// </summary>
        private void panelPlan_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                DrawPlanView(e.Graphics);
            }
            catch
            {
                // ignore drawing errors
            }
        }
        
        private void panelFrontElevation_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                DrawFrontElevation(e.Graphics);
            }
            catch
            {
                // ignore drawing errors
            }
        }
        
        private void panelSideElevation_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                DrawSideElevation(e.Graphics);
            }
            catch
            {
                // ignore drawing errors
            }
        }
        
        /// <summary>
        /// All five fields must parse with the current culture, or the method returns before Clear
        /// and draws nothing. depth and bearingLength are parsed only to pass this check.
        /// </summary>
        private void DrawPlanView(Graphics g)
        {
            // Validate input values first
            if (!double.TryParse(txtWidth.Text, out double width) || 
                !double.TryParse(txtProjection.Text, out double projection) || 
                !double.TryParse(txtDepth.Text, out double depth) ||
                !double.TryParse(txtBearingLength.Text, out double bearingLength))
                return;
                
            // Get cover value
            if (!double.TryParse(txtCover.Text, out double cover))
                return;
            
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            
            // Calculate center and scale
            int centerX = panelPlan.Width / 2;
            int centerY = panelPlan.Height / 2;
            
            // Account for wall thickness 200mm: extend inner wall behind column
            double wallThickness = Math.Max(width, 200);
            // Scale both dimensions equally; fit to panel size (70%)
            double totalLength = Math.Max(Math.Max(width, projection), wallThickness);
            // Example: a 400×300 panel, width 300 and projection 400 give totalLength 400 and
            // scale = min(280, 210) / 400 = 0.525 px per unit.
            double scale = Math.Min(panelPlan.Width * 0.7, panelPlan.Height * 0.7) / totalLength;
            
            // Column and corbel (scaled equally)
            float columnX = centerX;
            // The wall and the corbel share the same top edge and the same height (width × scale),
            // both centred on centerY.
            float columnY = (float)(centerY - (width * scale / 2));
            float corbelWidth = (float)(projection * scale);
            float corbelDepth = (float)(width * scale);
            
            // Inner wall behind column (to the left of the layout)
            // Place its right edge exactly at the column's left edge to avoid overlap
            float wallWidth = (float)(wallThickness * scale);
            float wallHeight = corbelDepth;
            // The wall's right edge is exactly centerX, which is columnX, so the two rectangles
            // touch and do not overlap.
            float wallX = (float)(centerX - wallWidth);
            float wallY = (float)(centerY - (width * scale / 2));
            
            // Draw inner wall behind the column with slight shadow
            using (Pen wallPen = new Pen(Color.Black, 1.5f))
            {
                RectangleF innerRect = new RectangleF(wallX, wallY, wallWidth, wallHeight);
                RectangleF colRect = new RectangleF(columnX, columnY, corbelWidth, corbelDepth);

                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    path.AddRectangle(innerRect);
                    FillConcreteRendered2D(g, path, innerRect, true);
                }

                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    path.AddRectangle(colRect);
                    FillConcreteRendered2D(g, path, colRect, false);
                }

                // Enhanced outlines for better definition
                g.DrawRectangle(wallPen, innerRect.X, innerRect.Y, innerRect.Width, innerRect.Height);
                g.DrawRectangle(wallPen, colRect.X, colRect.Y, colRect.Width, colRect.Height);
            }
            
            // Draw reinforcement if available (aligned to front elevation layout)
            var barExtents = GetBarXExtents(width, projection, cover);
            // Only the first and third extents are used in plan. The middle one is used by the
            // front elevation.
            double barStartX = barExtents.Item1;
            double barEndX = barExtents.Item3;

            Func<double, float> screenX = xm => (float)(centerX + xm * scale);
            // z = 0 is the top edge of the corbel rectangle, and z grows downward on screen.
            Func<double, float> screenZ = zm => (float)(centerY - (float)(width * scale / 2) + (float)(zm * scale));

            // Main bars (lateral) in plan: horizontal lines at each z
            int mainBars = numBarsAn;
            double topPlanCoverZ = cover;
            double bottomPlanCoverZ = width - cover;
            // Measure from bar centers to hook ends
            double halfMainZ = 0.5 * (barSizeAh + barSizeAn);
            double firstMainZ = topPlanCoverZ + halfMainZ;
            double lastMainZ = bottomPlanCoverZ - halfMainZ;
            // Safeguard like elsewhere: if too short, collapse to middle
            double middleZ = width / 2;
            // Example: width 100, cover 40 and halfMainZ 13 give first 53 and last 47. Both then
            // collapse to 50, and every bar is drawn on that one line.
            if (lastMainZ <= firstMainZ)
            {
                firstMainZ = middleZ;
                lastMainZ = middleZ;
            }
            double mainSpan = Math.Max(0, lastMainZ - firstMainZ);
            double mainSpacingZ = mainBars > 1 ? mainSpan / (mainBars - 1) : 0;
            // The pen width is the bar diameter in pixels, kept at least 1.2 px so thin bars stay
            // visible.
            float mainPenW = Math.Max(1.2f, (float)(barSizeAn * scale));
            using (Pen mainBarPen = new Pen(Color.Green, mainPenW))
            {
                for (int i = 0; i < mainBars; i++)
                {
                    double zM = mainBars == 1 ? middleZ : firstMainZ + i * mainSpacingZ;
                    g.DrawLine(mainBarPen,
                        screenX(barStartX), screenZ(zM),
                        screenX(barEndX), screenZ(zM));
                }
            }

            // Horizontal stirrups in plan: show only outer perimeter
            float stirrupPenW = Math.Max(1.2f, (float)(barSizeAh * scale));
            using (Pen horizBarPen = new Pen(Color.Red, stirrupPenW))
            {
                // Top rectangular bar (shows width and depth)
                float yTop = screenZ(topPlanCoverZ);
                // The stirrup rectangle lies on the cover lines, not on bar centres. Min and Abs
                // keep it valid if barEndX is left of barStartX.
                float yBottom = screenZ(bottomPlanCoverZ);
                
                // Horizontal rectangle around running lengths (top bar only, since this is plan view)
                g.DrawRectangle(horizBarPen, 
                    Math.Min(screenX(barStartX), screenX(barEndX)), 
                    Math.Min(yTop, yBottom), 
                    Math.Abs(screenX(barEndX) - screenX(barStartX)), 
                    Math.Abs(yBottom - yTop));
            }
            
            // View label
            using (var font = new Font("Arial", 9, FontStyle.Bold))
            {
                g.DrawString("PLAN VIEW", font, Brushes.Black, 5, 5);
            }
        }
        
        private void DrawFrontElevation(Graphics g)
        {
            // Validate input values first
            if (!double.TryParse(txtWidth.Text, out double width) || 
                !double.TryParse(txtProjection.Text, out double projection) || 
                !double.TryParse(txtDepth.Text, out double depth) ||
                !double.TryParse(txtBearingLength.Text, out double bearingLength))
                return;

            if (!double.TryParse(txtCover.Text, out double cover))
                return;
            
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            
            // Calculate center and scale
            int centerX = panelFrontElevation.Width / 2;
            int centerY = panelFrontElevation.Height / 2;
            
            // Account for 200mm wall thickness: support extends to the left
            double wallThickness = Math.Max(width, 200);
            // Scale both width and depth equally, do not cap to fixed height
            double maxDimension = Math.Max(Math.Max(projection, depth), wallThickness);
            double scale = Math.Min(panelFrontElevation.Width * 0.7, panelFrontElevation.Height * 0.7) / maxDimension;
            
            // Corbel heights
            double stepUp = depth * 0.25;
            
            // Create lambda functions for coordinate transformation
            Func<double, float> screenX = xm => (float)(centerX + xm * scale);
            // y is measured up from the soffit at the wall face. Example: centerY 150, depth 400,
            // scale 0.5 puts y = 0 at 250 px and y = depth at 50 px.
            Func<double, float> screenY = ym => (float)(centerY - depth * scale / 2 + (depth - ym) * scale);
            
            // Draw elevation silhouette
            using (Pen elevationPen = new Pen(Color.Black, 1.5f))
            {
                // Rest area (rectangle)
                float restWidth = (float)(wallThickness * scale);
                var restRect = new RectangleF(
                    (float)(centerX - restWidth),
                    (float)(centerY - depth * scale / 2),
                    restWidth,
                    (float)(depth * scale));
                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    path.AddRectangle(restRect);
                    FillConcreteRendered2D(g, path, restRect, true);
                }
                
                // Cantilever (trapezoid-like shape)
                PointF[] cantileverPoints = new PointF[]
                {
                    new PointF(screenX(0), screenY(0)),
                    new PointF(screenX(projection), screenY(stepUp)),
                    new PointF(screenX(projection), screenY(depth)),
                    new PointF(screenX(0), screenY(depth))
                };
                // The points are taken so the rectangle covers the trapezoid: the top comes from
                // point 2 (y = depth) and the bottom from point 0 (y = 0).
                var cantBounds = RectangleF.FromLTRB(
                    Math.Min(cantileverPoints[0].X, cantileverPoints[1].X),
                    Math.Min(cantileverPoints[2].Y, cantileverPoints[0].Y),
                    Math.Max(cantileverPoints[1].X, cantileverPoints[2].X),
                    Math.Max(cantileverPoints[0].Y, cantileverPoints[1].Y));
                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    path.AddPolygon(cantileverPoints);
                    FillConcreteRendered2D(g, path, cantBounds, false);
                }
                
                // Outlines
                g.DrawRectangle(elevationPen, restRect.X, restRect.Y, restRect.Width, restRect.Height);
                g.DrawPolygon(elevationPen, cantileverPoints);
            }
            
            // Draw reinforcement
            var elevBarExtents = GetBarXExtents(width, projection, cover);
            double steelStartX = elevBarExtents.Item1;
            double steelMidX = elevBarExtents.Item2;
            double steelEndX = elevBarExtents.Item3;

            // Main bar (An) profile: anchored in the support, along the top, down the corbel face and back along the soffit
            double topBarY = depth - cover;
            // Example: depth 400 and cover 40 give −160, which is 160 below the soffit line. The
            // clamp changes the value only when cover is negative.
            double anchorBottomY = cover - depth * 0.5;
            anchorBottomY = Math.Max(anchorBottomY, -depth * 0.5);
            // The face leg stops one cover above the lower corner of the face, which sits at
            // stepUp.
            double faceBottomY = stepUp + cover;
            double tailX = -wallThickness / 2;
            // This follows the sloped soffit line y = stepUp / projection · x, raised by cover,
            // out to half the wall thickness. Example: stepUp 100, projection 300, wall 300 give
            // tailX −150 and tailY −10.
            double tailY = stepUp / projection * tailX + cover;
            
            float vertPenW = Math.Max(1.2f, (float)(barSizeAn * scale));
            using (Pen vertBarPen = new Pen(Color.Green, vertPenW))
            {
                vertBarPen.StartCap = LineCap.Round;
                vertBarPen.EndCap = LineCap.Round;
                vertBarPen.LineJoin = LineJoin.Round;
                
                PointF[] stirrupPath = new PointF[]
                {
                    new PointF(screenX(steelStartX), screenY(anchorBottomY)),  // Anchorage in the support
                    new PointF(screenX(steelStartX), screenY(topBarY)),        // Up to the top bar level
                    new PointF(screenX(steelMidX), screenY(topBarY)),
                    new PointF(screenX(steelEndX), screenY(topBarY)),          // Along the top to the corbel face
                    new PointF(screenX(steelEndX), screenY(faceBottomY)),      // Down the corbel face
                    new PointF(screenX(tailX), screenY(tailY))                 // Back along the soffit into the support
                };
                
                // Draw the connected bar path
                g.DrawLines(vertBarPen, stirrupPath);
            }
            
            // Horizontal bars (Ah), stacked down from below the top bar
            int numHoriz = Math.Max(2, Math.Min(numBarsAh, 6));
            // Ah bars start 50 below the top bar.
            double upperTopZ = topBarY - 50;
            double lowerBottomZ = cover;
            // Capping the bottom at 50 below the top keeps horizSpan at least 50, even when the
            // depth is too small for the cover.
            lowerBottomZ = Math.Min(lowerBottomZ, upperTopZ - 50);
            double horizSpan = upperTopZ - lowerBottomZ;
            // numHoriz is clamped to 2..6 above, so the divisor is at least 1. Example: span 270
            // with 4 bars puts bars at 310, 220, 130 and 40.
            double horizSpacing = numHoriz > 1 ? horizSpan / (numHoriz - 1) : 0;
            
            float horizPenW = Math.Max(1.2f, (float)(barSizeAh * scale));
            using (Pen horizBarPen = new Pen(Color.Red, horizPenW))
            {
                horizBarPen.StartCap = LineCap.Round;
                horizBarPen.EndCap = LineCap.Round;
                float innerStart = screenX(steelStartX);
                float innerEnd = screenX(steelEndX);
                for (int i = 0; i < numHoriz; i++)
                {
                    double yPosition = numHoriz == 1 ? (upperTopZ + lowerBottomZ) / 2 : upperTopZ - i * horizSpacing;
                    float y = screenY(yPosition);
                    g.DrawLine(horizBarPen, innerStart, y, innerEnd, y);
                }
            }
            
            // View label
            using (var font = new Font("Arial", 9, FontStyle.Bold))
            {
                g.DrawString("FRONT ELEVATION", font, Brushes.Black, 5, 5);
            }
        }
        
        private void DrawSideElevation(Graphics g)
        {
            // Validate input values first
            if (!double.TryParse(txtWidth.Text, out double width) || 
                !double.TryParse(txtProjection.Text, out double projection) || 
                !double.TryParse(txtDepth.Text, out double depth) ||
                !double.TryParse(txtBearingLength.Text, out double bearingLength))
                return;

            if (!double.TryParse(txtCover.Text, out double cover))
                return;
            
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            
            // Calculate center and scale
            int centerX = panelSideElevation.Width / 2;
            int centerY = panelSideElevation.Height / 2;
            
            // Account for 200mm wall thickness
            double wallThickness = Math.Max(width, 200); // 200mm wall thickness (or column width if larger)
            // Scale both width and depth equally, do not cap to fixed height
            double maxDimension = Math.Max(Math.Max(width, depth), wallThickness);
            double scale = Math.Min(panelSideElevation.Width * 0.7, panelSideElevation.Height * 0.7) / maxDimension;
            
            // Corbel heights
            double stepUp = depth * 0.25;
            
            // Lambda functions for coordinate transformation (elevation uses width direction instead of projection)
            Func<double, float> screenX = zm => (float)(centerX + zm * scale);
            Func<double, float> screenY = ym => (float)(centerY - depth * scale / 2 + (depth - ym) * scale);
            
            // Draw elevation silhouette
            using (Pen elevationPen = new Pen(Color.Black, 1.5f))
            {
                // Draw base rectangle to the left by wall thickness
                float restWidth = (float)(wallThickness * scale);
                var restRect = new RectangleF(
                    (float)(centerX - restWidth),
                    (float)(centerY - depth * scale / 2),
                    restWidth,
                    (float)(depth * scale));
                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    path.AddRectangle(restRect);
                    FillConcreteRendered2D(g, path, restRect, true);
                }
                
                // Cantilever (trapezoid-like shape) - projects outward by element width
                PointF[] cantileverPoints = new PointF[]
                {
                    new PointF(screenX(0), screenY(0)),
                    new PointF(screenX(width), screenY(stepUp)),
                    new PointF(screenX(width), screenY(depth)),
                    new PointF(screenX(0), screenY(depth))
                };
                var cantBoundsS = RectangleF.FromLTRB(
                    Math.Min(cantileverPoints[0].X, cantileverPoints[1].X),
                    Math.Min(cantileverPoints[2].Y, cantileverPoints[0].Y),
                    Math.Max(cantileverPoints[1].X, cantileverPoints[2].X),
                    Math.Max(cantileverPoints[0].Y, cantileverPoints[1].Y));
                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    path.AddPolygon(cantileverPoints);
                    FillConcreteRendered2D(g, path, cantBoundsS, false);
                }
                
                // Outlines
                g.DrawRectangle(elevationPen, restRect.X, restRect.Y, restRect.Width, restRect.Height);
                g.DrawPolygon(elevationPen, cantileverPoints);
            }
            
            // Draw reinforcement
            double steelStartZ = depth - cover;  // Top bar at Z = depth - cover
            
            // Main bars (An) seen end-on, spread across the width inside the cover
            int mainBars = numBarsAn;
            double leftCoverX = cover;
            double rightCoverX = width - cover;
            // measure from center to steel cover to prevent overlap
            double halfDiaSide = 0.5 * (barSizeAh + barSizeAn);
            double firstMainX = leftCoverX + halfDiaSide;
            double lastMainX = rightCoverX - halfDiaSide;
            // Safeguard consistent with other views: collapse to the middle if cover leaves no room
            double middleX = width / 2;
            if (lastMainX <= firstMainX)
            {
                firstMainX = middleX;
                lastMainX = middleX;
            }
            double mainSpan = Math.Max(0, lastMainX - firstMainX);
            double mainSpacingX = mainBars > 1 ? mainSpan / (mainBars - 1) : 0;
            
            float mainPenW = Math.Max(1.2f, (float)(barSizeAn * scale));
            // End-on circles use 70% of the main bar pen width, but never less than 1.2 px.
            using (Pen mainBarPen = new Pen(Color.Green, Math.Max(1.2f, mainPenW * 0.7f)))
            {
                // This is a radius. Half the scaled diameter makes the drawn circle match the bar
                // size, kept between 2 and 10 px. Example: An 16 at scale 0.5 gives 4 px.
                float ellipseSize = Math.Max(2.0f, Math.Min(10.0f, (float)(barSizeAn * scale * 0.5)));
                
                for (int i = 0; i < mainBars; i++)
                {
                    double xM = mainBars == 1 ? middleX : firstMainX + i * mainSpacingX;
                    
                    float ellipseScreenX = screenX(xM);
                    // All main bars are drawn at the top-bar level, one cover below the top.
                    float ellipseScreenY = screenY(steelStartZ);
                    
                    g.DrawEllipse(mainBarPen, 
                        ellipseScreenX - ellipseSize, 
                        ellipseScreenY - ellipseSize, 
                        2 * ellipseSize, 
                        2 * ellipseSize);
                }
            }
            
            // Ah (horizontal) bars, stacked down from below the top bar
            int numHorizCalc = Math.Max(2, Math.Min(numBarsAh, 6));
            double horizStopZ = steelStartZ - 50;
            double collarBottomZCalc = cover;
            // As in the front elevation, the bottom bar stays at least 50 below the stop level, so
            // the span is never under 50.
            collarBottomZCalc = Math.Min(collarBottomZCalc, horizStopZ - 50);
            double actualHorizStopZ = horizStopZ;
            {
                double span = actualHorizStopZ - collarBottomZCalc;
                double spacing = numHorizCalc > 1 ? span / (numHorizCalc - 1) : 0;
                
                float horizPenW = Math.Max(1.2f, (float)(barSizeAh * scale));
                using (Pen horizBarPen = new Pen(Color.Red, horizPenW))
                {
                    horizBarPen.StartCap = LineCap.Round;
                    horizBarPen.EndCap = LineCap.Round;
                    // Draw horizontal bars inside the cover
                    float innerStart = screenX(cover);
                    float innerEnd = screenX(width - cover);
                    // numHorizCalc is already at most 6, so this bound matches it.
                    for (int i = 0; i < Math.Min(numHorizCalc, 6); i++)
                    {
                        double yPosition = numHorizCalc == 1 ? (actualHorizStopZ + collarBottomZCalc) / 2 : actualHorizStopZ - i * spacing;
                        float screenYPos = screenY(yPosition);
                        g.DrawLine(horizBarPen, innerStart, screenYPos, innerEnd, screenYPos);
                    }
                }
            }
            
            // View label
            using (var font = new Font("Arial", 9, FontStyle.Bold))
            {
                g.DrawString("SIDE ELEVATION", font, Brushes.Black, 5, 5);
            }
        }
        #endregion
        
        #region Utility Methods
        /// <summary>
        /// Where the primary bars run along the projection, x = 0 being the column face: from one
        /// cover inside the back of the support (Item1), past the column face (Item2), to one cover
        /// inside the corbel face (Item3). The support is as thick as the width, at least 200.
        /// </summary>
        private Tuple<double, double, double> GetBarXExtents(double width, double projection, double cover)
        {
            double wallThickness = Math.Max(width, 200);
            double startX = -wallThickness + cover;
            double endX = projection - cover;
            // If the cover leaves no room in the corbel, the bars stop at its middle.
            if (endX <= 0) endX = projection / 2;
            return Tuple.Create(startX, 0.0, endX);
        }

        /// <summary>
        /// The table values equal π·d²/4 rounded to one decimal. Example: 20 gives 314.16, stored
        /// as 314.2.
        /// </summary>
        private double GetBarArea(int barSize)
        {
            var areaMap = new Dictionary<int, double>
            {
                { 10, 78.5 },
                { 12, 113.1 },
                { 16, 201.1 },
                { 20, 314.2 },
                { 25, 490.9 },
                { 32, 804.2 }
            };
            
            // Other positive sizes use the same formula. Zero or negative sizes return 201.1, the
            // area listed for 16.
            return areaMap.ContainsKey(barSize) ? areaMap[barSize] : (barSize > 0 ? Math.PI * barSize * barSize / 4 : 201.1);
        }
        #endregion
        
        #region Minimal UI initialization
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
