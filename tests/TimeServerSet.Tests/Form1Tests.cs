/*
 * Drives Form1 from xUnit and checks its effects on the machine: the control captions, a firewall
 * text file under the current drive's WINDOWS folder, and W32Time registry values. Starting runs
 * the private AddPort by reflection, then the public SetSNTP; closing also runs DeletePort, then
 * closeSNTP. Each test that touches files first writes a batch file and asserts its text afterward
 * is unchanged.
 */
using Microsoft.Win32;
using SNTP_server_interface;
using System.IO;
using System.Reflection;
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

        [Fact]
        public void StartOpensPortAndEnablesNtpServer()
        {
            File.WriteAllText("C:\\test.bat", "rem mine");
            using (Form1 form = new Form1())
            {
                Start(form);
            }
            Assert.Equal("rem mine", File.ReadAllText("C:\\test.bat"));
            Assert.Contains("UDP 123 ", File.ReadAllText("/WINDOWS/firewall.txt"));
            // Registry values come back boxed as object, so these checks pass only when the stored
            // values are ints.
            Assert.Equal(1, Value("TimeProviders\\NtpServer", "Enabled"));
            Assert.Equal(5, Value("Config", "AnnounceFlags"));
        }

        [Fact]
        public void CloseDeletesPortAndDisablesNtpServer()
        {
            File.WriteAllText("C:\\ClosePort.bat", "rem mine");
            using (Form1 form = new Form1())
            {
                Start(form);
                Call(form, "DeletePort");
                form.closeSNTP();
            }
            Assert.Equal("rem mine", File.ReadAllText("C:\\ClosePort.bat"));
            Assert.DoesNotContain("UDP 123 ", File.ReadAllText("/WINDOWS/firewall.txt"));
            Assert.Equal(0, Value("TimeProviders\\NtpServer", "Enabled"));
        }

        private static void Start(Form1 form)
        {
            Call(form, "AddPort");
            form.SetSNTP();
        }

        private static void Call(Form1 form, string name)
        {
            // Looks up a private instance method by name and invokes it with no arguments; a wrong
            // name returns null and the call throws.
            typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        }

        private static object Value(string key, string name)
        {
            // Opens the key read-only on the live local machine hive, so results depend on this
            // machine's state.
            return Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\W32Time\\" + key).GetValue(name);
        }
    }
}
