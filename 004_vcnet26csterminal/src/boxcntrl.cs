/*
 * Describes a control block by fixed byte offsets, so its marshalled form is one flat run of bytes
 * from offset 0 to 29, with two-byte fields at odd offsets and no gaps between fields.
 */
using System.Runtime.InteropServices;

namespace vcnet26_cs_terminal
{
    [StructLayout(LayoutKind.Explicit, Pack = 8)]
    class boxcntrl
    {
        [FieldOffset(  0)] public byte    zero1;
        [FieldOffset(  1)] public ushort  com_error;
        [FieldOffset(  3)] public ushort  com_flags;
        [FieldOffset(  5)] public ushort  inque;
        [FieldOffset(  7)] public ushort  outque;
        [FieldOffset(  9)] public byte    baud_fifo;
        [FieldOffset( 10)] public byte    bits;
        [FieldOffset( 11)] public ushort  rls_timeout;
        [FieldOffset( 13)] public ushort  cts_timeout;
        [FieldOffset( 15)] public ushort  dsr_timeout;
        [FieldOffset( 17)] public byte    xon_char;
        [FieldOffset( 18)] public byte    xoff_char;
        [FieldOffset( 19)] public ushort  hs_on_limit;
        [FieldOffset( 21)] public ushort  hs_off_limit;
        [FieldOffset( 23)] public byte    pe_char;
        [FieldOffset( 24)] public byte    commands;
        [FieldOffset( 25)] public ushort  hs_flags;
        [FieldOffset( 27)] public ushort  f_flags;
        [FieldOffset( 29)] public byte    zero2;

        public baudTable getBaud()
        {
            // Keeps only the low five bits, so the result is 0 to 31; for example, a baud_fifo of
            // 69 gives 69 & 31 = 5.
            return (baudTable)(baud_fifo & 31);
        }
    }
}
