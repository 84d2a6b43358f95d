/*
 * Turns the local Windows Time service into a network time server and back, driven by the form's
 * two buttons. Start opens UDP port 123 through a generated batch file, then writes W32Time
 * registry values and restarts the service. Close removes that port opening, clears the NTP server
 * flag and restarts the service. Both port helpers wait for their batch script to finish before
 * deleting it.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SNTP_server_interface
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the NtpServer provider's Enabled value to 1 and the Config AnnounceFlags value to
        /// 5, then restarts w32time so it rereads them. Neither started process is awaited, so the
        /// resync may run while the restart is still going.
        /// </summary>
        public void SetSNTP()
        {
            //step 2 
            RegistryKey tReg = Registry.LocalMachine.OpenSubKey(
                "SYSTEM\\CurrentControlSet\\Services\\W32Time\\TimeProviders\\NtpServer", true);
            tReg.SetValue("Enabled", 1, RegistryValueKind.DWord);
            //step 3

            tReg = Registry.LocalMachine.OpenSubKey(
                  "SYSTEM\\CurrentControlSet\\Services\\W32Time\\Config", true);
            tReg.SetValue("AnnounceFlags", 5, RegistryValueKind.DWord);

            // The && makes net start run only if net stop succeeds.
            Process.Start(@"C:\WINDOWS\system32\cmd.exe", "/c net stop w32time && net start w32time");
            Process.Start(@"C:\WINDOWS\system32\W32tm.exe", "/resync /rediscover");
        }

        /// <summary>
        /// Undoes only the Enabled value; AnnounceFlags keeps the value SetSNTP wrote.
        /// </summary>
        public void closeSNTP()
        {
            RegistryKey tReg = Registry.LocalMachine.OpenSubKey(
                 "SYSTEM\\CurrentControlSet\\Services\\W32Time\\TimeProviders\\NtpServer", true);
            tReg.SetValue("Enabled", 0, RegistryValueKind.DWord);
            Process.Start(@"C:\WINDOWS\system32\cmd.exe", "/c net stop w32time && net start w32time");

        }

        /// <summary>
        /// Writes a netsh command into a batch file in the temp folder and runs it through a hidden
        /// cmd window. FileMode.Create overwrites any existing test.bat there.
        /// </summary>
        private void AddPort()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("@echo off");
            sb.AppendLine("netsh firewall set portopening protocol = UDP port = 123 name = SNTP_Server_Port:123 mode = ENABLE scope  = SUBNET profile = CURRENT");
            sb.Append(":END");
            string bat = Path.Combine(Path.GetTempPath(), "test.bat");
            Stream s = new FileStream(bat, FileMode.Create);
            using (StreamWriter sw = new StreamWriter(s, Encoding.Default))
            {
                sw.Write(sb.ToString());
                sw.Close();
                s.Dispose();
                s.Close();
            }
            using (Process p = new Process())
            {
                p.StartInfo = new ProcessStartInfo(@"C:\WINDOWS\system32\cmd.exe", "/c \"" + bat + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                p.Start();
                while (p.HasExited == false) { /*这里是循环等待，阻塞主程序运行。如果是WinForm则会迷之卡死*/}
                // The file is deleted only after cmd exits, because cmd reads it while the script
                // runs.
                File.Delete(bat);
            }
        }


        /// <summary>
        /// Follows the same steps as AddPort, but with a delete command and its own file name.
        /// </summary>
        private void DeletePort()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("@echo off");
            sb.AppendLine("netsh firewall delete portopening protocol = UDP port = 123");
            sb.Append(":END");
            string bat = Path.Combine(Path.GetTempPath(), "ClosePort.bat");
            Stream s = new FileStream(bat, FileMode.Create);
            using (StreamWriter sw = new StreamWriter(s, Encoding.Default))
            {
                sw.Write(sb.ToString());
                sw.Close();
                s.Dispose();
                s.Close();
            }
            using (Process p = new Process())
            {
                p.StartInfo = new ProcessStartInfo(@"C:\WINDOWS\system32\cmd.exe", "/c \"" + bat + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                p.Start();
                while (p.HasExited == false) { /*这里是循环等待，阻塞主程序运行。如果是WinForm则会迷之卡死*/}
                File.Delete(bat);
            }
        }

        private void butStart_Click(object sender, EventArgs e)
        {
            // The port is opened before the service is reconfigured and restarted.
            AddPort();
            SetSNTP();
            MessageBox.Show("The time server is running.\nIf you cannot synchronize the WinPAC system time with the PC, try to synchronize the PC system time using the internet time server.");
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            // Runs the start steps in reverse order: the port is removed first, then the server
            // flag is cleared.
            DeletePort();
            closeSNTP();
            MessageBox.Show("The time server have be closed");
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

    }
}
