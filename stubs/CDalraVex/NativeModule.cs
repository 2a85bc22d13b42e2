// Stand-in for the camera's native driver: the allocator, the delete that frees what it made, and
// the status codes that its methods return. It does not reference DalraVex.dll.
using System;
using System.Runtime.InteropServices;

public static class NativeModule
{
    /// <summary>Frees a stand-in object; a camera is first taken off the bus's list.</summary>
    public static unsafe void delete(void* p)
    {
        if (p == null) return;
        CDalraVex.Bus.Forget((IntPtr)p);
        Marshal.FreeHGlobal((IntPtr)p);
    }
}

namespace CDalraVex
{
    /// <summary>What a stand-in method returns; Message tells why the last call on this thread failed.</summary>
    public static class Status
    {
        public const int Ok = 0, Error = 1, VideoMode = 2, LowSpeed = 3, AcqThread = 4;

        [ThreadStatic] private static string s_message;

        public static string Message { get { return s_message; } }

        internal static int Fail(int status, string message)
        {
            s_message = message;
            return status;
        }
    }

    internal static unsafe class Native
    {
        /// <summary>Allocates a zeroed T in unmanaged memory; NativeModule.delete frees it.</summary>
        internal static T* New<T>() where T : unmanaged
        {
            T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
            *p = default(T);
            return p;
        }

        /// <summary>Copies bytes into new unmanaged memory, freed by NativeModule.delete.</summary>
        internal static byte* Copy(byte[] data)
        {
            byte* p = (byte*)Marshal.AllocHGlobal(Math.Max(1, data.Length));
            Marshal.Copy(data, 0, (IntPtr)p, data.Length);
            return p;
        }

        /// <summary>Calls a wrapper callback handed over as a function pointer.</summary>
        internal static void Raise(void* callback)
        {
            if (callback != null) ((delegate* unmanaged[Cdecl]<void>)callback)();
        }
    }
}
