/*
 * Builds a message from a subject, a body and recipients and shows it in the user's mail program
 * for the user to finish. ShowDialog starts a background STA thread that calls MAPISendMail with
 * the dialog and logon flags. When MAPI32.DLL or its entry point is missing, or the call returns
 * an error other than success or user cancel, the message is handed to the shell as a mailto: link
 * instead. The recipients' interop form is disposed as soon as the call returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace cymetix.email
{
    /// <summary>
    /// A message shown in the user's mail program through Simple MAPI (MAPISendMail in
    /// MAPI32.DLL), with the subject, body and recipients filled in. Where MAPI is not installed
    /// the message is opened as a mailto: link instead.
    /// </summary>
    public class MapiMailMessage
    {
        /// <summary>
        /// MAPI recipient classes.
        /// </summary>
        public enum RecipientType
        {
            /// <summary>
            /// These values match the Simple MAPI recipient classes MAPI_TO, MAPI_CC and MAPI_BCC.
            /// </summary>
            To = 1,
            CC = 2,
            BCC = 3
        }

        private readonly string subject;
        private readonly string body;
        private readonly RecipientCollection recipients = new RecipientCollection();
        private readonly List<string> files = new List<string>();

        public MapiMailMessage(string subject, string body)
        {
            this.subject = subject;
            this.body = body;
        }

        public string Subject
        {
            get { return subject; }
        }

        public string Body
        {
            get { return body; }
        }

        public RecipientCollection Recipients
        {
            get { return recipients; }
        }

        public List<string> Files
        {
            get { return files; }
        }

        /// <summary>
        /// Opens the mail program's new-message window on a thread of its own, since MAPI needs a
        /// single-threaded apartment.
        /// </summary>
        public void ShowDialog()
        {
            Thread thread = new Thread(showMail);
            // A background thread does not keep the process alive when the application exits.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void showMail()
        {
            try
            {
                sendMapi();
            }
            catch (DllNotFoundException)
            {
                openMailto();
            }
            catch (EntryPointNotFoundException)
            {
                openMailto();
            }
        }

        private void sendMapi()
        {
            MAPIHelperInterop.MapiMessage message = new MAPIHelperInterop.MapiMessage();
            message.Subject = subject;
            message.NoteText = body;
            // The interop recipients are disposed only after MAPISendMail returns, since the
            // message points at them through Recipients.
            using (RecipientCollection.InteropRecipientCollection interopRecipients = recipients.GetInteropRepresentation())
            {
                message.Recipients = interopRecipients.Handle;
                message.RecipientCount = recipients.Count;
                int error = MAPIHelperInterop.MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPIHelperInterop.MAPI_DIALOG | MAPIHelperInterop.MAPI_LOGON_UI, 0);
                // Simple MAPI returns 0 for success and 1 when the user cancels; only higher codes
                // fall back to mailto.
                if (error > 1)
                {
                    openMailto();
                }
            }
        }

        private void openMailto()
        {
            StringBuilder to = new StringBuilder();
            for (int i = 0; i < recipients.Count; i++)
            {
                if (recipients[i].RecipientType == RecipientType.To)
                {
                    if (to.Length > 0) to.Append(',');
                    to.Append(recipients[i].Address);
                }
            }
            // Only To recipients go into the link, joined by commas. A null subject or body is
            // sent as empty, and both are percent-encoded, so a subject "a b" becomes "a%20b".
            string url = "mailto:" + to + "?subject=" + Uri.EscapeDataString(subject ?? "") + "&body=" + Uri.EscapeDataString(body ?? "");
            Process.Start(url);
        }

        /// <summary>
        /// The Simple MAPI structures and the MAPISendMail call.
        /// </summary>
        public class MAPIHelperInterop
        {
            public const int MAPI_LOGON_UI = 0x1;
            public const int MAPI_DIALOG = 0x8;

            /// <summary>
            /// The field order of these types must match the Simple MAPI MapiMessage and
            /// MapiRecipDesc structures, since they are marshalled by position with ANSI strings.
            /// MapiMessage is a class, so it reaches MAPISendMail as a pointer.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public class MapiMessage
            {
                public int Reserved;
                public string Subject;
                public string NoteText;
                public string MessageType;
                public string DateReceived;
                public string ConversationID;
                public int Flags;
                public IntPtr Originator;
                public int RecipientCount;
                public IntPtr Recipients;
                public int FileCount;
                public IntPtr Files;
            }

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct MapiRecipDesc
            {
                public int Reserved;
                public int RecipientClass;
                public string Name;
                public string Address;
                public int eIDSize;
                public IntPtr EntryID;
            }

            [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
            public static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flg, int rsv);
        }
    }
}
