using System;
using System.Runtime.InteropServices;

namespace vcnet25_boxcntrl_all
{
    /// <summary>
    /// Helper for turning the boxcntrl record into the raw bytes sent to the device; the array
    /// length always equals the marshalled size of the object passed in.
    /// </summary>
    class ByteConvert
    {
        //Copies an arbitrary managed structure into a byte array.
        public static byte[] ToBytes(object structure, Type structType)
        {
            IntPtr ptr;
            byte[] buffer = null;

            // Marshal structure into byte array
            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
            buffer = new byte[Marshal.SizeOf(structure)];
            Marshal.StructureToPtr(structure, ptr, false);
            Marshal.Copy(ptr, buffer, 0, Marshal.SizeOf(structure));
            // Unmanaged memory is freed only on this path; if StructureToPtr or Copy throws, the
            // block is not released.
            Marshal.FreeHGlobal(ptr);
            return buffer;
        }

        //Copies a byte array into a new instance of the given structure type.
        public static object ToStruct(byte[] buffer, Type structType)
        {
            IntPtr ptr;
            object structure = null;

            // Marshal byte array into structure
            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(structType));
            Marshal.Copy(buffer, 0, ptr, Marshal.SizeOf(structType));
            structure = Marshal.PtrToStructure(ptr, structType);
            Marshal.FreeHGlobal(ptr);
            return structure;
        }
    }
}
