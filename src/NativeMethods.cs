/*
 * Splits a command-line string into separate arguments through the shell32 CommandLineToArgvW
 * function, copies each one into a managed string, and frees the native block with kernel32
 * LocalFree. It also declares a delegate shape for window-message handlers, which report through
 * an out flag whether they handled the message.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Windows;

namespace OBROVIA
{
    /// <summary>
    /// 本机和互操作方法无法压缩，因为它可以
    /// 当堆栈遍历到本机方法时可导致性能问题；本机和互操作方法也可以受
    /// 特殊的遍历规则和权限要求。
    /// 
    /// 对于由 CLR 信任的本机调用，所有互操作和非托管代码访问都必须
    /// 在单独的静态类中进行封装。
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class NativeMethods
    {
        /// <summary>获取应用程序的命令行参数。</summary>
        /// <param name="cmdLine">命令行字符串。</param>
        /// <param name="numArgs">要检索的参数的数量。</param>
        /// <returns>一个表示命令行参数的字符串数组。</returns>
        /// <remarks>此方法将一个命令行字符串解析为单个参数字符串（采用 C/C++ 语言运行时启动代码中定义的方式）。</remarks>
        [DllImport("shell32.dll", EntryPoint = "CommandLineToArgvW", CharSet = CharSet.Unicode)]
        private static extern IntPtr _CommandLineToArgvW(
            [MarshalAs(UnmanagedType.LPWStr)]
            string cmdLine,
            out int numArgs
        );

        /// <summary>释放指定的本地内存对象并使该句柄无效。</summary>
        /// <param name="hMem">要释放的本机内存句柄。</param>
        /// <returns>如果函数成功，则返回值为零。如果函数失败，则返回值等于 <b>NULL</b>。</returns>
        /// <remarks>若要获取更多的错误信息，请调用 <see cref="M:GetLastError"/>。</remarks>
        [DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true)]
        private static extern IntPtr _LocalFree(
            IntPtr hMem
        );

        /// <summary>获取应用程序的命令行参数。</summary>
        /// <param name="cmdLine">命令行字符串。</param>
        /// <returns>一个表示命令行参数的字符串数组。</returns>
        /// <remarks>此方法将一个命令行字符串解析为单个参数字符串（采用 C/C++ 语言运行时启动代码中定义的方式）。</remarks>
        public static string[] CommandLineToArgvW(string cmdLine) 
        {
            // Starts at zero so the finally block has a defined value to pass to LocalFree even if
            // the native call throws.
            IntPtr ptr = IntPtr.Zero;
            try 
            {
                int numArgs = 0;
                ptr = _CommandLineToArgvW(cmdLine, out numArgs);
                // A zero pointer means parsing failed, so Win32Exception is thrown; the finally
                // block still runs.
                if (ptr == IntPtr.Zero) {
                    throw new Win32Exception();
                }

                string[] args = new string[numArgs];
                for (int i = 0; i < numArgs; i++) {
                    // The native result is an array of numArgs string pointers, and entry i sits
                    // at offset i times the pointer size, e.g. byte 16 for i = 2 in a 64-bit
                    // process.
                    IntPtr strPtr = Marshal.ReadIntPtr(ptr, i * Marshal.SizeOf(typeof(IntPtr)));
                    args[i] = Marshal.PtrToStringUni(strPtr);
                }

                // Every string is already copied into managed memory, so the returned array stays
                // valid after the native block is freed below.
                return args;
            }
            finally 
            {
                // Runs on both the success path and the exception path, releasing the block
                // returned by CommandLineToArgvW.
                _LocalFree(ptr);
            }
        }
        
        /// <summary>表示在互操作调用中用于将消息发送到目标窗口过程的回调方法。</summary>
        /// <param name="uMsg">消息。</param>
        /// <param name="wParam">消息的附加信息。消息的确切含义取决于 <paramref name="uMsg"/> 参数的值 。</param>
        /// <param name="lParam">消息的附加信息。消息的确切含义取决于 <paramref name="uMsg"/> 参数的值。</param>
        /// <param name="handled">指示是否已经处理消息。</param>
        /// <returns>消息结果。</returns>
        public delegate IntPtr MessageHandler(WM uMsg, IntPtr wParam, IntPtr lParam, out bool handled);





    }
}
