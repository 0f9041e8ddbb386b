/*
 * Serializes objects to XML files and parses XML text back into objects with XmlSerializer;
 * HttpClientDevice uses Xml_read_text to turn each server answer into a RemoteClient.
 */
using System;
using System.Text;
using System.Timers;
using System.Xml.Serialization;

using System.IO;
using Server;

namespace Server.Communication_Types
{
    public static class XmlControl
    {
        /// <summary>
        /// Returns without writing when overwrite is false and the file exists. Otherwise it
        /// deletes and rewrites the file, retrying up to 100 times and rethrowing the 100th
        /// failure.
        /// </summary>
        public static void Xml_write(object obj, string xml_file_location, bool overwrite = true)
        {
            bool Xml_file_exist = false;
            int attempts = 0;
            if (!overwrite && File.Exists(xml_file_location)) return;
            while (!Xml_file_exist && attempts < 100)
            {
                try
                {
                    if (File.Exists(xml_file_location) & overwrite)
                    {
                        File.Delete(xml_file_location);
                    }
                    using StreamWriter writer = new StreamWriter(xml_file_location);
                    XmlSerializer ser = new XmlSerializer(obj.GetType());
                    ser.Serialize(writer, obj);
                    writer.Close();
                    Xml_file_exist = true;
                }
                catch (Exception) { if (++attempts == 100) throw; }
            }
        }
        /// <summary>
        /// obj only supplies the type to deserialize. Returns null for empty text or text that does
        /// not parse; null text throws from GetBytes before the try.
        /// </summary>
        public static object Xml_read_text(object obj, string text)
        {
            object read_object = null;
            byte[] byteArray = new UTF8Encoding().GetBytes(text);
            MemoryStream stream = new MemoryStream(byteArray);
            StreamReader reader = new StreamReader(stream);
            if (!reader.EndOfStream)
            {
                try
                {
                    XmlSerializer ser = new XmlSerializer(obj.GetType());
                    read_object = ser.Deserialize(reader);
                }
                catch (Exception) { }
            }
            reader.Close();
            return read_object;
        }
    }
}
