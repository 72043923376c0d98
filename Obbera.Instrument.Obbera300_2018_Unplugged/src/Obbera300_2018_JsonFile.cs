/*
 * Serves instrument data from a JSON file whose path is given at construction, reading and parsing
 * the whole file on every GetOnlineJSON call, while Disconnect does nothing.
 */
using System.IO;
using Newtonsoft.Json;

namespace Obbera.Instrument.Obbera300_2018_Unplugged
{
    public class Obbera300_2018_JsonFile : Obbera300_2018_Unplugged
    {
        private string m_strPath;

        public Obbera300_2018_JsonFile(string path)
        {
            m_strPath = path;
        }

        public override object GetOnlineJSON()
        {
            return JsonConvert.DeserializeObject(File.ReadAllText(m_strPath));
        }

        public override void Disconnect() { }
    }
}
