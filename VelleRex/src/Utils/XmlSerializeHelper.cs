/*
 * Writes an object to an XML file and reads one back with XmlSerializer, checking the file against
 * the schema through XmlValidator.Instance. Serialize validates after writing; Deserialize
 * validates before reading, so an invalid file throws before any object is built.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace VelleRex.Utils
{
    public class XmlSerializeHelper
    {
        public static void Serialize<T>(T data, string filePath)
        {
            var xmlSerializer = new XmlSerializer(typeof(T));

            string dirPath = Path.GetDirectoryName(filePath);

            // A bare file name has no directory part, so no directory is created and the file goes
            // to the current directory.
            if (!string.IsNullOrEmpty(dirPath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            }

            // Files are written as UTF-16 and an existing file is overwritten, not appended to.
            Encoding enc = Encoding.GetEncoding("utf-16");
            using (TextWriter tw = new StreamWriter(filePath, false, enc))
            {
                xmlSerializer.Serialize(tw, data);
                tw.Close();
            }

            // Serialize does not seem to throw errors, so we have to manually validate our serialized file.
            XmlValidator.Instance.Validate(filePath);
        }

        public static T Deserialize<T>(string filePath)
        {
            T result;

            XmlValidator.Instance.Validate(filePath);
            var xmlSerializer = new XmlSerializer(typeof (T));
            using (var xtr = new System.Xml.XmlTextReader(filePath))
            {
                // External resources referenced by the document are not resolved while reading.
                xtr.XmlResolver = null;
                result = (T) xmlSerializer.Deserialize(xtr);
                xtr.Close();
            }
            return result;
        }
    }
}
