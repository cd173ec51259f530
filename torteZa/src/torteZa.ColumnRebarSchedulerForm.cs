/*
 * Declares an empty form and a holder that pairs an ETABS API instance with a model name and path,
 * showing itself by the model name.
 */
using System.Windows.Forms;
using ETABSv1;

namespace torteZa
{
    public partial class ColumnRebarSchedulerForm : Form
    {
    }
}

namespace torteZa
{
    public class ETABSInstanceInfo
    {
        public cOAPI Instance
        {
            get;
            set;
        }

        public string ModelName
        {
            get;
            set;
        }

        public string ModelPath
        {
            get;
            set;
        }

        /// <summary>
        /// Gives ModelName, or null if it was never set, as the display text wherever the object is
        /// turned into a string.
        /// </summary>
        public override string ToString()
        {
            return ModelName;
        }
    }
}
