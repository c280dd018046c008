/*
 * Shows a source address box and voltage and current-limit spinners for four sources.
 */
using System.Windows.Forms;

namespace Multitest
{
    public partial class FramePower : UserControl
    {
        public FramePower()
        {
            InitializeComponent();
        }
    }
}
