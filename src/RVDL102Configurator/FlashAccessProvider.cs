namespace RVDL102Configurator
{
    public struct FlashContainer
    {
        public int BaseSector;
        public byte[] Data;
    }

    public class FlashAccessProvider
    {
        public int TotalSectors { get; private set; }

        public int ActualSector { get; private set; }

        public bool HasData { get; private set; }

        public void AddDataToFlash(FlashContainer container)
        {
        }

        public void Start()
        {
        }

        public FlashContainer? GetActualSector()
        {
            return null;
        }

        public void Clear()
        {
        }
    }
}
