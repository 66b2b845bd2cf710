/*
 * Loads a 64-colour palette from a file of red, green, blue byte triples and returns colours by
 * index.
 */
using System;
using System.IO;
using System.Drawing;

namespace Rock4SpriteViewer
{
    public class FCPalette
    {
        private byte[] _fcpalRaw;
        private Color[] _fcpal = new Color[64];

        public int length { get { return _fcpal.Length; } }
        public Color[] colorArray { get { return _fcpal; } }

        public FCPalette(String fname)
        {
            _fcpalRaw = File.ReadAllBytes(fname);
            // 64 colours × 3 bytes = 192; shorter files are rejected and bytes past 192 are
            // ignored.
            if (_fcpalRaw.Length < 192)
            {
                throw new Exception("Invalid palette file.");
            }
            for (int i = 0; i < 64; i++)
            {
                _fcpal[i] = Color.FromArgb(_fcpalRaw[i * 3], _fcpalRaw[i * 3 + 1], _fcpalRaw[i * 3 + 2]);
            }
        }

        /// <summary>
        /// i must be 0–63.
        /// </summary>
        public Color getPal(int i)
        {
            return _fcpal[i];
        }

    }
}
