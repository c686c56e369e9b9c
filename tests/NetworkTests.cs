/*
 * Drives the device protocol end to end: a BackupForm runs on its own STA thread with a controller
 * whose password is set, listening on a free loopback port placed in mSettings, and Exchange plays
 * the device with one request per TCP connection. The test waits for the form's Load event before
 * sending anything and closes the form on its own thread at the end, whatever the asserts did.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using galmeRo.mBackup.Controllers;
using galmeRo.mBackup.Forms;
using galmeRo.mBackup.Utilities;
using Xunit;

namespace galmeRo.mBackup.Tests
{
    public class NetworkTests
    {
        private const string kPList = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\"><dict/></plist>";

        // Plays the device: one request on a new connection, then all that mBackup answers.
        private static string Exchange(int port, string request)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            {
                NetworkStream stream = client.GetStream();
                byte[] data = Encoding.UTF8.GetBytes(request);
                stream.Write(data, 0, data.Length);
                // ReadToEnd returns only when the form's side closes the connection, so the reply
                // is everything sent before that close.
                return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
        }

        [Fact]
        public void DeviceBacksUpListsAndRestoresThroughTheMainWindow()
        {
            BackupController controller = BackupControllerTests.OpenStore(BackupControllerTests.NewStorePath());
            controller.SetPassword("secret1", "");
            controller.SetBlowfishContext("secret1");
            string crib = BackupControllerTests.DeviceCrib(controller);
            // Binding port 0 lets the system pick a free port, and the probe is stopped so the
            // form can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            mSettings.Settings.PortNumber = port;
            mSettings.Settings.ShowBonjourWarning = false;

            BackupForm form = new BackupForm();
            ManualResetEvent loaded = new ManualResetEvent(false);
            // The controller is set and the Load handler hooked on the window thread before
            // Application.Run, so loaded is signalled only once the window loads.
            Thread windowThread = new Thread(delegate()
            {
                form.BackupController = controller;
                form.Load += delegate { loaded.Set(); };
                Application.Run(form);
            });
            windowThread.SetApartmentState(ApartmentState.STA);
            windowThread.Start();
            Assert.True(loaded.WaitOne(30000));
            try
            {
                // With a password set, a wrong crib and a "-" for no crib are both denied.
                Assert.Equal("DENIED\r\n", Exchange(port, "BACKUP " + new string('0', 80) + " Wrong crib\r\n" + kPList));
                Assert.Equal("DENIED\r\n", Exchange(port, "BACKUP - No crib\r\n" + kPList));
                Assert.Equal("OK\r\n", Exchange(port, "BACKUP " + crib + " From the device\r\n" + kPList));
                // LIST answers OK, then one tab-separated line of index, date and description per
                // backup, then a lone dot line.
                Assert.Equal("OK\r\n0\t" + controller.GetItem(0).Date + "\tFrom the device\r\n.\r\n", Exchange(port, "LIST " + crib + "\r\n"));
                Assert.Equal("DENIED\r\n", Exchange(port, "LIST -\r\n"));
                Assert.Equal("OK\r\n" + kPList, Exchange(port, "RESTORE " + crib + " 0\r\n"));
                // Index 1 is past the only backup, and an unknown command also gives ERROR.
                Assert.Equal("ERROR\r\n", Exchange(port, "RESTORE " + crib + " 1\r\n"));
                Assert.Equal("ERROR\r\n", Exchange(port, "HELLO\r\n"));
            }
            finally
            {
                // Close has to run on the window thread, so it goes through Invoke; Join then
                // waits for Application.Run to return.
                form.Invoke(new MethodInvoker(form.Close));
                windowThread.Join();
            }
        }
    }
}
