/*
 * Keeps one shared in-memory map from string keys to received and transmitted byte counts, and
 * persists it to a binary file. Callers get the instance from Instance, change entries with
 * AddObject and RemoveObject, and call Save to write the file; Load on a later run reads it back
 * into the map. Save and Load must agree on the layout: an Int32 count, then for each entry the
 * key and two Int64 counts, received first. Errors are written to the console, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TalnoLin.DB.Storage
{
    public class PersistantManager
    {
        /// <summary>
        /// The name is relative, so the file is read and written in the process's current working
        /// directory.
        /// </summary>
        private const string DATA_FILENAME = "objectinformation.dat";
        static PersistantManager persistantManager;
        private Dictionary<string,PersistantObject> persistantDictionary;

        /// <summary>
        /// Creates the instance on the first call and returns the same object afterwards; the
        /// private constructor makes this the only way to get one.
        /// </summary>
        public static PersistantManager Instance()
        {
            if (persistantManager == null )
            {
                persistantManager = new PersistantManager();
            }
            return persistantManager;
        }

        private PersistantManager()
        {
            persistantDictionary = new Dictionary<string, PersistantObject>();
        }

        /// <summary>
        /// An existing key is not rejected: its entry is replaced by a new object holding the given
        /// counts.
        /// </summary>
        public void AddObject (string key, long ByteReceived, long ByteTransmitted)
        {
            if (persistantDictionary.ContainsKey(key))
            {
                Console.WriteLine("You had already added " + key + " before.");
                persistantDictionary[key] = new PersistantObject(ByteReceived, ByteTransmitted);
            }
            else
            {
                persistantDictionary.Add(key, new PersistantObject(ByteReceived, ByteTransmitted));
                Console.WriteLine("Object added successfully.");
            }
        }

        public void RemoveObject (string key)
        {
            if (!persistantDictionary.ContainsKey(key))
            {
                Console.WriteLine(key + " had not been added before.");
            }
            else
            {
                if (persistantDictionary.Remove(key)){
                    Console.WriteLine(key + " had been removed successfully.");
                }
                else
                {
                    Console.WriteLine("Unable to remove " + key);
                }
            }
        }

        public void Save()
        {
            try
            {
                using FileStream fs = new FileStream(DATA_FILENAME, FileMode.Create, FileAccess.Write);
                // The file was opened with FileMode.Create, so any earlier contents are discarded
                // before the new records are written.
                BinaryWriter writer = new BinaryWriter(fs);
                writer.Write(persistantDictionary.Count);
                foreach (KeyValuePair<string, PersistantObject> entry in persistantDictionary)
                {
                    // BinaryWriter prefixes the string with its length, which lets ReadString in
                    // Load recover it.
                    writer.Write(entry.Key);
                    writer.Write(entry.Value.OldByteReceived);
                    writer.Write(entry.Value.OldByteTransmitted);
                }
                writer.Flush();
                fs.Close();
            }
            catch (Exception)
            {
                Console.WriteLine("Unable to save our Object's information");
            }
        }

        public void Load()
        {
            if (File.Exists(DATA_FILENAME))
            {
                try
                {
                    using FileStream fs = new FileStream(DATA_FILENAME, FileMode.Open, FileAccess.Read);
                    BinaryReader reader = new BinaryReader(fs);
                    Dictionary<string, PersistantObject> loaded = new Dictionary<string, PersistantObject>();
                    // The map is built separately and swapped in only after every record is read,
                    // so a failed read leaves the current entries untouched.
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        string key = reader.ReadString();
                        long byteReceived = reader.ReadInt64();
                        long byteTransmitted = reader.ReadInt64();
                        // Indexer assignment means a key repeated in the file keeps its last
                        // record rather than throwing.
                        loaded[key] = new PersistantObject(byteReceived, byteTransmitted);
                    }
                    persistantDictionary = loaded;
                    fs.Close();
                }
                catch (Exception)
                {
                    Console.WriteLine("There seems to be a file that contains object information but somehow there is a problem with reading it.");
                }
            }
        }

        public void Print ()
        {
            if (persistantDictionary.Count > 0)
            {
                Console.WriteLine("Byte Received, Byte Transmitted");
                // Only each entry's two counts are printed, not its key.
                foreach (PersistantObject item in persistantDictionary.Values)
                {
                    Console.WriteLine(item.OldByteReceived + ", " + item.OldByteTransmitted);
                }
            }
            else
            {
                Console.WriteLine("There are no saved information about your object");
            }
        }      
    }
}
