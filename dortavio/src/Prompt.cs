/*
 * Shows a small modal box with a label, a text box prefilled with value and an Ok button, and
 * returns whatever the text box holds when the dialog closes.
 */
using System.Windows.Forms;

namespace dortavio
{
    public static class Prompt
    {
        public static string ShowDialog(string text, string caption, string value)
        {
            Form prompt = new Form()
            {
                Width = 200,                
                Height = 150,
                Text = caption
            };
            Label textLabel = new Label() { Left = 15, Top = 20, Width = 190, Text = text };
            TextBox textBox = new TextBox() { Left = 20, Top = 40, Width=145, Text = value };
            Button confirmation = new Button() { Text = "Ok", Left = 40, Width = 100, Top = 70} ;
            confirmation.Click += (sender, e) => { prompt.Close(); };
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);
            prompt.Controls.Add(textBox);
            prompt.ShowDialog();
            // Text is read after ShowDialog returns and before Dispose, so closing the window with
            // its close button returns the edited text just as Ok does.
            string result = textBox.Text;
            prompt.Dispose();
            return result;
        }
    }
}
