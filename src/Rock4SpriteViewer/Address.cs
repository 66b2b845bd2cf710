/*
 * Fixed offsets into the ROM image, read by Rock4Graphic; every per-bank array holds four entries
 * in the same order, so one bank index picks matching tables.
 */
namespace Rock4SpriteViewer
{
    public static class Address {
        public static int patternTableStageLow = 0x051810;
        public static int patternTableStageHigh = 0x051880;
        public static int patternTableScrollLow = 0x053810;
        public static int patternTableScrollHigh = 0x053870;
        public static int[] spriteDataBankRomAddr = { 0x14010, 0x18010, 0x1C010, 0x6C010 };
        /// <summary>
        /// Low and high tables lie 0x200 apart, room for frame indices 0–0x1FF; location and
        /// animation tables lie 0x100 apart.
        /// </summary>
        public static int[] spritePatternAddrLow = { 0x17810, 0x1B810, 0x1F810, 0x6F810 };
        public static int[] spritePatternAddrHigh = { 0x17A10, 0x1BA10, 0x1FA10, 0x6FA10 };
        public static int[] spriteLocationAddrLow = { 0x17C10, 0x1BC10, 0x1FC10, 0x6FC10 };
        public static int[] spriteLocationAddrHigh = { 0x17D10, 0x1BD10, 0x1FD10, 0x6FD10 };
        public static int[] spriteAnimationAddrLow = { 0x17E10, 0x1BE10, 0x1FE10, 0x6FE10 };
        public static int[] spriteAnimationAddrHigh = { 0x17F10, 0x1BF10, 0x1FF10, 0x6FF10 };
    }
}
