/*
 * Collects recipients and attachment paths in two lists that SendMailPopup turns into a prefilled
 * compose window. On Unix it builds one xdg-email command line with every value quoted and starts
 * it without waiting. Elsewhere it copies the lists into unmanaged arrays of sequential structs,
 * points a MapiMessage at them, calls MAPISendMail and then frees both arrays. The lists are never
 * cleared, so a later call sends the earlier entries again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace SolsaFen.Support
{
    /// <summary>
    /// Opens the compose window of the default mail client with recipients and attachments:
    /// Simple MAPI on Windows, xdg-email elsewhere.
    /// </summary>
    public class Mapi
    {
        /// <summary>
        /// Kept in the order added, duplicates included; for MAPI each entry is both the display
        /// name and, prefixed with "SMTP:", the address.
        /// </summary>
        private readonly List<string> recipients = new List<string>();
        private readonly List<string> attachments = new List<string>();

        public void AddRecipientTo(string email)
        {
            recipients.Add(email);
        }

        public void AddAttachment(string path)
        {
            attachments.Add(path);
        }

        /// <summary>
        /// Returns 0 when the compose window was shown, otherwise a MAPI error code (2, failure,
        /// also when xdg-email cannot be started).
        /// </summary>
        public int SendMailPopup(string subject, string body)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Attachments come first as --attach options and recipients last as bare
                // arguments; e.g. attachment a.txt and recipient x@y give --attach "a.txt"
                // --subject "..." --body "..." "x@y".
                string args = string.Join(" ", attachments.Select(a => "--attach " + Quote(a))) +
                              " --subject " + Quote(subject) + " --body " + Quote(body) + " " +
                              string.Join(" ", recipients.Select(Quote));
                try
                {
                    // The process is not awaited, so 0 means only that xdg-email was launched.
                    Process.Start(new ProcessStartInfo("xdg-email", args) { UseShellExecute = false });
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    return 2;
                }
                return 0;
            }

            var message = new MapiMessage { Subject = subject, NoteText = body };
            int size = Marshal.SizeOf(typeof(MapiRecipDesc));
            // One contiguous block of RecipCount structs; entry i sits at offset i * size, the
            // array layout the native call reads.
            message.Recips = Marshal.AllocHGlobal(size * recipients.Count);
            message.RecipCount = recipients.Count;
            for (int i = 0; i < recipients.Count; i++)
            {
                // fDeleteOld is false because the block is fresh memory with no earlier structure
                // in it to free.
                Marshal.StructureToPtr(new MapiRecipDesc { RecipClass = 1, Name = recipients[i], Address = "SMTP:" + recipients[i] },
                    (IntPtr)((long)message.Recips + i * size), false);
            }
            int fileSize = Marshal.SizeOf(typeof(MapiFileDesc));
            message.Files = Marshal.AllocHGlobal(fileSize * attachments.Count);
            message.FileCount = attachments.Count;
            for (int i = 0; i < attachments.Count; i++)
            {
                Marshal.StructureToPtr(new MapiFileDesc { Position = -1, PathName = attachments[i], FileName = System.IO.Path.GetFileName(attachments[i]) },
                    (IntPtr)((long)message.Files + i * fileSize), false);
            }
            // MAPI_LOGON_UI | MAPI_DIALOG
            int result = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, 0x1 | 0x8, 0);
            Marshal.FreeHGlobal(message.Recips);
            Marshal.FreeHGlobal(message.Files);
            return result;
        }

        private static string Quote(string text)
        {
            // Backslashes are doubled before quotes are escaped, so the escaping backslashes are
            // not doubled again; e.g. a"b becomes "a\"b".
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// Fields are marshalled by position, so the order and types in this and the two descriptor
        /// classes below must match the native Simple MAPI structures.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int Reserved;
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationId;
            public int Flags;
            public IntPtr Originator;
            public int RecipCount;
            public IntPtr Recips;
            public int FileCount;
            public IntPtr Files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int Reserved;
            public int RecipClass;
            public string Name;
            public string Address;
            public int EidSize;
            public IntPtr EntryId;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int Reserved;
            public int Flags;
            public int Position;
            public string PathName;
            public string FileName;
            public IntPtr FileType;
        }
    }
}
