/*
 * Integration tests for the FTP class against a local server script that each test instance starts
 * in its own temporary folder. xUnit builds a new instance for every test, so no two tests share a
 * server or a folder. The user "milalia" can create folders, upload and delete. "leitor" fails at
 * uploading and at deleting. A failure reaches ErrorRaised instead of ConnFinished.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace MilaLia.Core.Web.Tests
{
    /// <summary>
    /// A real FTP server (Debian's python3-pyftpdlib) on 127.0.0.1, serving a temporary folder.
    /// </summary>
    public class FtpTests : IDisposable
    {
        /// <summary>
        /// A unique folder per instance, which the server serves as its root.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly Process server;
        readonly string address;

        public FtpTests()
        {
            Directory.CreateDirectory(root);
            // The script sits four folders above the test binaries' directory.
            var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "ftp_server.py");
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "\"" + script + "\" \"" + root + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The script prints its port as its first line, and this read waits until it does.
            address = "ftp://127.0.0.1:" + server.StandardOutput.ReadLine().Trim();
        }

        public void Dispose()
        {
            // The server is stopped and waited for before its folder is deleted.
            server.Kill();
            server.WaitForExit();
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Every client shares the password and the "/" base folder. Only the user changes.
        /// </summary>
        FTP Client(string user = "milalia") { return new FTP(address, user, "segredo", "/"); }

        [Fact]
        public void Send_CreatesTheFolder_AndUploadsTheFileWithItsPrefix()
        {
            var file = Path.Combine(root, "pauta.pdf");
            var bytes = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(file, bytes);
            var progress = new List<long>();
            var finished = false;
            Exception error = null;
            var ftp = Client();
            ftp.ConnInicialized += size => progress.Add(size);
            ftp.ConnStatusChanged += sent => progress.Add(sent);
            ftp.ConnFinished += () => finished = true;
            ftp.ErrorRaised += ex => error = ex;

            // The "docs" folder does not exist yet. The file lands there under its name with the
            // prefix in front.
            ftp.Send(file, "docs", "20241214_");

            Assert.Null(error);
            Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(root, "docs", "20241214_pauta.pdf")));
            // The size comes first (5000). Then comes the running total after each 2048-byte
            // chunk: 2048, 4096, and finally 5000.
            Assert.Equal(new long[] { 5000, 2048, 4096, 5000 }, progress);
            Assert.True(finished);
        }

        [Fact]
        public void Send_AFailedUpload_GoesToErrorRaised()
        {
            Directory.CreateDirectory(Path.Combine(root, "docs"));
            var file = Path.Combine(root, "pauta.pdf");
            File.WriteAllText(file, "pauta");
            Exception error = null;
            var finished = false;
            var ftp = Client("leitor");
            ftp.ErrorRaised += ex => error = ex;
            ftp.ConnFinished += () => finished = true;

            // "leitor" cannot upload, so ErrorRaised fires and ConnFinished does not.
            ftp.Send(file, "docs", "x_");

            Assert.NotNull(error);
            Assert.False(finished);
            Assert.False(File.Exists(Path.Combine(root, "docs", "x_pauta.pdf")));
        }

        [Fact]
        public void DeleteFile_IsTrueWhenDeletedOrAbsent_AndFalseWhenTheDeleteFails()
        {
            var file = Path.Combine(root, "velho.txt");
            File.WriteAllText(file, "velho");

            // A refused delete returns false and leaves the file in place.
            Assert.False(Client("leitor").DeleteFile("velho.txt"));
            Assert.True(File.Exists(file));
            Assert.True(Client().DeleteFile("velho.txt"));
            Assert.False(File.Exists(file));
            // Deleting a file that is already gone still returns true.
            Assert.True(Client().DeleteFile("velho.txt"));
        }
    }
}
