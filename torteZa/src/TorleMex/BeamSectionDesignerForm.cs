/*
 * Sets up an empty titled form that opens centered on its parent window.
 */
using System.Windows.Forms;

namespace TorleMex
{
    public class BeamSectionDesignerForm : Form
    {
        public BeamSectionDesignerForm()
        {
            this.Text = "Beam Section Designer";
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }

}
