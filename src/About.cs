/*
 * Fills the About dialog from the assembly's product attribute and version number; the Aceptar
 * button only closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BrateRix
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            Assembly assembly = typeof(About).Assembly;
            lblProductName.Text = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
            lblVersion.Text = "Versión " + assembly.GetName().Version.ToString();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
