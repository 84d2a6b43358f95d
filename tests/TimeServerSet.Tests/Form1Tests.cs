using SNTP_server_interface;
using Xunit;

namespace TimeServerSet.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void FormShowsLabelAndButtons()
        {
            using (Form1 form = new Form1())
            {
                Assert.Contains("UDP port 123", form.Controls["label1"].Text);
                Assert.Equal("Start time service", form.Controls["butStart"].Text);
                Assert.Equal("Close time service", form.Controls["butClose"].Text);
            }
        }
    }
}
