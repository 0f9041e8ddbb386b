using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Server.Communication_Types
{
    /// <summary>
    /// HTTP GET for the remote-access relay and the file server.
    /// </summary>
    public static class HttpAPI
    {
        private static readonly HttpClient Http_client = new HttpClient() { Timeout = TimeSpan.FromSeconds(10) };

        /// <summary>
        /// Appends "&amp;crc=XXXX": the CRC-16/CCITT of the query text followed by the key, so
        /// the server can check that the query came from a holder of the key.
        /// </summary>
        public static void CRC_calculation(ref string get_parameter, string key)
        {
            ushort crc = 0xFFFF;
            foreach (byte data in Encoding.UTF8.GetBytes(get_parameter + key))
            {
                crc ^= (ushort)(data << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            get_parameter += "&crc=" + crc.ToString("X4");
        }

        /// <summary>
        /// Returns the body of the answer, or an empty text when the request fails.
        /// </summary>
        public static string Get_command(string url)
        {
            try
            {
                return Http_client.GetStringAsync(url).GetAwaiter().GetResult() ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the body of the answer to local_path, creating its folder. Throws on failure.
        /// </summary>
        public static async Task File_download(string url, string local_path)
        {
            byte[] content = await Http_client.GetByteArrayAsync(url);
            string folder = Path.GetDirectoryName(local_path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllBytes(local_path, content);
        }
    }
}
