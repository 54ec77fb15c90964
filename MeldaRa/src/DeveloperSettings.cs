/*
 * Keeps developer-only client options in a protobuf file in the client archive directory. Load
 * returns defaults when the file is absent, Save overwrites it, and Destroy deletes it.
 */
using System;
using System.IO;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class DeveloperSettings
    {
        /// <summary>
        /// Defaults to false when no settings file exists.
        /// </summary>
        [ProtoMember(1)]
        public bool UseLocalAssets;

        public static void Destroy()
        {
            if (File.Exists(DataPath()))
            {
                File.Delete(DataPath());
            }
        }

        public static DeveloperSettings Load()
        {
            if (File.Exists(DataPath()))
            {
                // The whole file is read into memory and deserialized; a corrupt file makes
                // protobuf throw instead of falling back to defaults.
                var data = File.ReadAllBytes(DataPath());
                var buffer = new MemoryStream(data);
                return Serializer.Deserialize<DeveloperSettings>(buffer);
            }

            return new DeveloperSettings();
        }

        public void Save()
        {
            // Replaces any existing file wholesale.
            File.WriteAllBytes(DataPath(), Serialize());
        }


        private static string DataPath()
        {
            return Path.Combine(Defaults.ClientArchiveDirectory(), "developer_settings.bin");
        }

        private byte[] Serialize()
        {
            var stream = new MemoryStream();
            Serializer.Serialize<DeveloperSettings>(stream, this);
            return stream.ToArray();
        }

    }
}
