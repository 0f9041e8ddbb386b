/*
 * Wraps FtpWebRequest calls that carry the stored credentials, for four jobs: list remote files
 * with their last-modified times, read a file's size, and download a file while publishing
 * progress events. Get_all_files walks a directory tree. It resets the shared all_files list, lets
 * the recursive Collect_all_files_from_folder fill it with full file URIs, and then sends one
 * timestamp request per collected URI. Get_files does the same for a single directory without
 * recursion. In every listing, an entry with no file extension is treated as a folder.
 */
using Server.Global_Variables;
using System;
using System.IO;
using Server;
using System.Net;
using Server.Events;
using System.Collections.Generic;
using System.Linq;

namespace Server.API
{
    public class FtpAPI
    {
        string ftp_password;
        string ftp_username;
        /// <summary>
        /// Shared between Get_all_files and the recursive Collect_all_files_from_folder. Two walks
        /// running at once on one instance would mix their results here.
        /// </summary>
        List<string> all_files;
        /// <summary>
        /// The credentials are kept in plain fields and attached as a fresh NetworkCredential to
        /// every request this class builds.
        /// </summary>
        public FtpAPI(string username, string password)
        {
            ftp_username = username;
            ftp_password = password;
        }
        /// <summary>
        /// Returns every file under path at any depth, keyed by its URI relative to path, with the
        /// server's last-modified time. Any FTP failure propagates to the caller, since this method
        /// has no catch.
        /// </summary>
        public Dictionary<string,DateTime> Get_all_files(string path)
        {
            Dictionary<string, DateTime> last_modification_dictionary = new Dictionary<string, DateTime>();
            FtpWebRequest ftp_request;
            Stream ftp_stream = null;
            FtpWebResponse response = null;
            StreamReader reader = null;


            ftp_request = WebRequest.Create(new Uri(path)) as FtpWebRequest;
            ftp_request.Method = WebRequestMethods.Ftp.ListDirectory;
            ftp_request.UseBinary = true;
            ftp_request.Credentials = new NetworkCredential(ftp_username, ftp_password);
            response = (FtpWebResponse)ftp_request.GetResponse();
            ftp_stream = response.GetResponseStream();
            reader = new StreamReader(ftp_stream);

            // Reset before each walk because the recursive collector only appends, so results from
            // an earlier call would otherwise stay in the list.
            all_files = new List<string>();
            Collect_all_files_from_folder(ftp_request,response,ftp_stream, reader, path);

            //fill the dictionary;
            foreach (String file in all_files)
            {
                // One GetDateTimestamp round trip per file, so a tree of N files costs N extra
                // requests after the listing requests.
                ftp_request = WebRequest.Create(new Uri(file)) as FtpWebRequest;
                ftp_request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                ftp_request.UseBinary = true;
                ftp_request.Credentials = new NetworkCredential(ftp_username, ftp_password);
                response = (FtpWebResponse)ftp_request.GetResponse();
                last_modification_dictionary.Add(file.Remove(0, path.Length), response.LastModified);
                response.Close();
            }
            if (ftp_stream != null) ftp_stream.Close();
            if (response != null) response.Close();
            if (reader != null) reader.Close();

            if (response != null) response.Close();
            return last_modification_dictionary;
        }
        /// <summary>
        /// Lists a single directory and times each entry that has an extension, keyed by the bare
        /// name the server returned. Errors are rethrown after the finally block closes the stream,
        /// reader and response.
        /// </summary>
        public Dictionary<string,DateTime> Get_files(string path)
        {
            Dictionary<string, DateTime> files_list = new Dictionary<string, DateTime>();
            FtpWebRequest ftp_request;
            Stream ftp_stream       = null;
            FtpWebResponse response = null;
            StreamReader reader     = null;

            try
            {

                ftp_request = WebRequest.Create(new Uri(path)) as FtpWebRequest;
                ftp_request.Method = WebRequestMethods.Ftp.ListDirectory;
                ftp_request.UseBinary = true;
                ftp_request.Credentials = new NetworkCredential(ftp_username, ftp_password);
                response = (FtpWebResponse)ftp_request.GetResponse();
                ftp_stream = response.GetResponseStream();
                reader = new StreamReader(ftp_stream);

                // The NLST listing arrives as one name per CRLF-terminated line, and
                // RemoveEmptyEntries drops the blank entry left after the last line break.
                List<string> file_names = reader.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();

                //fill the dictionary;
                foreach(string file_name in file_names)
                {
                    // An entry without an extension is taken to be a folder and skipped. A real
                    // file with no extension is left out as well.
                    if (Path.GetExtension(file_name) != string.Empty)
                    {
                        ftp_request = WebRequest.Create(new Uri(path + file_name)) as FtpWebRequest;
                        ftp_request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                        ftp_request.UseBinary = true;
                        ftp_request.Credentials = new NetworkCredential(ftp_username, ftp_password);
                        response = (FtpWebResponse)ftp_request.GetResponse();

                        files_list.Add(file_name, response.LastModified);
                        response.Close();
                    }
                    
                }
            }
            catch (Exception)
            {
                // The caller reports a failed listing; an empty one would read as nothing to sync.
                throw;
            }
            finally
            {
                if (ftp_stream != null) ftp_stream.Close();
                if (response != null) response.Close();
                if (reader != null) reader.Close();
                if (response != null) response.Close();
            }

            return files_list;
        }
        /// <summary>
        /// Recursively lists path and appends the full URI of every file it finds to all_files. The
        /// request, response and stream arguments are only reused as locals and overwritten at
        /// once.
        /// </summary>
        private void Collect_all_files_from_folder(FtpWebRequest ftp_request, FtpWebResponse response, Stream ftp_stream, StreamReader reader, string path)
        {
            if (!path.EndsWith("/")) path += "/";
            ftp_request = WebRequest.Create(new Uri(path)) as FtpWebRequest;
            ftp_request.Method = WebRequestMethods.Ftp.ListDirectory;
            ftp_request.UseBinary = true;
            ftp_request.Credentials = new NetworkCredential(ftp_username, ftp_password);
            response = (FtpWebResponse)ftp_request.GetResponse();
            ftp_stream = response.GetResponseStream();
            reader = new StreamReader(ftp_stream);

            List<string> entry_names = reader.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Opened here, so closed here: the caller's cleanup sees only its own.
            reader.Close();
            response.Close();
            foreach(string file in entry_names)
            {
                // A name without an extension triggers a recursive listing of path + name. The
                // recursive call adds its own trailing slash.
                if (Path.GetExtension(file) == string.Empty)
                {
                    Collect_all_files_from_folder(ftp_request, response,ftp_stream, reader, path + file);
                }
                else
                {
                    // Only the text after the last "/" is kept, so a server that returns names
                    // with a folder prefix still yields "path/name" rather than a doubled folder.
                    all_files.Add(path + file.Split('/').Last());
                }
            }
        }
        /// <summary>
        /// Returns the server-reported size in bytes, or 0 on any failure. A 0 result cannot tell
        /// an empty file apart from an error.
        /// </summary>
        public int File_size(string uri)
        {
            FtpWebRequest ftp_request;
            Stream ftp_stream = null;
            FtpWebResponse response = null;
            

            try
            {
                ftp_request = WebRequest.Create(new Uri(uri)) as FtpWebRequest;
                ftp_request.Method = WebRequestMethods.Ftp.GetFileSize;
                ftp_request.UseBinary = true;
                ftp_request.Credentials = new NetworkCredential(ftp_username, ftp_password);

                response = ftp_request.GetResponse() as FtpWebResponse;
                ftp_stream = response.GetResponseStream();

                long file_size = response.ContentLength;
                // Going through a string into int.Parse means a size above int.MaxValue (about 2
                // GB) throws here and ends in the catch, returning 0.
                return int.Parse(file_size.ToString());
            }
            catch (Exception e)
            {
                Manager.Catch_exception(e, "File_size");
                return 0;
            }
            finally
            {
                if (ftp_stream != null) ftp_stream.Close();
                if (response != null) response.Close();
            }
        }
        /// <summary>
        /// Streams the remote file to file_path in 2048-byte chunks and publishes a progress event
        /// before each chunk is written. server_software_version_size is the expected total used
        /// for the percentage.
        /// </summary>
        public void File_download(string uri, string file_path, bool overwrite, int server_software_version_size)
        {
            FtpWebRequest ftp_request;
            Stream ftp_stream = null;
            FileStream target_file = null;
            FtpWebResponse response = null;

            // Without overwrite, an existing local file is kept as it is and no request is sent.
            if (overwrite == false && File.Exists(file_path)) return;

            try
            {
                ftp_request = WebRequest.Create(new Uri(uri)) as FtpWebRequest;
                ftp_request.Method = WebRequestMethods.Ftp.DownloadFile;
                ftp_request.UseBinary = true;
                ftp_request.Credentials = new NetworkCredential(ftp_username, ftp_password);
                response = ftp_request.GetResponse() as FtpWebResponse;
                ftp_stream = response.GetResponseStream();
                int buffer_size = 2048;
                byte[] buffer = new byte[buffer_size];
                // FileMode.Create truncates any existing file, so an overwrite starts from an
                // empty file.
                target_file = new FileStream(file_path, FileMode.Create);
                int read_count = ftp_stream.Read(buffer, 0, buffer_size);
                while (read_count > 0)
                {
                    // The percentage uses the bytes written before this chunk. With 4096 of 8192
                    // bytes already on disk it reports 50, and the final chunk is never reported
                    // as 100.
                    Manager.Publish(new UpdateProgressBarEvent(GlobalVariables.ProccesState.file_download, ((double)target_file.Length/ (double)server_software_version_size)*100, "Download Burning File"));
                    target_file.Write(buffer, 0, read_count);
                    read_count = ftp_stream.Read(buffer, 0, buffer_size);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged through Manager.Catch_exception and not rethrown, so the
                // caller gets no signal and may be left with a partly written file.
                Manager.Catch_exception(ex, "File_download");
            }
            finally
            {
                if (ftp_stream != null) ftp_stream.Close();
                if (target_file != null) target_file.Close();
                if (response != null) response.Close();
            }
        }
    }
}
