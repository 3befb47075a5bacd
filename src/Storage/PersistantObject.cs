/*
 * Holds one entry's received and transmitted byte counts; PersistantManager keeps these in its map
 * and writes them to its file as two Int64 values, received first.
 */
namespace TalnoLin.DB.Storage
{
    [System.Serializable]
    public class PersistantObject
    {
        private long oldByteReceived;
        private long oldByteTransmitted;

        public PersistantObject(long oldByteReceived, long oldByteTransmitted)
        {
            this.oldByteReceived = oldByteReceived;
            this.oldByteTransmitted = oldByteTransmitted; 
        }

        public long OldByteReceived {
            get => oldByteReceived;
            set => oldByteReceived = value;
        }

        public long OldByteTransmitted {
            get => oldByteTransmitted;
            set => oldByteTransmitted = value;
        }
    }
}
