/*
 * Modal dialog for editing one string. Load copies SendValue into the text box. OK passes the old
 * value and the edited text to the owning manager form and closes with OK. Cancel closes without
 * touching the owner.
 */
using System;
using System.Windows.Forms;

namespace PESQ_Manager
{
    public partial class Form_ChangeString : Form
    {
        public string SendValue { get; set; }

        public Form_ChangeString()
        {
            InitializeComponent();
        }

        private void Form_ChangeString_Load(object sender, EventArgs e)
        {
            txtChangeString.Text = SendValue;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The cast throws unless the dialog was shown with a Form_PESQ_Manager as its Owner.
            Form_PESQ_Manager owner = (Form_PESQ_Manager)this.Owner;
            owner.SourceString = SendValue;
            owner.TargetString = txtChangeString.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
