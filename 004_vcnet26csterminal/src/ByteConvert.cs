/*
 * Converts between an object's marshalled layout and a raw byte array by staging it in a temporary
 * unmanaged buffer that is allocated and freed within the same call.
 */
using System;
using System.Runtime.InteropServices;

namespace vcnet26_cs_terminal
{
    class ByteConvert
    {
        public static byte[] ToBytes(Object structure, Type structType)
        {
            IntPtr ptr;
            Byte[] data = null;

            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
            data = new Byte[Marshal.SizeOf(structure)];
            Marshal.StructureToPtr(structure, ptr, false);
            Marshal.Copy(ptr, data, 0, Marshal.SizeOf(structure));
            Marshal.FreeHGlobal(ptr);

            return data;
        }

        public static Object ToStruct(byte[] buffer, Type structType)
        {
            IntPtr ptr;
            Object structure = null;

            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(structType));
            // The buffer must hold at least the structure's marshalled size; only that many
            // leading bytes are read.
            Marshal.Copy(buffer, 0, ptr, Marshal.SizeOf(structType));
            structure = Marshal.PtrToStructure(ptr, structType);
            Marshal.FreeHGlobal(ptr);

            return structure;
        }
    }
}
