using System;
using System.Windows.Forms;

namespace Jasper
{
    /// <summary>
    /// A message window with an OK button that closes it.
    /// </summary>
    public partial class Form3 : Form
    {
        public Form3(string message, string title)
        {
            InitializeComponent();
            Text = title;
            messageLabel.Text = message;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
