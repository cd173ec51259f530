using System.Windows.Forms;

namespace corbeldesigner
{
    /// <summary>
    /// A panel that paints through a back buffer, so the 3D view and the drawings do not flicker
    /// while they are redrawn on every input change or mouse drag. It can take the focus, so the
    /// 3D view receives wheel events once the pointer enters it.
    /// </summary>
    public class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }
    }
}
