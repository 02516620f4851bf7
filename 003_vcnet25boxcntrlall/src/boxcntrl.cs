/*
 * Lays out the 30-byte settings record that the form reads from and sends to the box, with each
 * field at a fixed byte offset and two-byte fields starting at odd offsets. The last field sits at
 * offset 29, so the size matches the form's 30-byte receive buffer. getBaud reads the baud code,
 * and baudTable names each code.
 */
using System.Runtime.InteropServices;

namespace vcnet25_boxcntrl_all
{                                                                  
    [ StructLayout(LayoutKind.Explicit, Pack = 8) ]
    class boxcntrl
    {
        [FieldOffset(0)]  public byte   zero1;
        [FieldOffset(1)]  public ushort com_error;
        [FieldOffset(3)]  public ushort com_flags;
        [FieldOffset(5)]  public ushort inque;
        [FieldOffset(7)]  public ushort outque;
        [FieldOffset(9)]  public byte   baud_fifo;
        [FieldOffset(10)] public byte   bits;
        [FieldOffset(11)] public ushort   rls_timeout;
        [FieldOffset(13)] public ushort   cts_timeout;
        [FieldOffset(15)] public ushort   dsr_timeout;
        [FieldOffset(17)] public byte   xon_char;
        [FieldOffset(18)] public byte   xoff_char;
        [FieldOffset(19)] public ushort   hs_on_limit;
        [FieldOffset(21)] public ushort   hs_off_limit;
        [FieldOffset(23)] public byte   pe_char;
        [FieldOffset(24)] public byte   commands;
        [FieldOffset(25)] public ushort   hs_flags;
        [FieldOffset(27)] public ushort   f_flags;
        [FieldOffset(29)] public byte   zero2;

        public baudTable getBaud()
        {
            // Only the low five bits hold the code. For example, baud_fifo 0x23 gives 3, which is
            // b9600.
            return (baudTable)(this.baud_fifo & 0x1f);
        }

    }

    //baudrate values
    enum baudTable:byte
    {
        /// <summary>
        /// Each name is "b" plus the rate. The form drops the first character for display and adds
        /// "b" back before Enum.Parse.
        /// </summary>
        b50= 13,
        b75 =12,
        b110 =16,
        b150 =10, 
        b300 =9,
        b600 =8,
        b1200 =7,
        b2400 =6,
        b4800 =5,
        b9600 =3,
        b19200=2,
        b38400 =1,
        b57600=0,
        b115200=15,
        b153600=14,
        b230400=11
    }
}
