/*
 * Wraps the native Xceed zip and compression functions through P/Invoke around one zip handle,
 * which the constructor creates and ReleaseZip destroys. Each operation sets options on that
 * handle and then runs a native call that reports progress through XceedZipCallbackProc. The
 * comment message fills strComment for GetComment. When bolUnZipMemo is set, the preprocessing
 * message rewrites each entry's xDestination, and memory messages append entry bytes to
 * DicbufMemo, which UnZipToMemo returns. MemoryUnZip separately uses a compression handle to
 * expand dictionary buffers into files under a folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// XceedZip压缩组件的C#调用类
    ///  1.XceedZip.dll
    ///  2.Interop.XceedZipLib.dll
    /// </summary>
    public class xZip
    {
        #region 相关常量
        /// <summary>
        /// 消息类型：
        /// Listing 表明正在查看压缩包内的文件
        /// Previewing 表明正在预览压缩包内的文件
        /// Inserting 表明正在从备份媒介恢复(如磁带)
        /// ZipPreprocessingFile 表明正在对文件进行压缩
        /// UnzipPreprocessingFile 表明正在解压文件
        /// SkippingFile 表明一个文件被跳过。当你设置PassiveMode属性为true并且检测到一个解压目录中有一个正在使用的文件
        /// RemovingFile 表明文件从压缩包中被移除
        /// TestingFile 表明正在测试被压缩文件是否损坏
        /// FileStatus 表明文件压缩或解压状态
        /// GlobalStatus 表明压缩或解压文件正常进行
        /// DiskNotEmpty 表明选中的磁盘不为空
        /// ProcessCompleted 表明一次压缩或解压文件的操作完成
        /// ZipComment 表明文件的注释
        /// QueryMemoryFile 表明内存中压缩一个文件持续进行
        /// ZippingMemoryFile 表明内存中正在压缩一个文件正在被添加
        /// UnzippingMemoryFile 表明一个文件从内存中被解压
        /// Warning 表明文件改名的时候出现警告
        /// </summary>
        public const int XM_LISTINGFILE = 0x0001;
        /// <summary>
        /// The values 0x0012 to 0x0019 have no description above. The callback reacts only to
        /// XM_ZIPCOMMENT, XM_UNZIPPREPROCESSINGFILE and XM_UNZIPPINGMEMORYFILE and ignores every
        /// other message.
        /// </summary>
        public const int XM_PREVIEWINGFILE = 0x0002;
        public const int XM_INSERTDISK = 0x0003;
        public const int XM_ZIPPREPROCESSINGFILE = 0x0004;
        public const int XM_UNZIPPREPROCESSINGFILE = 0x0005;
        public const int XM_SKIPPINGFILE = 0x0006;
        public const int XM_REMOVINGFILE = 0x0007;
        public const int XM_TESTINGFILE = 0x0008;
        public const int XM_FILESTATUS = 0x0009;
        public const int XM_GLOBALSTATUS = 0x000a;
        public const int XM_DISKNOTEMPTY = 0x000b;
        public const int XM_PROCESSCOMPLETED = 0x000c;
        public const int XM_ZIPCOMMENT = 0x000d;
        public const int XM_QUERYMEMORYFILE = 0x000e;
        public const int XM_ZIPPINGMEMORYFILE = 0x000f;
        public const int XM_UNZIPPINGMEMORYFILE = 0x0010;
        public const int XM_WARNING = 0x0011;
        public const int XM_INVALIDPASSWORD = 0x0012;
        public const int XM_REPLACINGFILE = 0x0013;
        public const int XM_ZIPCONTENTSSTATUS = 0x0014;
        public const int XM_DELETINGFILE = 0x0015;
        public const int XM_CONVERTPREPROCESSINGFILE = 0x0016;
        public const int XM_WRITINGZIPCONTENTSSTATUS = 0x0017;
        public const int XM_MOVINGTEMPFILESTATUS = 0x0018;
        public const int XM_MOVINGTEMPFILE = 0x0019;

        public const int XCD_LASTDISK = 0;
        #endregion

        #region 属性定义
        /// <summary>
        /// 系统时间结构
        /// </summary>
        public struct SystemTime
        {
            /// <summary>
            /// Eight 16-bit fields in this order give the struct a fixed size, and the parameter
            /// struct below embeds three of them, so its later offsets depend on this layout.
            /// </summary>
            internal short wYear;
            internal short wMonth;
            internal short wDayOfWeek;
            internal short wDay;
            internal short wHour;
            internal short wMinute;
            internal short wSecond;
            internal short wMilliseconds;
        }
        /// <summary>
        /// 解压时回调事件
        /// </summary>
        public struct xcdUnzipPreprocessingFileParamsA
        {
            /// <summary>
            /// The field order, types and ByValTStr sizes fix the byte layout that the callback
            /// reads with PtrToStructure and writes back with StructureToPtr. The private fields
            /// must stay even though they are never read: removing or reordering one shifts
            /// xDestination, and the write-back then lands at the wrong offset.
            /// </summary>
            private int wStructSize;
            private IntPtr hZip;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            private string szFilename;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            private string szComment;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDestFilename;
            private int lSize;
            private int lCompressedSize;
            private int xAttributes;
            private int lCRC;
            public SystemTime stModified;
            public SystemTime stAccessed;
            public SystemTime stCreated;
            private int xMethod;
            private bool bEncrypted;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szPassword;
            private int lDiskNumber;
            public bool bExcluded;
            private int xReason;
            private bool bExisting;
            public int xDestination;
            private int lSizeHigh;
            private int lCompressedSizeHigh;
        }

        /// <summary>
        /// 内存解压的参数结构
        /// </summary>
        public struct xcdUnzippingMemoryFileParamsA
        {
            /// <summary>
            /// Read in the callback, where szFilename becomes the dictionary key and
            /// pbUncompressedData with dwDataSize give the bytes copied. These fields must keep
            /// their offsets behind the two leading fields.
            /// </summary>
            private int wStructSize;
            private IntPtr hZip;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal string szFilename;
            public IntPtr pbUncompressedData;
            public int dwDataSize;
            private bool bEndOfData;
        }
        /// <summary>
        /// 压缩包内的注释参数
        /// </summary>
        public struct xcdZipCommentParamsA
        {
            /// <summary>
            /// Only szCommit is read, as the text GetComment returns; the two leading fields place
            /// it at its offset.
            /// </summary>
            private int wStructSize;
            private IntPtr hZip;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            internal string szCommit;
        }
        #endregion

        #region 方法定义

        #region 建立compress类

        /// <summary>
        /// No CharSet is given, so strings marshal as ANSI, which matches the A-suffixed entry
        /// points used here.
        /// </summary>
        [DllImport("XceedZip.dll")]
        static extern IntPtr XzCreateXceedZipA(string sLicense);
        /// <summary>
        /// The native side keeps the delegate passed here, so the managed delegate must stay
        /// referenced for as long as the handle can call back. The myCallBack field holds it for
        /// that reason.
        /// </summary>
        [DllImport("XceedZip.dll")]
        static extern IntPtr XzSetXceedZipCallback(IntPtr hZip, CallBack lpfnCallback);

        /// <summary>
        /// 设置zip文件名
        /// </summary>
        /// <param name="hZip"></param>
        /// <param name="pszValue"></param>
        /// <remarks></remarks>
        [DllImport("XceedZip.dll")]
        static extern void XzSetZipFilenameA(IntPtr hZip, string pszValue);
        [DllImport("XceedZip.dll")]
        static extern IntPtr XzSetUnzipToFolderA(IntPtr hZip, string pszValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetFilesToProcessA(IntPtr hZip, string pszValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetFilesToExcludeA(IntPtr hZip, string pszValue);

        /// <summary>
        /// This overload passes a string to the same entry point. Every call in this class passes
        /// true or false and so selects the Boolean overload below.
        /// </summary>
        [DllImport("XceedZip.dll")]
        static extern void XzSetProcessSubfolders(IntPtr hZip, [MarshalAs(UnmanagedType.LPStr)]string pszValue);

        [DllImport("XceedZip.dll")]
        static extern void XzSetEncryptionPasswordA(IntPtr hZip, string pszValue);

        [DllImport("XceedZip.dll")]
        static extern void XzSetEncryptionMethod(IntPtr hZip, int uValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetEncryptionStrength(IntPtr hZip, int uValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetPreservePaths(IntPtr hZip, Boolean bValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetProcessSubfolders(IntPtr hZip, Boolean bValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetCompressionLevel(IntPtr hZip, int uValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetSpanMultipleDisks(IntPtr hZip, int uValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetSkipIfExisting(IntPtr hZip, Boolean bValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetSkipIfNotExisting(IntPtr hZip, Boolean bValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetSkipIfOlderDate(IntPtr hZip, Boolean bValue);
        [DllImport("XceedZip.dll")]
        static extern void XzSetSkipIfOlderVersion(IntPtr hZip, Boolean bValue);
        [DllImport("XceedZip.dll")]
        static extern int XzUnzip(IntPtr hZip);

        /// <summary>
        /// 执行压缩
        /// </summary>
        /// <param name="hZip"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        [DllImport("XceedZip.dll")]
        static extern int XzZip(IntPtr hZip);


        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="hZip"></param>
        /// <remarks></remarks>
        [DllImport("XceedZip.dll")]
        static extern void XzDestroyXceedZip(IntPtr hZip);

        [DllImport("XceedZip.dll")]
        static extern void XzGetErrorDescriptionA(IntPtr hZip, int xcdValueType, int nCode, string pszBuffer, int uMaxLength);


        /// <summary>
        /// 列出压缩包内的文件内容
        /// </summary>
        /// <param name="hZip"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        [DllImport("XceedZip.dll")]
        static extern int XzListZipContents(IntPtr hZip);

        [DllImport("XceedZip.dll")]
        static extern IntPtr XcCreateXceedCompressionA(string pszLicense);

        [DllImport("XceedZip.dll")]
        static extern void XcSetEncryptionPasswordA(IntPtr hComp, string pszValue);
        /// <summary>
        /// Returns the output buffer and its size through the two ref parameters. MemoryUnZip
        /// treats a zero pointer or a zero size as no output, and frees a returned buffer with
        /// Marshal.FreeCoTaskMem.
        /// </summary>
        [DllImport("XceedZip.dll")]
        static extern int XcUncompress(IntPtr hComp, byte[] pcSource, int dwSourceSize, ref IntPtr ppcUncompressed, ref IntPtr pdwUncompressedSize, bool bEndOfData);

        [DllImport("XceedZip.dll")]
        static extern void XcDestroyXceedCompression(IntPtr hComp);
        #endregion
        #region 外部调用
        /// <summary>
        /// Native zip handle shared by every instance method; it stays zero until a constructor
        /// sets it.
        /// </summary>
        private IntPtr hUnzip = IntPtr.Zero;
        private string strComment;
        /// <summary>
        /// The callback reads this flag to decide whether entries are redirected for memory
        /// extraction. UnZipToMemo sets it, and UnZip and Zip clear it, so a later operation does
        /// not inherit memory mode.
        /// </summary>
        private bool bolUnZipMemo;
        /// <summary>
        /// The callback fills this dictionary during UnZipToMemo, and it is handed out by
        /// reference, so the next UnZipToMemo call clears the dictionary a caller may still be
        /// holding.
        /// </summary>
        private Dictionary<string, byte[]> DicbufMemo = new Dictionary<string, byte[]>();
        private CallBack myCallBack;

        /// <summary>
        /// Opens an existing archive: sets its file name, clears the include and exclude filters
        /// and enables subfolders. UnZip and UnZipToMemo later turn subfolders off again.
        /// </summary>
        public xZip(string strZipFile)
        {
            hUnzip = XzCreateXceedZipA(NagUtils.LICENSE);
            myCallBack = new CallBack(XceedZipCallbackProc);
            XzSetXceedZipCallback(hUnzip, myCallBack);
            XzSetZipFilenameA(hUnzip, strZipFile);
            XzSetFilesToProcessA(hUnzip, "");
            XzSetFilesToExcludeA(hUnzip, "");
            XzSetProcessSubfolders(hUnzip, true);
        }
        /// <summary>
        /// Leaves the archive name unset, so on such an instance GetComment and UnZip work on
        /// whatever archive Zip last named.
        /// </summary>
        public xZip()
        {
            hUnzip = XzCreateXceedZipA(NagUtils.LICENSE);
            myCallBack = new CallBack(XceedZipCallbackProc);
            XzSetXceedZipCallback(hUnzip, myCallBack);
        }
        /// <summary>
        /// 资源释放，在调用结束后执行。
        /// </summary>
        public void ReleaseZip()
        {
            myCallBack = null;
            XzDestroyXceedZip(hUnzip);
        }
        /// <summary>
        /// 获得zip包中的注释
        /// </summary>
        /// <returns></returns>
        public string GetComment()
        {
            // Cleared first so that a comment from an earlier listing cannot be returned. The
            // XM_ZIPCOMMENT callback sets it during the listing, and a null or empty value comes
            // back as an empty string.
            strComment = null;
            XzListZipContents(hUnzip);
            if (string.IsNullOrEmpty(strComment)) return "";
            return strComment;
        }
        /// <summary>
        /// 解压zip包
        /// </summary>
        /// <param name="strPathTo">解压路径</param>
        /// <param name="strPass">解压密码</param>
        public bool UnZip(string strPathTo, string strPass)
        {
            if (!Directory.Exists(strPathTo))
            {
                Directory.CreateDirectory(strPathTo);
            }
            // Cleared so the preprocessing callback leaves each entry's destination alone and
            // files land in strPathTo.
            bolUnZipMemo = false;
            XzSetUnzipToFolderA(hUnzip, strPathTo);

            XzSetEncryptionPasswordA(hUnzip, strPass);

            //压缩参数相关的设置
            XzSetEncryptionMethod(hUnzip, 0);
            XzSetEncryptionStrength(hUnzip, 256);
            XzSetPreservePaths(hUnzip, false);
            XzSetProcessSubfolders(hUnzip, false);
            XzSetCompressionLevel(hUnzip, 6);
            XzSetSpanMultipleDisks(hUnzip, 0);
            XzSetSkipIfExisting(hUnzip, false);
            XzSetSkipIfNotExisting(hUnzip, false);
            XzSetSkipIfOlderDate(hUnzip, false);
            XzSetSkipIfOlderVersion(hUnzip, false);
            // Only a native result of 0 gives true; any other code is collapsed to false without
            // its value.
            return (0 == XzUnzip(hUnzip));//解压
        }
        /// <summary>
        /// 压缩文件或者文件夹
        /// </summary>
        /// <param name="strZipFile">输出的Zip包的绝对路径</param>
        /// <param name="strFileOrFloder">输入文件</param>
        public bool Zip(string strZipFile, string strFileOrFloder)
        {
            // Zip replaces the handle's archive name and filters, so later UnZip or GetComment
            // calls on the same instance work on strZipFile.
            bolUnZipMemo = false;
            XzSetZipFilenameA(hUnzip, strZipFile);
            XzSetFilesToProcessA(hUnzip, strFileOrFloder);
            XzSetProcessSubfolders(hUnzip, true);
            XzSetFilesToExcludeA(hUnzip, "");
            XzSetEncryptionPasswordA(hUnzip, "");
            //压缩参数相关的设置
            XzSetEncryptionMethod(hUnzip, 0);
            XzSetEncryptionStrength(hUnzip, 256);
            XzSetPreservePaths(hUnzip, false);
            XzSetCompressionLevel(hUnzip, 6);
            XzSetSpanMultipleDisks(hUnzip, 0);
            XzSetSkipIfExisting(hUnzip, false);
            XzSetSkipIfNotExisting(hUnzip, false);
            XzSetSkipIfOlderDate(hUnzip, false);
            XzSetSkipIfOlderVersion(hUnzip, false);
            // Success is reported only when XzZip returns 0, as for the unzip calls.
            return (0 == XzZip(hUnzip));
        }

        /// <summary>
        /// 解压zip包放入内存
        /// </summary>
        /// <param name="strPass">解压密码</param>
        /// <returns>内存对象字典，Key文件名,Value解压后文文件字节; null when the unzip fails</returns>
        public Dictionary<string, byte[]> UnZipToMemo(string strPass)
        {
            // Set before the native call so every preprocessing callback during this run redirects
            // its entry.
            bolUnZipMemo = true;
            // Cleared so that only entries from this run are returned.
            DicbufMemo.Clear();
            XzSetEncryptionPasswordA(hUnzip, strPass);

            //压缩参数相关的设置
            XzSetEncryptionMethod(hUnzip, 0);
            XzSetEncryptionStrength(hUnzip, 256);
            XzSetPreservePaths(hUnzip, false);
            XzSetProcessSubfolders(hUnzip, false);
            XzSetCompressionLevel(hUnzip, 6);
            XzSetSpanMultipleDisks(hUnzip, 0);
            XzSetSkipIfExisting(hUnzip, false);
            XzSetSkipIfNotExisting(hUnzip, false);
            XzSetSkipIfOlderDate(hUnzip, false);
            XzSetSkipIfOlderVersion(hUnzip, false);
            // On failure null is returned, while DicbufMemo still keeps any entries that arrived
            // before the error.
            return (0 == XzUnzip(hUnzip)) ? DicbufMemo : null;//解压
        }
        /// <summary>
        /// 把内存对象中的数据写入文件
        /// </summary>
        /// <param name="DicbufMemo"></param>
        /// <param name="strPathTo"></param>
        /// <param name="strMemoPwd"></param>
        /// <remarks></remarks>
        public void MemoryUnZip(Dictionary<string, byte[]> DicbufMemo, string strPathTo, string strMemoPwd)
        {
            // A separate compression handle, created and destroyed within this call, expands each
            // buffer using strMemoPwd.
            IntPtr hCompression = XcCreateXceedCompressionA(NagUtils.LICENSE);
            XcSetEncryptionPasswordA(hCompression, strMemoPwd);
            if (!System.IO.Directory.Exists(strPathTo))
            {
                System.IO.Directory.CreateDirectory(strPathTo);
            }
            foreach (string curkey in DicbufMemo.Keys)
            {
                // Entries whose path resolves outside strPathTo are skipped, because
                // ResolveEntryPath returns null for them.
                string targetFile = ResolveEntryPath(strPathTo, curkey);
                if (targetFile == null)
                {
                    continue;
                }
                IntPtr pbUncompressedData = IntPtr.Zero;
                IntPtr dwUncompressedSize = IntPtr.Zero;
                // bEndOfData is true, so each buffer is expanded in a single call as a complete
                // stream.
                XcUncompress(hCompression, DicbufMemo[curkey], DicbufMemo[curkey].Length, ref pbUncompressedData, ref dwUncompressedSize, true);
                if (pbUncompressedData != IntPtr.Zero && dwUncompressedSize != IntPtr.Zero)
                {
                    byte[] databuf = new byte[(int)dwUncompressedSize];
                    // The native buffer is copied into managed memory before it is freed below.
                    // The size is cast to int, so each output must fit in an int.
                    Marshal.Copy(pbUncompressedData, databuf, 0, (int)dwUncompressedSize);
                    // Create mode replaces any existing file content. Running twice into the same
                    // folder yields the same file.
                    using (FileStream writer = new FileStream(targetFile, FileMode.Create))
                    {
                        writer.Write(databuf, 0, databuf.Length);
                    }
                    Marshal.FreeCoTaskMem(pbUncompressedData);
                }
                else
                {
                    // When the first call gives no output, an identical second call is made. If
                    // that also returns nothing, the entry gets no file and no error is raised.
                    XcUncompress(hCompression, DicbufMemo[curkey], DicbufMemo[curkey].Length, ref pbUncompressedData, ref dwUncompressedSize, true);
                    if (pbUncompressedData != IntPtr.Zero && dwUncompressedSize != IntPtr.Zero)
                    {
                        byte[] databuf = new byte[(int)dwUncompressedSize];
                        Marshal.Copy(pbUncompressedData, databuf, 0, (int)dwUncompressedSize);
                        using (FileStream writer = new FileStream(targetFile, FileMode.Create))
                        {
                            writer.Write(databuf, 0, databuf.Length);
                        }
                        Marshal.FreeCoTaskMem(pbUncompressedData);
                    }
                }
            }
            XcDestroyXceedCompression(hCompression);
            hCompression = IntPtr.Zero;
        }

        /// <summary>
        /// Returns the full path only when entryName stays inside basePath. The trailing separator
        /// makes the prefix test exact: with base C:\out, entry ..\x.txt resolves to C:\x.txt and
        /// ..\outer\x.txt to C:\outer\x.txt, so neither starts with C:\out\ and both give null.
        /// a.txt gives C:\out\a.txt.
        /// </summary>
        private static string ResolveEntryPath(string basePath, string entryName)
        {
            string baseFull = Path.GetFullPath(basePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(Path.Combine(baseFull, entryName));
            // The comparison is ordinal and ignores case, so a path that differs from the base
            // only in letter case still counts as inside.
            if (!fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return fullPath;
        }

        /// <summary>
        /// Receives each message registered through XzSetXceedZipCallback. The message number
        /// decides which parameter struct lParam points to.
        /// </summary>
        private void XceedZipCallbackProc(int wXceedMessage, IntPtr lParam)
        {
            try
            {
                switch (wXceedMessage)
                {
                    case XM_ZIPCOMMENT:
                        xcdZipCommentParamsA zci = (xcdZipCommentParamsA)Marshal.PtrToStructure(lParam, typeof(xcdZipCommentParamsA));
                        strComment = zci.szCommit;
                        break;
                    case XM_UNZIPPREPROCESSINGFILE:
                        if (bolUnZipMemo)
                        {
                            xcdUnzipPreprocessingFileParamsA xsParams = (xcdUnzipPreprocessingFileParamsA)Marshal.PtrToStructure(lParam, typeof(xcdUnzipPreprocessingFileParamsA));
                            // Only the managed copy is changed by the assignment, so the whole
                            // struct is written back to lParam to make xDestination visible in the
                            // native parameters.
                            xsParams.xDestination = 1;
                            Marshal.StructureToPtr(xsParams, lParam, true);
                        }
                        break;
                    case XM_UNZIPPINGMEMORYFILE:
                        xcdUnzippingMemoryFileParamsA xbParams = (xcdUnzippingMemoryFileParamsA)Marshal.PtrToStructure(lParam, typeof(xcdUnzippingMemoryFileParamsA));
                        // The bytes are copied into a new managed array, so the dictionary does
                        // not depend on the memory behind pbUncompressedData.
                        byte[] databuf = new byte[xbParams.dwDataSize];
                        Marshal.Copy(xbParams.pbUncompressedData, databuf, 0, xbParams.dwDataSize);
                        // Add throws ArgumentException when two entries share a name, and the
                        // catch below rethrows it out of the callback.
                        DicbufMemo.Add(xbParams.szFilename, databuf);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion
    }
}
