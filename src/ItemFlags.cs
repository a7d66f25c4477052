/*
 * Two integer enums: menu-item flag values, whose nonzero members are single bits that combine by
 * OR, and one window message code.
 */
namespace Milavik.Ihmp
{
    //------------------------
    // ItemFlags
    //------------------------
    public enum ItemFlags : int
    {
        /// <summary>
        /// mfUnchecked, mfString and mfByCommand all equal zero, so a combined value cannot show
        /// which of them was meant.
        /// </summary>
        mfUnchecked = 0x0,
        mfString = 0x0,
        mfDisabled = 0x2,
        mfGrayed = 0x1,
        mfChecked = 0x8,
        mfPopup = 0x10,
        mfBarBreak = 0x20,
        mfBreak = 0x40,
        mfByPosition = 0x400,
        mfByCommand = 0x0,
        mfSeparator = 0x800,
    }


    //------------------------
    // WindowMessages
    //------------------------
    public enum WindowMessages : int
    {
        wmSysCommand = 0x0112,
    }
}
