/*
 * Declares a managed view of the Windows Script Host shortcut COM object, so code can set a
 * shortcut file's target, arguments, icon, working directory and description and then call Save;
 * the runtime routes every member through COM interop.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// ComImport with this Guid binds the interface to an existing COM interface; DefaultMember
    /// makes FullName the default property.
    /// </summary>
    [DefaultMember("FullName")]
    [ComImport]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    public interface IWshShortcut
    {
        /// <summary>
        /// Each member is reached through its COM dispatch identifier, so changing a DispId breaks
        /// the binding; strings are marshalled as BSTRs.
        /// </summary>
        [DispId(0)]
        string FullName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1000)]
        string Arguments { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1000)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1000)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1001)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1001)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1001)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1003)]
        string IconLocation { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1003)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1003)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1005)]
        string TargetPath { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1005)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1005)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// WindowStyle is an int, so it needs no string marshalling.
        /// </summary>
        [DispId(1006)]
        int WindowStyle { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1006)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1006)][param: In] set; }
        [DispId(1007)]
        string WorkingDirectory { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1007)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1007)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Save writes the properties set above to the shortcut file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2001)]
        void Save();
    }
}
