/*
 * Checks how pictures become device bytes and how those bytes are cut into flash sectors. Pixels
 * are packed in pages of eight rows, with one byte per column per page and bit n for row n of the
 * page. Parameters pad each picture to a sector or, for a character set, pack pictures together.
 * FlashAccessProvider takes containers through AddDataToFlash, cuts them into 512-byte sectors
 * only on Start, hands the sectors out one by one through GetActualSector until it returns null,
 * and empties on Clear. A picture set and its font settings are also written to a file and read
 * back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RVDL102Configurator.Graphic;
using RVDL102Configurator.Parameters;
using Xunit;

namespace RVDL102Configurator.Tests
{
    public class BitmapTests
    {
        [Fact]
        public void ToByteArraySetsDarkPixelsInPagesOfEightRows()
        {
            // Sixteen rows make two pages of 8 rows each, so the expected array is 2 × 10 columns
            // = 20 bytes.
            Bitmap image = new Bitmap(10, 16);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(Color.White);
            image.SetPixel(0, 0, Color.Black);
            // A dark grey counts as set: column 9, row 7 gives bit 7 of byte 9, which is 0x80.
            image.SetPixel(9, 7, Color.FromArgb(60, 60, 60));
            // Row 8 is row 0 of the second page, so this pixel is bit 0 of byte 10 + 3.
            image.SetPixel(3, 8, Color.Black);
            // Neither the light grey pixel nor the fully transparent one sets a bit.
            image.SetPixel(4, 9, Color.FromArgb(200, 200, 200));
            image.SetPixel(5, 15, Color.FromArgb(0, 0, 0, 0));

            byte[] expected = new byte[20];
            expected[0] = 0x01;
            expected[9] = 0x80;
            expected[10 + 3] = 0x01;
            Assert.Equal(expected, BitmapConverter.ToByteArray(image));

            // Each picture of a slot takes at least a sector; a character set's pictures are packed
            BitmapParameter arrows = new BitmapParameter("S", "D", 2, new Size(38, 64), 385);
            arrows.AddImage(new Bitmap(38, 64));
            arrows.AddImage(new Bitmap(38, 64));
            // A 38x64 picture is 38 × 8 = 304 bytes, so each of the two pictures is padded to a
            // full 512-byte sector.
            Assert.Equal(2 * 512, arrows.ToArray().Length);
            // 128 columns × 16 pages = 2048 bytes, exactly four sectors.
            Assert.Equal(2048, BitmapConverter.ToByteArray(new Bitmap(128, 128)).Length);
            BitmapFontParameter small = new BitmapFontParameter("Z", "D", 40, new Size(32, 64), 489, FontFamily.GenericMonospace, 20, 0, 0);
            small.AddImage(new Bitmap(32, 64));
            small.AddImage(new Bitmap(32, 64));
            // A 32x64 glyph is 32 × 8 = 256 bytes, so two glyphs share one sector.
            Assert.Equal(512, small.ToArray().Length);
        }

        [Fact]
        public void StartCutsContainersIntoNumberedPaddedSectors()
        {
            // 1024 bytes fill exactly two sectors, and the modulo 251 keeps the two halves
            // different.
            byte[] first = Enumerable.Range(0, 1024).Select(i => (byte)(i % 251)).ToArray();
            // 600 bytes make one full sector plus 88 bytes. Every value is nonzero, so the zero
            // padding can be told apart.
            byte[] second = Enumerable.Range(0, 600).Select(i => (byte)(i % 7 + 1)).ToArray();
            FlashAccessProvider flash = new FlashAccessProvider();
            flash.AddDataToFlash(new FlashContainer() { BaseSector = 10, Data = first });
            flash.AddDataToFlash(new FlashContainer() { BaseSector = 100, Data = second });
            // Nothing is counted until Start cuts the containers.
            Assert.Equal(0, flash.TotalSectors);

            flash.Start();
            Assert.Equal(4, flash.TotalSectors);
            Assert.True(flash.HasData);
            Dictionary<int, byte[]> sectors = new Dictionary<int, byte[]>();
            for (int i = 0; i < 4; i++)
            {
                FlashContainer? sector = flash.GetActualSector();
                // After each fetch, ActualSector is the zero-based index of the sector just handed
                // out.
                Assert.Equal(i, flash.ActualSector);
                sectors.Add(sector.Value.BaseSector, sector.Value.Data);
            }
            Assert.Null(flash.GetActualSector());
            // Once the sectors run out, GetActualSector returns null and the index stays on the
            // last sector.
            Assert.Equal(3, flash.ActualSector);

            // Each piece is numbered BaseSector plus its offset. The order of delivery isn't
            // assumed, so the keys are sorted.
            Assert.Equal(new[] { 10, 11, 100, 101 }, sectors.Keys.OrderBy(k => k));
            Assert.All(sectors.Values, data => Assert.Equal(512, data.Length));
            Assert.Equal(first.Skip(512), sectors[11]);
            // The 88 remaining bytes are followed by 512 − 88 = 424 zeros.
            Assert.Equal(second.Skip(512).Concat(new byte[424]), sectors[101]);

            flash.Clear();
            Assert.Equal(0, flash.TotalSectors);
            Assert.False(flash.HasData);
            Assert.Null(flash.GetActualSector());
        }

        [Fact]
        public void AddDataToFlashKeepsEveryContainerAddedInParallel()
        {
            FlashAccessProvider flash = new FlashAccessProvider();
            // 2000 adds run concurrently. Each one-byte container becomes one sector, so 2000
            // distinct numbers show that no add was lost or doubled.
            Parallel.ForEach(Enumerable.Range(0, 2000), n => flash.AddDataToFlash(new FlashContainer() { BaseSector = n, Data = new byte[1] }));
            flash.Start();

            Assert.Equal(2000, flash.TotalSectors);
            HashSet<int> numbers = new HashSet<int>();
            for (FlashContainer? sector = flash.GetActualSector(); sector != null; sector = flash.GetActualSector())
                numbers.Add(sector.Value.BaseSector);
            Assert.Equal(2000, numbers.Count);
        }

        [Fact]
        public void BmplFileBringsBackPicturesAndFontSettings()
        {
            BitmapParameter pictures = new BitmapParameter("S", "D", 40, new Size(64, 64), 1);
            // The files are read into fresh parameters built with the same arguments.
            pictures.AddImage(CharsetBitmapGenerator.GenerateChar(FontFamily.GenericSansSerif, 30, new Size(64, 64), 'P', Point.Empty, false, 1));
            BitmapFontParameter font = new BitmapFontParameter("Z", "D", 40, new Size(32, 64), 489, FontFamily.GenericMonospace, 20, 0, 0);
            font.UserFont = FontFamily.GenericSansSerif;
            font.Height = 24;
            font.HorisontalShift = 3;
            font.VerticalShift = -2;
            font.HorisontalScale = 1.5f;
            font.UserEditEnabled = true;
            foreach (char c in new[] { 'A', '7' })
                font.AddImage(CharsetBitmapGenerator.GenerateChar(font.UserFont, font.Height, font.ImageSize, c, new Point(3, -2), true, 1.5f));
            string file = Path.GetTempFileName();

            BitmapSerializer.Serialize(file, new object[] { pictures, font });
            BitmapParameter loadedPictures = new BitmapParameter("S", "D", 40, new Size(64, 64), 1);
            BitmapFontParameter loadedFont = new BitmapFontParameter("Z", "D", 40, new Size(32, 64), 489, FontFamily.GenericMonospace, 20, 0, 0);
            BitmapSerializer.Deserialize(file, new[] { loadedPictures, loadedFont });
            File.Delete(file);

            Assert.Equal(FontFamily.GenericSansSerif.Name, loadedFont.UserFontName);
            Assert.Equal(FontFamily.GenericSansSerif.Name, loadedFont.UserFont.Name);
            Assert.Equal(24, loadedFont.Height);
            Assert.Equal(3, loadedFont.HorisontalShift);
            Assert.Equal(-2, loadedFont.VerticalShift);
            Assert.Equal(1.5f, loadedFont.HorisontalScale);
            Assert.True(loadedFont.UserEditEnabled);
            Assert.Equal(pictures.ToArray(), loadedPictures.ToArray());
            Assert.Equal(font.ToArray(), loadedFont.ToArray());
            Assert.Equal(2, loadedFont.GetPictureBox().Count);
            // An all-zero array would make the equality above trivial, so this shows the drawn
            // glyphs came back.
            Assert.NotEqual(new byte[512], loadedFont.ToArray());
        }
    }
}
