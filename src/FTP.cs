/*
 * Uploads local files to an FTP server and deletes files there, building every address by
 * concatenating server, rootFolder and the given path. Send first makes sure the target folder
 * exists through MakeDirectory and FtpDirectoryExists. It then streams the file and reports the
 * size, the running byte count, completion or failure through the four events. DeleteFile probes
 * with FtpFileExists before issuing the delete, and every step puts a fresh request into the
 * shared ftpReq field before using it.
 */
using System;
using System.IO;
using System.Net;

namespace MilaLia.Core.Web
{
    public class FTP
    {
        readonly string server;
        readonly string rootFolder;
        FtpWebRequest ftpReq;
        readonly NetworkCredential creds;

        public delegate void ErrorRaisedHandler(Exception ex);
        /// <summary>
        /// Each event starts with an empty delegate, so raising it with no subscriber does not
        /// throw.
        /// </summary>
        public event ErrorRaisedHandler ErrorRaised = delegate { };

        public delegate void ConnInicializedHandler(long size);
        public event ConnInicializedHandler ConnInicialized = delegate { };

        public delegate void ConnStatusChangedHandler(int progress);
        public event ConnStatusChangedHandler ConnStatusChanged = delegate { };

        public delegate void ConnFinishedHandler();
        public event ConnFinishedHandler ConnFinished = delegate { };

        public FTP(string server, string user, string pass, string rootFolder)
        {
            this.server = server;
            this.rootFolder = rootFolder;
            this.creds = new NetworkCredential(user, pass);
        }

        public void Send(String file, String webFolder, String fileDateName)
        {
            // This call is outside the try block, so a failure while checking or creating the
            // folder reaches the caller instead of ErrorRaised.
            this.MakeDirectory(webFolder);
            try
            {
                FileInfo fileInf = new FileInfo(file);
                String targetUri = this.server + this.rootFolder + webFolder + "/" + fileDateName + fileInf.Name;
                this.ConnInicialized(fileInf.Length);

                this.ftpReq = WebRequest.Create(new Uri(targetUri)) as FtpWebRequest;
                this.ftpReq.UseBinary = true;
                this.ftpReq.Credentials = this.creds;
                this.ftpReq.KeepAlive = true;
                this.ftpReq.ConnectionGroupName = "FtpRequestsMilaLia";
                this.ftpReq.Method = WebRequestMethods.Ftp.UploadFile;
                this.ftpReq.ContentLength = fileInf.Length;

                const int bufferLength = 2048;
                byte[] buffer = new byte[bufferLength];
                using (FileStream fs = fileInf.OpenRead())
                {
                    using (Stream strm = ftpReq.GetRequestStream())
                    {
                        // Reads 2048 bytes at a time, and the progress event carries the
                        // cumulative byte count rather than a percentage, so a 5000-byte file
                        // reports 2048, 4096 and 5000.
                        int contentLen = fs.Read(buffer, 0, bufferLength);
                        int allbytesread = 0;
                        while (contentLen != 0)
                        {
                            strm.Write(buffer, 0, contentLen);
                            allbytesread += contentLen;
                            contentLen = fs.Read(buffer, 0, bufferLength);
                            this.ConnStatusChanged(allbytesread);
                        }
                    }
                }
                // Fetching the response finishes the upload exchange; ConnFinished is raised only
                // after it returns without error.
                using (this.ftpReq.GetResponse()) { }
                this.ConnFinished();
            }
            catch (Exception ex)
            {
                // Upload errors are reported through the event and not rethrown, so Send itself
                // returns normally.
                ErrorRaised(ex);
            }
        }

        void MakeDirectory(string dir)
        {
            // Cria se já não existir e ignora erro caso já exista.
            if (this.FtpDirectoryExists(dir)) return;
            // Reached only when the listing probe failed with a WebException; an error from this
            // request propagates.
            this.ftpReq = CreateDirectoryRequest(dir);
            this.ftpReq.UseBinary = true;
            this.ftpReq.Credentials = this.creds;
            this.ftpReq.Method = WebRequestMethods.Ftp.MakeDirectory;
                    
            using (FtpWebResponse response = (FtpWebResponse)this.ftpReq.GetResponse())
            {
                using (response.GetResponseStream()) {} 
            }
        }

        bool FtpDirectoryExists(string dir)
        {
            try
            {
                this.ftpReq = CreateDirectoryRequest(dir);
                this.ftpReq.UseBinary = true;
                this.ftpReq.Credentials = this.creds;
                // Listing the folder serves as an existence test: any WebException counts as
                // absent, while other exception types propagate.
                this.ftpReq.Method = WebRequestMethods.Ftp.ListDirectory;
                using (this.ftpReq.GetResponse()) { } 
            }
                catch (WebException) { return false; }
                return true;
        }

        FtpWebRequest CreateDirectoryRequest(string dir)
        {
            Uri uri = new Uri(this.server + this.rootFolder + dir + "/");
            return WebRequest.Create(uri) as FtpWebRequest;
        }

        FtpWebRequest GetFileRequest(string file)
        {
            Uri uri = new Uri(this.server + this.rootFolder + file);
            return WebRequest.Create(uri) as FtpWebRequest;
        }

        bool FtpFileExists(string file)
        {
            try
            {
                this.ftpReq = GetFileRequest(file);
                this.ftpReq.UseBinary = true;
                this.ftpReq.Credentials = this.creds;
                // Asking for the file size serves as the existence probe.
                this.ftpReq.Method = WebRequestMethods.Ftp.GetFileSize;
                using (this.ftpReq.GetResponse()) { }
            }
            catch (WebException ex)
            {
                FtpWebResponse response = ex.Response as FtpWebResponse;
                // Only "file unavailable" means absent. Any other FTP status, or no answer at all,
                // counts as present, so the delete is still tried.
                return (response == null || response.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable);
            }
            return true;
        }

        public bool DeleteFile(string file)
        {
            //Entra no if caso já não exista o ficheiro.
            if (!this.FtpFileExists(file))
                return true;

            // Reached whenever the probe did not report the file unavailable, including probes
            // that failed for other reasons.
            try
            {
                this.ftpReq = GetFileRequest(file);
                this.ftpReq.UseBinary = true;
                this.ftpReq.Credentials = this.creds;
                this.ftpReq.Method = WebRequestMethods.Ftp.DeleteFile;
                    
                using (this.ftpReq.GetResponse()) { }
            }
            catch (WebException)
            {
                // A refused delete returns false instead of throwing; a file that was already
                // absent returned true earlier.
                return false;
            }
            return true;
        }

    }
}
