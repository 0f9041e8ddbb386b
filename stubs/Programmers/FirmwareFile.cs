// Stand-in for the programming devices: the shared part of both programmers.
// It "sends" a firmware file page by page (1 KiB pages) without any device: it reads each page,
// counts it and waits a little, so callers see progress and a result.
using System;
using System.IO;
using System.Threading;

namespace Programmers
{
    internal static class FirmwareFile
    {
        internal const int PAGE_SIZE = 1024;
        internal const int PAGE_DELAY_MS = 20;

        /// <summary>Reads the file page by page. Returns null on success, else why it failed.
        /// total(n) is called once the page count is known, page() after each page.</summary>
        internal static string Send(string path, Action<uint> total, Action page)
        {
            if (string.IsNullOrEmpty(path)) return "No software file was given";
            try
            {
                using (FileStream file = File.OpenRead(path))
                {
                    if (file.Length == 0) return "Software file is empty: " + path;
                    total((uint)((file.Length + PAGE_SIZE - 1) / PAGE_SIZE));
                    byte[] buffer = new byte[PAGE_SIZE];
                    while (file.Read(buffer, 0, PAGE_SIZE) > 0)
                    {
                        Thread.Sleep(PAGE_DELAY_MS);
                        page();
                    }
                }
                return null;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                return "Can't read the software file " + path + ": " + e.Message;
            }
        }
    }
}
