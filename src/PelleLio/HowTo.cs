/*
 * Window that shows fixed text saying where the path is set.
 */
using System.Windows.Forms;

namespace PelleLio
{
    public partial class HowTo : Form
    {
        public HowTo()
        {
            InitializeComponent();
        }
    }
}
