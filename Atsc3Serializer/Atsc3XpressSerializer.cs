using System;
using System.IO;
using System.Text;
using Atsc3Config;

namespace Atsc3Serializer
{
    /// <summary>
    /// Reads and writes a settings file through Atsc3Config.Serializer. The text is written as
    /// UTF-16, which is the encoding its XML declaration names.
    /// </summary>
    public class Atsc3XpressSerializer
    {
        public object ReadConfig(string filename, Type serializedType)
        {
            return Serializer.FromXml(File.ReadAllText(filename), serializedType);
        }

        public void WriteConfig(string filename, object data, Type serializedType)
        {
            File.WriteAllText(filename, Serializer.ToXml(data, serializedType), Encoding.Unicode);
        }
    }
}
