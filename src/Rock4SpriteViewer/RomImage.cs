/*
 * Loads a whole ROM file into memory. The file is rejected unless it holds at least 0x80000 + 16 =
 * 524,304 bytes and starts with "NES" followed by 0x1A. The loaded bytes are exposed through
 * romImg.
 */
using System;
using System.IO;

namespace Rock4SpriteViewer
{
    public class RomImage
    {
        private byte[] _romImg;
        public byte[] romImg { get { return this._romImg; } }

        public RomImage(string fname)
        {
            _romImg = File.ReadAllBytes(fname);
            // The size check runs first, which guarantees that the four bytes checkNesHeader reads
            // exist.
            if(_romImg.Length < 0x80000 + 16) {
                throw new Exception("Invalid ROM file size.");
            }
            if (!checkNesHeader()) {
                throw new Exception("Invalid ROM header.");
            }
        }

        /// <summary>
        /// NESファイルチェック
        /// </summary>
        public bool checkNesHeader()
        {
            if (_romImg[0] != 'N' ||
                _romImg[1] != 'E' ||
                _romImg[2] != 'S' ||
                _romImg[3] != 0x1a) {
                return false;
            }
            return true;
        }
    }
}
