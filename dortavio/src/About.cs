/*
 * Shows the product name and, filled in at run time, the program's version in a fixed dialog; OK,
 * or Enter through AcceptButton, closes it.
 */
using System;
using System.Windows.Forms;

namespace dortavio
{
    /// <summary>
    /// Help, About: the program's name and version.
    /// </summary>
    public class About : Form
    {
        private System.Windows.Forms.Label label_Product;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Button button_Ok;

        public About()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the label; before that call the field
            // is null.
            this.label_Version.Text = "Version " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            this.label_Product = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.button_Ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Product
            // 
            this.label_Product.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label_Product.Location = new System.Drawing.Point(15, 15);
            this.label_Product.Name = "label_Product";
            this.label_Product.Size = new System.Drawing.Size(270, 20);
            this.label_Product.Text = "Talviria Configuration Tool";
            // 
            // label_Version
            // 
            this.label_Version.Location = new System.Drawing.Point(15, 42);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(270, 20);
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(105, 75);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(90, 25);
            this.button_Ok.TabIndex = 0;
            this.button_Ok.Text = "OK";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // About
            // 
            this.AcceptButton = this.button_Ok;
            this.ClientSize = new System.Drawing.Size(300, 115);
            this.Controls.Add(this.label_Product);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.button_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
