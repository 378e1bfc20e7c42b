/*
 * Turns any object into indented XML text and back with XmlSerializer; the Xml property and
 * FromXml method of each config class call it with their own type and cast the result.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Atsc3Config
    {
    public static class Serializer
        {
        public static string ToXml(object Data, Type SerializedType)
            {
            var Builder = new StringBuilder();
            var Serializer = new XmlSerializer(SerializedType);

            var Settings = new XmlWriterSettings();
            Settings.Encoding = Encoding.UTF8;
            Settings.Indent = true;

            var Writer = XmlWriter.Create(Builder, Settings);
            Serializer.Serialize(Writer, Data);
            // Flush pushes buffered output into Builder; without it ToString could return
            // truncated XML.
            Writer.Flush();

            return Builder.ToString();
            }

        public static object FromXml(string Xml, Type SerializedType)
            {
            var Reader = new StringReader(Xml);
            var ReaderSettings = new XmlReaderSettings();
            // A document containing a DTD fails with an exception, and the null resolver stops
            // external resources from being fetched.
            ReaderSettings.DtdProcessing = DtdProcessing.Prohibit;
            ReaderSettings.XmlResolver = null;
            var Serializer = new XmlSerializer(SerializedType);
            // Malformed XML or a mismatched root element throws here.
            var Deserialized = Serializer.Deserialize(XmlReader.Create(Reader, ReaderSettings));

            return Deserialized;
            }
        }
    }
