using System;
using System.Windows.Forms;

namespace dortavio
{
    /// <summary>
    /// The "Advanced" window: edits the SMS keyword, Main.@global.SmsKeyword, which the poll copies
    /// into the form's SMS keyword field.
    /// </summary>
    public class wp_Advanced : Form
    {
        private System.Windows.Forms.Label label_SmsKeyword;
        private System.Windows.Forms.TextBox textBox_SmsKeyword;
        private System.Windows.Forms.Button button_Ok;

        public wp_Advanced()
        {
            InitializeComponent();
            this.textBox_SmsKeyword.Text = Main.@global.SmsKeyword;
        }

        private void InitializeComponent()
        {
            this.label_SmsKeyword = new System.Windows.Forms.Label();
            this.textBox_SmsKeyword = new System.Windows.Forms.TextBox();
            this.button_Ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_SmsKeyword
            // 
            this.label_SmsKeyword.Location = new System.Drawing.Point(12, 18);
            this.label_SmsKeyword.Name = "label_SmsKeyword";
            this.label_SmsKeyword.Size = new System.Drawing.Size(90, 20);
            this.label_SmsKeyword.Text = "SMS keyword";
            // 
            // textBox_SmsKeyword
            // 
            this.textBox_SmsKeyword.Location = new System.Drawing.Point(105, 15);
            this.textBox_SmsKeyword.Name = "textBox_SmsKeyword";
            this.textBox_SmsKeyword.Size = new System.Drawing.Size(120, 20);
            this.textBox_SmsKeyword.TabIndex = 0;
            this.textBox_SmsKeyword.TextChanged += new System.EventHandler(this.textBox_SmsKeyword_TextChanged);
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(80, 50);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(90, 25);
            this.button_Ok.TabIndex = 1;
            this.button_Ok.Text = "OK";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // wp_Advanced
            // 
            this.AcceptButton = this.button_Ok;
            this.ClientSize = new System.Drawing.Size(250, 90);
            this.Controls.Add(this.label_SmsKeyword);
            this.Controls.Add(this.textBox_SmsKeyword);
            this.Controls.Add(this.button_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "wp_Advanced";
            this.Text = "Advanced";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void textBox_SmsKeyword_TextChanged(object sender, EventArgs e)
        {
            // No trimming or length check is made here, so an emptied box stores an empty keyword.
            Main.@global.SmsKeyword = this.textBox_SmsKeyword.Text;
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
