/*
 * Reads and writes objects of T as XML with XmlSerializer, through files or strings, and uses a
 * new T for a missing file or empty text.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace BriraRa.Common.Serialization
{
    public static class XmlSerializationHelper<T> where T : class, new()
    {
        public static T Load(String fileName, Boolean loadDefaultOnError = true)
        {
            // A missing file is not an error: the caller gets a default-constructed T.
            if (!File.Exists(fileName))
            {
                
                return new T();
            }

            // When loadDefaultOnError is true, any open or parse failure yields a new T; when it
            // is false, the exception propagates.
            try 
            {
                using (FileStream input = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    return (serializer.Deserialize(input)) as T;
                }
            }
            catch when (loadDefaultOnError) {
                return new T();
            }
        }


        public static T LoadFromXmlString(String value)
        {
            // Null or empty text gives a new T, but malformed XML throws because there is no
            // catch.
            if (String.IsNullOrEmpty(value))
            {
                return new T();
            }

            using (StringReader sr = new StringReader(value))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(sr);
            }
        }


        public static void Save(String fileName, T data)
        {
            // Null data is written as a default T, so a later Load returns that default rather
            // than null.
            if (data == null) data = new T();
            String directory = Path.GetDirectoryName(fileName);
            // Missing folders are created; a bare file name has no directory part and skips this
            // step.
            if (!String.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);

            // FileMode.Create overwrites any existing file.
            using (FileStream output = new FileStream(fileName, FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(output, data);
            }
        }

        public static String SaveToXmlString(T value)
        {
            // Unlike Save, a null value gives null rather than default XML.
            if (value == null)
            {
                return null;
            }

            using (StringWriter sw = new StringWriter())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(sw, value);
                return sw.ToString();
            }
        }
    }
}
