/*
 * Holds a fixed-capacity list of images for one bitmap parameter, each paired with a PictureBox
 * whose context menu item removes it again. Images enter through AddImage and leave through the
 * menu, RemoveImage or Clear, and ToArray packs them into bytes: the base class pads each image to
 * a flash sector, while the font subclass packs them back to back. BitmapSerializer writes
 * BitmapParameter and BitmapFontParameter objects one after another into a file with
 * BinaryFormatter. Reading them back, it copies their images and font settings into already
 * existing parameters by position.
 */
using System.Windows.Forms;
using System.Windows;
using System;
using RVDL102Configurator.Graphic;
using System.Collections.Generic;

using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;

namespace RVDL102Configurator.Parameters
{
    /// <summary>
    /// Called after a picture was removed from a BitmapParameter through its context menu
    /// </summary>
    public delegate void ImageRemovedDelegate();

    [Serializable]
    public class BitmapParameter
    {
        #region Variables

        /// <summary>
        /// Fields marked NonSerialized come back as defaults after BinaryFormatter deserialization,
        /// so a deserialized instance has no name, description, size, offset, picture boxes or
        /// remove callback; only ImageList, ArrayLen and the Id backing field survive.
        /// </summary>
        [NonSerialized]
        System.Drawing.Size imageSize;
        [NonSerialized]
        int FlashOffset_;
        [NonSerialized]
        string Description_;
        [NonSerialized]
        string Name_;
        /// <summary>
        /// Runs parallel to ImageList: entry i of both lists belongs to the same image, so every
        /// add and remove touches both at the same index.
        /// </summary>
        [NonSerialized]
        List<PictureBox> PictureBoxList = new List<PictureBox>();
        /// <summary>
        /// Protected so the subclass's ToArray can read the images; this list is what serialization
        /// carries.
        /// </summary>
        protected List<System.Drawing.Image> ImageList = new List<System.Drawing.Image>();
        [NonSerialized]
        private ImageRemovedDelegate RemoveDelegate_;

        /// <summary>
        /// Capacity checked by AddImage against the number of picture boxes.
        /// </summary>
        int ArrayLen;

        #endregion

        #region Functions

        public BitmapParameter(string name, string description, int arrayLen, System.Drawing.Size imgSize, int flashOffset)
        {
            imageSize = imgSize;
            Description_ = description;
            Name_ = name;
            ArrayLen = arrayLen;
            FlashOffset_ = flashOffset;
        }

        /// <summary>
        /// The clicked item's Tag holds its PictureBox, set in AddImage, and the index is found by
        /// reference; if the box is no longer in the list nothing is removed and the callback is
        /// not invoked.
        /// </summary>
        void Image_MenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem m = sender as ToolStripMenuItem;
            PictureBox box = m.Tag as PictureBox;

            int index = PictureBoxList.IndexOf(box);
            if (index >= 0)
            {
                PictureBoxList.RemoveAt(index);
                ImageList.RemoveAt(index);
                if (RemoveDelegate != null)
                {
                    RemoveDelegate();
                }
            }
        }
        /// <summary>
        /// Subscribed to the delegate which is invoked after removing a character from the character set
        /// </summary>
        public ImageRemovedDelegate RemoveDelegate
        {
            get
            {
                return RemoveDelegate_;
            }
            set
            {
                RemoveDelegate_ = value;
            }
        }

        /// <summary>
        /// Each box is stacked under the previous ones at left 10, with top = count * (height + 5)
        /// + 10; e.g. adding an image 20 pixels high when two exist gives top = 2 * 25 + 10 = 60.
        /// Throws InvalidOperationException once ArrayLen images are held.
        /// </summary>
        public void AddImage(System.Drawing.Image image)
        {
            if (PictureBoxList.Count < ArrayLen)
            {
                ToolStripMenuItem m = new ToolStripMenuItem();
                m.Size = new System.Drawing.Size(152, 22);
                m.Text = "Vymazat";
                m.Click += new EventHandler(Image_MenuClick);
                ContextMenuStrip c = new ContextMenuStrip();
                c.Items.Add(m);
                PictureBox p = new PictureBox();
                p.Height = image.Height;
                p.Width = image.Width;
                p.Top = PictureBoxList.Count * (image.Height + 5) + 10;
                p.Left = 10;
                p.Image = image;
                p.ContextMenuStrip = c;
                // Links the menu item back to its box so Image_MenuClick can find the index to
                // remove.
                m.Tag = p;
                PictureBoxList.Add(p);
                ImageList.Add(image);
            }
            else
                throw new System.InvalidOperationException("Bitmap array is full!");
        }

        /// <summary>
        /// Unlike the menu path, this removal does not invoke RemoveDelegate; an index at or past
        /// the count throws IndexOutOfRangeException.
        /// </summary>
        public void RemoveImage(int index)
        {
            if (index < PictureBoxList.Count)
            {
                PictureBoxList.RemoveAt(index);
                ImageList.RemoveAt(index);
            }
            else
                throw new IndexOutOfRangeException("Unable to remove image from array. Index out of range!");
        }

        /// <summary>
        /// Disposes every picture box before emptying both lists; with no boxes it does nothing.
        /// </summary>
        public void Clear()
        {
            if (PictureBoxList.Count > 0)
            {
                foreach (PictureBox pb in PictureBoxList)
                {
                    pb.Dispose();
                }
                PictureBoxList.Clear();
                ImageList.Clear();
            }
        }

        /// <summary>
        /// Returns the live list itself, so changes made by the caller affect this parameter.
        /// </summary>
        public List<PictureBox> GetPictureBox()
        {
            return PictureBoxList;
        }

        /// <summary>
        /// Replaces only the box list; ImageList is left as is, so the caller must keep both
        /// aligned.
        /// </summary>
        public void SetPictureBoxList(List<PictureBox> boxes)
        {
            PictureBoxList = boxes;
        }

        /// <summary>
        /// Out-of-range indexes yield null instead of an exception.
        /// </summary>
        public System.Drawing.Image GetBitmap(int index)
        {
            if (index < 0 || index >= ImageList.Count)
                return null;
            return ImageList[index];
        }

        public System.Drawing.Image[] GetBitmaps()
        {
            return ImageList.ToArray();
        }

        public System.Drawing.Size ImageSize
        {
            get
            {
                return imageSize;
            }
        }

        public int Id { get; set; }

        public string Description
        {
            get
            {
                return Description_;
            }
        }

        public string Name
        {
            get
            {
                return Name_;
            }
        }

        public int FlashOffset
        {
            get
            {
                return FlashOffset_;
            }
        }

        #endregion

        /// <summary>
        /// Converts each image with BitmapConverter and zero-pads it up to FLASH_SECTOR_LEN, so an
        /// image shorter than a sector still occupies a whole one; e.g. with a 4096-byte sector a
        /// 1000-byte image is followed by 3096 zeros, while an image longer than a sector gets no
        /// padding.
        /// </summary>
        virtual public byte[] ToArray()
        {
            List<byte> array = new List<byte>();

            byte[] barray;
            foreach (System.Drawing.Image image in ImageList)
            {
                barray = BitmapConverter.ToByteArray(image);
                array.AddRange(barray);
                if (barray.Length < RVDL102ConfigCmd.FLASH_SECTOR_LEN)
                {
                    array.AddRange(new byte[(RVDL102ConfigCmd.FLASH_SECTOR_LEN - barray.Length)]);
                }
            }

            return array.ToArray();
        }
    }

    /// <summary>
    /// Adds the font settings used to render a character set; the font itself is kept as a name
    /// string because FontFamily is NonSerialized, so after deserialization UserFont is null.
    /// </summary>
    [Serializable]
    public class BitmapFontParameter : BitmapParameter
    {
        [NonSerialized]
        System.Drawing.FontFamily UserFont_;
        string UserFontName_;
        /// <summary>
        /// fnt must be non-null because its Name is read; HorisontalScale is not set here and
        /// starts at 0.
        /// </summary>
        public BitmapFontParameter(string name, string description, int arrayLen, System.Drawing.Size imgSize, int flashOffset, System.Drawing.FontFamily fnt, int height, int horisontalShift, int verticalShift)
            : base(name, description, arrayLen, imgSize, flashOffset)
        {
            this.HorisontalShift = horisontalShift;
            this.VerticalShift = verticalShift;
            this.UserFont = fnt;
            this.Height = height;
            UserFontName_ = fnt.Name;
            UserEditEnabled = false;
        }

        /// <summary>
        /// Glyph images are concatenated with no sector padding, unlike the base class.
        /// </summary>
        override public byte[] ToArray()
        {
            List<byte> array = new List<byte>();

            byte[] barray;
            foreach (System.Drawing.Image image in ImageList)
            {
                barray = BitmapConverter.ToByteArray(image);
                array.AddRange(barray);
            }

            return array.ToArray();
        }

        public System.Drawing.FontFamily UserFont
        {
            get
            {
                return UserFont_;
            }
            // Keeps UserFontName_ in step with the font; a null value throws when its Name is
            // read.
            set
            {
                UserFont_ = value;
                UserFontName_ = value.Name;
            }
        }

        /// <summary>
        /// Using in serialization cause System.Drawing.FontFamily is not serializable by auto methods
        /// </summary>
        public string UserFontName
        {
            get
            {
                return UserFontName_;
            }
            // When the name differs from the current font, a FontFamily is looked up by that name;
            // if construction fails the generic monospace family is used instead, and since the
            // UserFont setter rewrites UserFontName_, the stored name then becomes the fallback's
            // name rather than the requested one.
            set
            {
                UserFontName_ = value;
                if (UserFontName_ != UserFont.Name)
                {
                    try
                    {
                        UserFont = new System.Drawing.FontFamily(value);
                    }
                    catch
                    {
                        UserFont = new System.Drawing.FontFamily(System.Drawing.Text.GenericFontFamilies.Monospace);
                    }
                }

            }
        }

        public int Height { get; set; }
        public int HorisontalShift { get; set; }
        public int VerticalShift { get; set; }
        public float HorisontalScale { get; set; }
        public bool UserEditEnabled { get; set; }
    }

    public class BitmapParameterControler : ParameterControler<BitmapParameter>
    {
        public BitmapParameterControler()
            : base()
        {
        }
    }

    public static class BitmapSerializer
    {
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Creates or overwrites the file and writes each object whose exact type is
        /// BitmapParameter or BitmapFontParameter; other types, including further subclasses, are
        /// skipped. Errors are logged, not thrown, so a partly written file may remain.
        /// </summary>
        public static void Serialize(string fileName, object[] parameters)
        {
            Stream stream = null;
            try
            {
                IFormatter formatter = new BinaryFormatter();
                stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                foreach (object o in parameters)
                {
                    if (o.GetType() == typeof(BitmapParameter) || o.GetType() == typeof(BitmapFontParameter))
                    {
                        formatter.Serialize(stream, o);
                    }

                }
            }
            catch (Exception ex)
            {
                log.Error("BitmapSerializer - method Serialize", ex);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Reads every object in the file, then copies the j-th stored object into parameters[j],
        /// so the array must be in the same order as when it was saved. Images are appended to what
        /// the target already holds; each failed image or font copy is logged and the rest
        /// continue.
        /// </summary>
        public static void Deserialize(string fileName, BitmapParameter[] parameters)
        {
            Stream stream = null;
            List<BitmapParameter> list = new List<BitmapParameter>();
            try
            {
                IFormatter formatter = new BinaryFormatter();
                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                // Reads objects back to back until the stream position reaches its length,
                // matching how Serialize wrote them.
                while (stream.CanRead && stream.Position < stream.Length)
                {
                    list.Add((BitmapParameter)formatter.Deserialize(stream));
                }				
            }
            catch (Exception ex)
            {
                log.Error("BitmapSerializer - method Deserialize", ex);
            }
            finally
            {
                if (stream != null)
                {
                    // The copy runs in finally whenever the file was opened, so objects read
                    // before a deserialization error are still applied.
                    stream.Close();
                    // copy bitmaps from list into the parameters, which are displayed in UI
                    for (int j = 0; j < list.Count; j++)
                    {
                        for (int k = 0; k < list[j].GetBitmaps().Length; k ++) {
                            try
                            {

                                // AddImage throws once the target is full or when j is past the
                                // end of parameters; both cases are logged for that image only.
                                parameters[j].AddImage(list[j].GetBitmap(k));
                            }
                            catch (Exception ex)
                            {
                                log.Error(string.Format("BitmapSerializer - method Deserialize - Get bitmaps from stream - index {0}, subindex {1}", j, k), ex);
                            }
                        }

                        try
                        {
                            // Font settings are copied only when the stored object is exactly a
                            // BitmapFontParameter; if the matching target is not one, the cast
                            // throws and is logged.
                            if (list[j].GetType() == typeof(BitmapFontParameter))
                            {
                                BitmapFontParameter sourceFontSet = (BitmapFontParameter)list[j];
                                BitmapFontParameter destinationFontSet = (BitmapFontParameter)parameters[j];
                                // Assigning the name goes through the font lookup and monospace
                                // fallback in the UserFontName setter.
                                destinationFontSet.UserFontName = sourceFontSet.UserFontName;
                                destinationFontSet.Height = sourceFontSet.Height;
                                destinationFontSet.UserEditEnabled = sourceFontSet.UserEditEnabled;
                                destinationFontSet.VerticalShift = sourceFontSet.VerticalShift;
                                destinationFontSet.HorisontalShift = sourceFontSet.HorisontalShift;
                                destinationFontSet.HorisontalScale = sourceFontSet.HorisontalScale;
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error(string.Format("BitmapSerializer - method Deserialize - Save font type - index {0}", j), ex);
                        }
                    }
                }
            }
        }
    }
}
