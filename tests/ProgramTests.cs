using System.Windows.Forms;
using Xunit;

namespace wp_tests
{
    public class ProgramTests
    {
        [Fact]
        public void The_form_reads_the_device_and_enables_its_buttons()
        {
            using (App app = new App())
            {
                Assert.Equal("00004321", app.Text("textBox_SerialNumber"));
                Assert.Equal("357520070123456", app.Text("textBox_GsmImei"));
                Assert.Equal("LARA-R211", app.Text("textBox_ModemType"));
                Assert.Equal("30.31", app.Text("textBox_ModemVersion"));
                Assert.Equal("8927000000123456789", app.Text("textBox_SimId"));
                Assert.Equal("5.1.6", app.Text("textBox_FirmwareVer"));
                Assert.Equal("2.1", app.Text("textBox_HardwareVer"));
                Assert.Equal(12m, app.Control<NumericUpDown>("numericUpDown_MaxDataEventsDay").Value);
                Assert.Equal("6 hours", app.Text("comboBox_HeartbeatInterval"));
                Assert.True(app.Control<CheckBox>("checkBox_SimEnabled").Checked);
                Assert.Equal("internet", app.Text("textBox_GprsAccessPoint"));
                Assert.Equal("8.8.4.4", app.Text("textBox_DnsSecondary"));
                Assert.Equal("server.example:8080", app.Text("textBox_ServerAddress"));
                Assert.True(app.Control<RadioButton>("radioButton_CommsProtoHttp").Checked);
                Assert.Equal("+27829876543", app.Text("textBox_SmsTrustedNumber"));
                Assert.Equal("*100#", app.Text("textBox_UssdCommand"));
                Assert.Equal(10m, app.Control<NumericUpDown>("numericUpDown_UssdReplyLen").Value);
                foreach (string button in new[] { "button_SetTime", "button_SendTestDataEvent", "button_EventLogDownload", "button_SystemLogErase" })
                    Assert.True(app.Control<Button>(button).Enabled, button);
            }
        }
    }
}
