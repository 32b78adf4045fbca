using System;
using System.Collections.Generic;

namespace RVDL102Configurator
{
    /// <summary>
    /// Bytes to be written to the flash from the sector BaseSector on
    /// </summary>
    public struct FlashContainer
    {
        public int BaseSector;
        public byte[] Data;
    }

    /// <summary>
    /// Collects the data for the flash and hands it out one sector at a time
    /// </summary>
    public class FlashAccessProvider
    {
        private readonly object sync = new object();
        private List<FlashContainer> containers = new List<FlashContainer>();
        private List<FlashContainer> sectors = new List<FlashContainer>();
        private int nextSector;

        public int TotalSectors
        {
            get
            {
                return sectors.Count;
            }
        }

        /// <summary>
        /// The 0-based index of the sector GetActualSector handed out last
        /// </summary>
        public int ActualSector
        {
            get
            {
                return Math.Max(0, nextSector - 1);
            }
        }

        /// <summary>
        /// True from Start, when it cut any sector, until Clear
        /// </summary>
        public bool HasData
        {
            get
            {
                return sectors.Count > 0;
            }
        }

        /// <summary>
        /// Safe to call from several threads at once
        /// </summary>
        public void AddDataToFlash(FlashContainer container)
        {
            lock (sync)
            {
                containers.Add(container);
            }
        }

        /// <summary>
        /// Cuts the added data into sectors numbered from each container's BaseSector; the last
        /// sector of a container is padded with zeros.
        /// </summary>
        public void Start()
        {
            lock (sync)
            {
                sectors.Clear();
                foreach (FlashContainer container in containers)
                {
                    for (int offset = 0; offset < container.Data.Length; offset += RVDL102ConfigCmd.FLASH_SECTOR_LEN)
                    {
                        byte[] sector = new byte[RVDL102ConfigCmd.FLASH_SECTOR_LEN];
                        Array.Copy(container.Data, offset, sector, 0, Math.Min(RVDL102ConfigCmd.FLASH_SECTOR_LEN, container.Data.Length - offset));
                        sectors.Add(new FlashContainer() { BaseSector = container.BaseSector + offset / RVDL102ConfigCmd.FLASH_SECTOR_LEN, Data = sector });
                    }
                }
                nextSector = 0;
            }
        }

        /// <summary>
        /// The next sector, its number in BaseSector; null after the last one
        /// </summary>
        public FlashContainer? GetActualSector()
        {
            lock (sync)
            {
                if (nextSector >= sectors.Count)
                    return null;
                return sectors[nextSector++];
            }
        }

        public void Clear()
        {
            lock (sync)
            {
                containers.Clear();
                sectors.Clear();
                nextSector = 0;
            }
        }
    }
}
