/*
 * Cuts one bitmap into equal tiles, scanning each row left to right and rows top to bottom, and
 * exposes them as an indexable collection together with a stored transparency colour that starts
 * as magenta. The constructor does the cutting once through the virtual Split, and Images returns
 * that list.
 */
using System.Collections.Generic;
using System.Drawing;

namespace melravo
{
    public class ImageWall
    {
        private ImageCollection pCollection;
        private Color clTransparency;
        public ImageWall(Bitmap bmpBase, int width, int height)
        {
            // Split is virtual and runs from this constructor, so an override executes before any
            // derived constructor body.
            pCollection = Split(bmpBase, width, height);
            clTransparency = Color.Magenta;
        }
        protected virtual ImageCollection Split(Bitmap bmpBase, int width, int height)
        {
            ImageCollection coll = new ImageCollection();
            int baseWidth = 0;
            int baseHeight = 0;
            
            // Example: a 64x32 bitmap with 16x16 tiles gives four tiles per row and two rows,
            // eight in all, indices 0 to 3 being the top row; a width not divisible by 16 leaves
            // the last tile of each row only partly covered.
            while (true)
            {
                if (baseWidth < bmpBase.Width)
                {
                    Bitmap temp = new Bitmap(width, height);
                    Graphics g = Graphics.FromImage(temp);
                    g.DrawImage(bmpBase, 0, 0, new Rectangle(baseWidth, baseHeight, width, height), GraphicsUnit.Pixel);
                    baseWidth += width;
                    coll.Add(temp);
                    g.Dispose();
                }
                else
                {
                    baseWidth = 0;
                    baseHeight += height;
                    if (baseHeight >= bmpBase.Height)
                    {
                        break;
                    }
                }
            }
            return coll;
        }
        public virtual ImageCollection Images
        {
            get
            {
                return pCollection;
            }
        }
        public Color TransparencyKey
        {
            get
            {
                return clTransparency;
            }
            set
            {
                clTransparency = value;
            }
        }
    }

    public class ImageCollection : System.Collections.CollectionBase
    {
        public void Add(Image img)
        {
            List.Add(img);
        }
        /// <summary>
        /// The unsigned index is cast to int for the underlying list.
        /// </summary>
        public Image this[uint index]
        {
            get
            {
                return (Image)List[(int)index];
            }
            set
            {
                List[(int)index] = value;
            }
        }
    }
}
