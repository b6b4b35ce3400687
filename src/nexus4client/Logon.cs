/*
 * Password prompt whose controls and OK/Cancel results come from the designer part.
 */
using System.Windows.Forms;

namespace nexus4client
{
    public partial class Logon : Form
    {
        public Logon()
        {
            InitializeComponent();
        }
    }
}
