/*
 * Shows the diagnostic data held by a Collector in a WinForms dialog. A tree on the left chooses
 * which piece of that data fills a shared text box or picture box on the right. Selection events
 * copy the user's comment and e-mail back into the Collector. The mail, web, copy and save actions
 * then read from the Collector, either through GetReport or through files written by
 * Collector.SaveData. The mail and web paths call SaveData before they probe LogDir for screenshot
 * files. The web path goes through PostMultipart, which signals failure in the _postFailed field
 * instead of throwing.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using SolsaFen.Properties;

#endregion

namespace SolsaFen.Support
{
    /// <summary>
    /// Support dialog that shows the data held by a Collector in a tree and sends, saves or copies
    /// a text report built from it. The comment and e-mail fields are only written back into the
    /// Collector at specific points, so anything that reads Data.UserComments must come after one
    /// of them.
    /// </summary>
    public class SupportDialog : Form
    {
        /// <summary>
        /// The designer fills this with TBD placeholders. The constructor replaces them with the
        /// markup it builds.
        /// </summary>
        private LabelX Header;
        /// <summary>
        /// advTree1_SelectionChanged switches on each node's Name string, so renaming a node in the
        /// designer needs the matching case label to change with it.
        /// </summary>
        private AdvTree Tree;
        private Node NodeSystem;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        /// <summary>
        /// Holds every node's text and also serves as the comment editor. Its Top, Height and
        /// ReadOnly are reset on each selection.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX InfoText;
        private Node NodeSystemGeneral;
        private Node NodeException;
        private Node NodeSystemScreens;
        /// <summary>
        /// Its checkbox controls GetReport's CPU, memory and network sections and the flag the send
        /// paths pass to SaveData.
        /// </summary>
        private Node NodeSystemHardware;
        private Node NodeExceptionExceptions;
        private Node NodeExceptionStackTrace;
        private Node NodeLogView;
        private Node NodeLogViewAssemblies;
        private Node NodeLogViewDevices;
        private Node NodeLogViewPorts;
        private Node NodeLastLogging;
        /// <summary>
        /// Its checkbox only decides whether the full-screen PNG is attached or uploaded. GetReport
        /// and the preview ignore it.
        /// </summary>
        private Node NodeScreenshotFull;
        private Node NodeUserComment;
        private Node NodeSummary;
        private Node NodeLogViewFolderstruct;
        private Node NodeLogViewGeneral;
        /// <summary>
        /// Its General child is hidden in the designer, so only Files is visible under it.
        /// </summary>
        private Node NodeDatabase;
        private Node NodeDatabaseGeneral;
        private Node NodeDatabaseFiles;
        /// <summary>
        /// The designer places it at 173,64 with size 671x401. That is the same area InfoText takes
        /// in the default layout (Top 64, Height = Tree.Height 401), so the two can swap in place.
        /// </summary>
        private PictureBox Picture;
        /// <summary>
        /// Its main part runs ButtonSendClick. Its sub-items run buttonSendWeb, SaveReportClick and
        /// CopyReportClick.
        /// </summary>
        private ButtonX buttonX1;
        private ButtonItem buttonItem1;
        private ButtonItem buttonItem2;
        private ButtonX buttonX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX Restart;
        private Node NodeScreenshotApp;
        /// <summary>
        /// Hidden in the designer. buttonSendWeb makes it visible, and PostMultipart writes
        /// per-file progress into it.
        /// </summary>
        private LabelX Status;
        private PictureBox pictureBox1;
        private LabelX MailLabel;
        private LabelX UserTextLabel;
        /// <summary>
        /// Shown only with the comment node. Its text is copied to Data.UserEMail at the same
        /// points as the comment.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX EMail;
        private ButtonItem buttonItem3;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The header template's placeholders are filled depending on whether the Collector holds
        /// exception text. The tree then opens on its first node, User Comments, so the editable
        /// layout is shown first.
        /// </summary>
        public SupportDialog(Collector data)
        {
            // Must run first: every control used below is created here, including the Tree whose
            // event handlers are wired here.
            InitializeComponent();

            // Must be set before Tree.SelectedIndex is assigned, because the selection handler
            // reads Data.UserComments.
            Data = data;

            // Overrides the designer, which leaves InfoText hidden, so the first layout shows text
            // and not the picture box.
            InfoText.Visible = true;
            InfoText.ReadOnly = true;
            Picture.Visible = false;

            // The braced tokens are replaced by string.Replace below. The div padding and h3 tags
            // are markup rendered by the LabelX.
            String text = "<div padding=\"4,0,3,0\"><h3>{TITEL}</h3></div>" +
                          "<div padding=\"12,0,6,0\">{LINE1}<br/>{LINE2}</div>";

            // A null Exceptions value selects the system-information wording; any non-null value,
            // even empty, selects the error wording.
            if (data.Exceptions != null)
            {
                // Each token occurs once in the template, so one Replace per token fills it.
                text = text.Replace("{TITEL}", "An Error occured").Replace("{LINE1}",
                                                                           "Please send us the below prepared error report to support us for next updates.")
                    .Replace("{LINE2}",
                             "We will treat this report as confidential and anonymous. Place a comment, adjust the options and use 'Send Report' or close without sending.");
            }
            else
            {
                text = text.Replace("{TITEL}", "System Information").Replace("{LINE1}", "1").Replace("{LINE2}", "2");
            }

            Header.Text = text;

            // Setting the index raises SelectionChanged, which applies the comment-node layout
            // before the dialog is shown.
            Tree.SelectedIndex = 0;
        }

        private Collector _data;
        /// <summary>
        /// Assigned only in the constructor; every handler below reads it.
        /// </summary>
        private Collector Data { get { return _data; } set { _data = value; } }

        // Set by PostMultipart when the last upload ended in an exception.
        private bool _postFailed;


        #region

        /// <summary>
        /// InfoText, the labels and the e-mail box are shared by every node. Each selection first
        /// restores the read-only, full-height layout and then lets the node's case adjust it.
        /// Group nodes move the selection to one of their children and show that child's text, so a
        /// group never displays content of its own.
        /// </summary>
        private void advTree1_SelectionChanged(object sender, EventArgs e)
        {
            InfoText.Visible = true;
            InfoText.ReadOnly = true;
            // 64 is the header height, so the text box sits directly below it.
            InfoText.Top = 64;
            // Tree anchors to top and bottom and follows the form's height. Using its height keeps
            // the text box's bottom edge level with the tree.
            InfoText.Height = Tree.Height;
            Picture.Visible = false;
            // Clearing the image here means a node without a picture never shows the previous
            // screenshot.
            Picture.Image = null;
            
            MailLabel.Visible = false;
            EMail.Visible = false;
            UserTextLabel.Visible = false;

            // Only Tree wires this handler, so the sender is always that tree.
            AdvTree tree = (AdvTree)sender;

            // A name with no case leaves InfoText.Text as the previous node set it, shown in the
            // restored read-only layout.
            switch (tree.SelectedNode.Name)
            {
                case "NodeUserComment":
                    // Shows whatever TreeBeforeNodeSelect or a button handler last copied into
                    // Data. EMail is not reloaded here, so its box keeps its own text between
                    // visits.
                    InfoText.Text = Data.UserComments;
                    InfoText.ReadOnly = false;
                    // This layout leaves room above the text for the e-mail label at 70, the
                    // e-mail box at 99 and the comment label at 125. With the designer's tree
                    // height of 401, the height is 401 - 90 = 311, which ends at 154 + 311 = 465,
                    // the same bottom edge as the default layout (64 + 401).
                    InfoText.Top = 154;
                    InfoText.Height = (Tree.Height-90);

                    MailLabel.Visible = true;
                    EMail.Visible = true;
                    UserTextLabel.Visible = true;

                    break;

                case "NodeException":
                    // Selecting by code keeps the tree's selection in step with the text that is
                    // shown.
                    tree.SelectNode(NodeExceptionExceptions, eTreeAction.Code);
                    InfoText.Text = Data.Exceptions;
                    break;

                case "NodeExceptionExceptions":
                    InfoText.Text = Data.Exceptions;
                    break;

                case "NodeExceptionStackTrace":
                    InfoText.Text = Data.StackTrace;
                    break;

                case "NodeSystem":
                    tree.SelectNode(NodeSystemGeneral, eTreeAction.Code);
                    InfoText.Text = Data.GeneralSystem;
                    break;


                case "NodeSystemGeneral":
                    InfoText.Text = Data.GeneralSystem;
                    break;

                case "NodeSystemScreens":
                    InfoText.Text = Data.Screens;
                    break;

                case "NodeSystemHardware":
                    // Each of the three parts is followed by CRLF, so they land on separate lines
                    // even if a Collector string has no trailing newline.
                    InfoText.Text = Data.CpuInfo+"\r\n";
                    InfoText.Text += Data.MemoryInfo + "\r\n";
                    InfoText.Text += Data.NetworkInfos + "\r\n";
                    break;

                case "NodeLogView":
                    tree.SelectNode(NodeLogViewGeneral, eTreeAction.Code);
                    InfoText.Text = Data.LogViewInfos;
                    break;

                case "NodeLogViewGeneral":
                    InfoText.Text = Data.LogViewInfos;
                    break;

                case "NodeLogViewAssemblies":
                    InfoText.Text = Data.Assemblies;
                    break;

                case "NodeLogViewDevices":
                    InfoText.Text = Data.DeviceDlls;
                    break;

                case "NodeLogViewPorts":
                    InfoText.Text = Data.PortInfos;
                    break;

                case "NodeLogViewFolderstruct":
                    InfoText.Text = Data.FolderStructure;
                    break;

                case "NodeDatabase":
                    tree.SelectNode(NodeDatabaseFiles, eTreeAction.Code);
                    InfoText.Text = "N/A";
                    break;

                case "NodeDatabaseGeneral":
                    InfoText.Text = "N/A";
                    break;

                case "NodeDatabaseFiles":
                    InfoText.Text = Data.DatabaseFolderStructure;
                    break;

                case "NodeLastLogging":
                    InfoText.Text = Data.LastLogging;
                    break;

                // Viewing does not depend on this node's checkbox.
                case "NodeScreenshotFull":
                    Picture.Visible = true;
                    InfoText.Visible = false;
                    Picture.Image = Data.CompleteScreen;
                    Picture.Show();
                    break;

                case "NodeScreenshotApp":
                    Picture.Visible = true;
                    InfoText.Visible = false;
                    // With no application screenshot the picture box stays visible but empty,
                    // because the image was cleared above.
                    if (Data.AppScreen != null)
                    {
                        Picture.Image = Data.AppScreen;
                        Picture.Show();
                    }
                    break;

                case "NodeSummary":
                    // Built on each visit. Leaving the comment node saves the input first, so the
                    // summary holds the latest comment and the current Hardware state.
                    InfoText.Text = GetReport();
                    break;
            }
        }

        /// <summary>
        /// Builds the plain-text report in a fixed section order. Every section is always present,
        /// except the CPU, memory and network sections, which appear only while the Hardware node
        /// is checked. The screenshot checkboxes do not affect this text.
        /// </summary>
        private string GetReport()
        {
            // Section headers after the first start with CRLF because the previous Append adds
            // Collector text without a line break. For example, comments "abc" followed by the
            // exception header give "abc\r\n*** EXCEPTION ***\r\n".
            StringBuilder builder = new StringBuilder();

            builder.AppendLine("*** USER COMMENTS ***");
            builder.AppendLine("EMail : " + Data.UserEMail);
            // StringBuilder.Append with a null string appends nothing, so a null Collector value
            // leaves only its section header.
            builder.Append(Data.UserComments);

            builder.AppendLine("\r\n*** EXCEPTION ***");
            builder.Append(Data.Exceptions);

            builder.AppendLine("\r\n*** STACK TRACE ***");
            builder.Append(Data.StackTrace);

            builder.AppendLine("\r\n*** SYSTEM ***");
            builder.Append(Data.GeneralSystem);

            builder.AppendLine("\r\n*** SCREENS ***");
            builder.Append(Data.Screens);

            // Reads the checkbox at call time, so the summary view, the mail body and the
            // clipboard text each reflect its state at that moment.
            if (NodeSystemHardware.Checked)
            {
                builder.AppendLine("\r\n*** CPU ***");
                builder.Append(Data.CpuInfo);
                builder.AppendLine("\r\n*** MEMORY ***");
                builder.Append(Data.MemoryInfo);
                builder.AppendLine("\r\n*** NETWROK ***");
                builder.Append(Data.NetworkInfos);
            }

            builder.AppendLine("\r\n*** LOGVIEW ***");
            builder.Append(Data.LogViewInfos);

            builder.AppendLine("\r\n*** ASSEMBLIES ***");
            builder.Append(Data.Assemblies);

            builder.AppendLine("\r\n*** DEVICE DLLs ***");
            builder.Append(Data.DeviceDlls);

            builder.AppendLine("\r\n*** PORTS ***");
            builder.Append(Data.PortInfos);

            builder.AppendLine("\r\n*** FOLDERSTRUCTURE ***");
            builder.Append(Data.FolderStructure);

            builder.AppendLine("\r\n*** DATABASE ***");
            builder.Append(Data.DatabaseFolderStructure);

            builder.AppendLine("\r\n*** LAST LOGGING ***");
            builder.Append(Data.LastLogging);

            return builder.ToString();
        }

        #endregion

        /// <summary>
        /// Runs before the selection leaves a node. When the User Comments node is the one being
        /// left, the shared text box and e-mail box still hold the user's input. Copying it here
        /// keeps it from being lost when the next node overwrites InfoText.
        /// </summary>
        private void TreeBeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
        {
            AdvTree tree = (AdvTree)sender;

            // With no node selected yet there is nothing to save. This holds for the first
            // selection, made from the constructor.
            if( tree.SelectedNode != null )
            {
                // e.Cancel is never set, so every selection change goes ahead.
                if (tree.SelectedNode.Name == "NodeUserComment")
                {
                    Data.UserComments = InfoText.Text;
                    Data.UserEMail = EMail.Text;
                }
            }
        }

        /// <summary>
        /// Sends the report through a mail client popup. The comment node may still be selected, in
        /// which case no selection change has saved the input, so it is copied here first.
        /// </summary>
        private void ButtonSendClick(object sender, EventArgs e)
        {
            // Same copy-back as in TreeBeforeNodeSelect and buttonSendWeb; a change to what is
            // saved has to be made in all three.
            if (Tree.SelectedNode != null)
            {
                if (Tree.SelectedNode.Name == "NodeUserComment")
                {
                    Data.UserComments = InfoText.Text;
                    Data.UserEMail = EMail.Text;
                }
            }

            // SaveData must run before the attachment checks, because those checks look for files
            // named FileDate plus a suffix inside LogDir.
            Data.SaveData(Data.LogDir, NodeSystemHardware.Checked);

            // Recipients and attachments must be added before SendMailPopup is called.
            Mapi mapi = new Mapi();
            mapi.AddRecipientTo("reports@mailhost.example");

            // File names are FileDate plus a fixed suffix, joined to LogDir by concatenation, so
            // LogDir must already end with a directory separator.
            string pic = Data.FileDate + "_CompleteScreen.png";
            // Needs both the checkbox and the file on disk. A checked screenshot that SaveData did
            // not write is skipped without notice.
            if (NodeScreenshotFull.Checked && File.Exists(Data.LogDir + pic))
            {
                mapi.AddAttachment(Data.LogDir + pic);
            }

            pic = Data.FileDate + "_AppScreen.png";
            if (NodeScreenshotApp.Checked && File.Exists(Data.LogDir + pic))
            {
                mapi.AddAttachment(Data.LogDir + pic);
            }

            // Cleared so the mail client's window is not kept behind this dialog.
            TopMost = false;
          
            // The body is the GetReport text. On this path only the screenshots are attached, not
            // the text log that SaveData wrote.
            mapi.SendMailPopup("Error Log From XYZ", GetReport());
        }

        /// <summary>
        /// Uploads the saved log and the checked screenshots as a multipart POST, then closes the
        /// dialog with OK.
        /// </summary>
        private void buttonSendWeb(object sender, EventArgs e)
        {
            Status.Text = "Send Data ...";

            if (Tree.SelectedNode != null)
            {
                if (Tree.SelectedNode.Name == "NodeUserComment")
                {
                    Data.UserComments = InfoText.Text;
                    Data.UserEMail = EMail.Text;
                }
            }

            // Writes the files that the form parts below point to, including the FileDate +
            // "_ErrorLog.txt" text file.
            Data.SaveData(Data.LogDir, NodeSystemHardware.Checked);

            // Each key becomes the name attribute in that part's Content-Disposition header.
            Dictionary<string, object> postParams = new Dictionary<string, object>();

            string fileName = Data.FileDate + "_ErrorLog.txt";
            // Added without an existence check. If the file is missing, File.OpenRead throws
            // inside PostMultipart, and the catch turns that into a failure message.
            postParams.Add("FileTxt", new FormFile { Name = fileName, ContentType = "text/plain", FilePath = Data.LogDir + fileName });

            string pic = Data.FileDate + "_CompleteScreen.png";
            if (NodeScreenshotFull.Checked && File.Exists(Data.LogDir + pic))
            {
                postParams.Add("FilePic1", new FormFile { Name = pic, ContentType = "image/png", FilePath = Data.LogDir + pic });
            }

            pic = Data.FileDate + "_AppScreen.png";
            if (NodeScreenshotApp.Checked && File.Exists(Data.LogDir + pic))
            {
                postParams.Add("FilePic2", new FormFile { Name = pic, ContentType = "image/png", FilePath = Data.LogDir + pic });
            }

            Status.Text = string.Empty;
            // PostMultipart overwrites this text with each file name as it sends.
            Status.Visible = true;

            // The dialog closes on a server reply; on an exception message it stays open and shows
            // the message.
            string sResponse = PostMultipart("http://reports.example/upload/index.php", postParams);

            // The flag, not the response text, decides the outcome, because a server reply and an
            // exception message are both plain strings.
            if (_postFailed)
            {
                Status.Text = "Send failed : " + sResponse;
                return;
            }

            Status.Text = "DONE";
            Application.DoEvents();
            // The upload runs on the UI thread. DoEvents paints the final status, and the pause
            // keeps it readable for 1.5 seconds before the dialog closes.
            System.Threading.Thread.Sleep(1500);
          
            // Assigning DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void CopyReportClick(object sender, EventArgs e)
        {
            // GetReport always contains the section headers, so the string passed to SetText is
            // never empty.
            Clipboard.SetText( GetReport() );
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Saving always includes the hardware section, unlike the send paths, which follow the
        /// Hardware checkbox. The dialog closes with OK even when folder selection is cancelled.
        /// </summary>
        private void SaveReportClick(object sender, EventArgs e)
        {
            // ShowNewFolderButton lets the user create the target folder inside the browser.
            FolderBrowserDialog dlg = new FolderBrowserDialog { ShowNewFolderButton = true };

            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                if (!Directory.Exists(dlg.SelectedPath))
                {
                    Directory.CreateDirectory(dlg.SelectedPath);
                }

                // A separator is appended because the file names are joined to the folder path by
                // plain concatenation.
                Data.SaveData(dlg.SelectedPath + Path.DirectorySeparatorChar, true);
                // Both screenshots are written whatever the two screenshot checkboxes are set to.
                Data.SaveScreenshots(dlg.SelectedPath + Path.DirectorySeparatorChar);
            }

            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// A single file part for PostMultipart. When Stream is set it is read instead of FilePath;
        /// it is neither rewound nor disposed here.
        /// </summary>
        public class FormFile
        {
            /// <summary>
            /// Sent as the filename in the part header. It does not have to match the file at
            /// FilePath.
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Written as the part's Content-Type line, for example text/plain or image/png.
            /// </summary>
            public string ContentType { get; set; }
            public string FilePath { get; set; }
            /// <summary>
            /// Read from its current position to the end.
            /// </summary>
            public Stream Stream { get; set; }
        }

        /// <summary>
        /// Returns the server response, or the exception message on failure, so it never throws to
        /// the caller. Values other than FormFile are sent as text fields using their string form.
        /// </summary>
        public string PostMultipart(string url, Dictionary<string, object> parameters)
        {
            // returns the server response, or the exception message in case of a failure
            _postFailed = false;

            try
            {
                // The boundary is built from the current tick count in hex, which makes it
                // unlikely to occur inside the file data.
                string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
                // Every part begins with CRLF, "--" and the boundary. The leading CRLF before the
                // first part falls in the multipart preamble.
                byte[] boundarybytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

                // WebRequest.Create returns HttpWebRequest for http and https URLs; another scheme
                // makes the cast throw, and the catch handles it.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Method = "POST";
                request.KeepAlive = true;
                // DefaultCredentials supplies the current Windows user's credentials if the server
                // asks for authentication.
                request.Credentials = System.Net.CredentialCache.DefaultCredentials;

                // With no parameters, no body is written and the request is sent without one.
                if (parameters != null && parameters.Count > 0)
                {
                    // Opening the request stream starts sending. It is closed by the using block
                    // before GetResponse runs, which completes the body.
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        foreach (var item in parameters)
                        {
                            // Every part, file or text, starts with the same boundary bytes. The
                            // body is therefore CRLF, "--", boundary, CRLF, part headers, a blank
                            // line and the data, repeated for each entry.
                            requestStream.Write(boundarybytes, 0, boundarybytes.Length);

                            if (item.Value is FormFile)
                            {
                                FormFile s = item.Value as FormFile;
                                // DoEvents lets the status label repaint between files while the
                                // upload blocks the UI thread.
                                Status.Text = "Send : " + s.Name;
                                Application.DoEvents();

                                // The blank line after Content-Type separates the part headers
                                // from the file bytes.
                                string header = "Content-Disposition: form-data; name=\"" + item.Key +
                                                "\"; filename=\"" + s.Name + "\"\r\nContent-Type: " + s.ContentType +
                                                "\r\n\r\n";

                                // Headers are encoded as UTF-8, so non-ASCII file names keep their
                                // characters. The boundary lines are pure ASCII.
                                byte[] headerbytes = Encoding.UTF8.GetBytes(header);
                                requestStream.Write(headerbytes, 0, headerbytes.Length);

                                // Copies the file in 32 KB chunks, so the whole file never has to
                                // sit in memory.
                                byte[] buffer = new byte[32768];
                                int bytesRead;

                                if (s.Stream == null)
                                {
                                    //body
                                    using (FileStream fileStream = File.OpenRead(s.FilePath))
                                    {
                                        // Read returns 0 only at end of file, so the loop copies
                                        // the whole file, however short the last chunk.
                                        while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                                            requestStream.Write(buffer, 0, bytesRead);

                                        fileStream.Close();
                                    }
                                }
                                else
                                {
                                    while ((bytesRead = s.Stream.Read(buffer, 0, buffer.Length)) != 0)
                                        requestStream.Write(buffer, 0, bytesRead);
                                }
                            }
                            else
                            {
                                // A null value concatenates as an empty string and gives an empty
                                // field.
                                string postData = "Content-Disposition: form-data; name=\"" + item.Key + "\"\r\n\r\n" + item.Value;
                                byte[] dataBytes = Encoding.UTF8.GetBytes(postData);
                                requestStream.Write(dataBytes, 0, dataBytes.Length);
                            }
                        }

                        // The closing boundary ends with "--" to mark the end of the last part.
                        byte[] trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                        requestStream.Write(trailer, 0, trailer.Length);
                        // Closing here, before GetResponse, marks the body as complete.
                        requestStream.Close();
                    }
                }

                // HttpWebRequest.GetResponse throws WebException for error status codes, so those
                // replies also reach the catch and set _postFailed.
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream))
                {
                    // The whole reply is returned as text. buttonSendWeb ignores its content on
                    // success.
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Set before returning, so the caller can tell this message from a server reply.
                _postFailed = true;
                return ex.Message;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose also disposes the child controls in Controls, including the tree, text
            // boxes and picture boxes.
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportDialog));
            this.Header = new DevComponents.DotNetBar.LabelX();
            this.Tree = new DevComponents.AdvTree.AdvTree();
            this.NodeUserComment = new DevComponents.AdvTree.Node();
            this.NodeException = new DevComponents.AdvTree.Node();
            this.NodeExceptionExceptions = new DevComponents.AdvTree.Node();
            this.NodeExceptionStackTrace = new DevComponents.AdvTree.Node();
            this.NodeSystem = new DevComponents.AdvTree.Node();
            this.NodeSystemGeneral = new DevComponents.AdvTree.Node();
            this.NodeSystemScreens = new DevComponents.AdvTree.Node();
            this.NodeSystemHardware = new DevComponents.AdvTree.Node();
            this.NodeLogView = new DevComponents.AdvTree.Node();
            this.NodeLogViewGeneral = new DevComponents.AdvTree.Node();
            this.NodeLogViewAssemblies = new DevComponents.AdvTree.Node();
            this.NodeLogViewDevices = new DevComponents.AdvTree.Node();
            this.NodeLogViewPorts = new DevComponents.AdvTree.Node();
            this.NodeLogViewFolderstruct = new DevComponents.AdvTree.Node();
            this.NodeDatabase = new DevComponents.AdvTree.Node();
            this.NodeDatabaseGeneral = new DevComponents.AdvTree.Node();
            this.NodeDatabaseFiles = new DevComponents.AdvTree.Node();
            this.NodeLastLogging = new DevComponents.AdvTree.Node();
            this.NodeScreenshotFull = new DevComponents.AdvTree.Node();
            this.NodeScreenshotApp = new DevComponents.AdvTree.Node();
            this.NodeSummary = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.InfoText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.Picture = new System.Windows.Forms.PictureBox();
            this.Restart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Status = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.MailLabel = new DevComponents.DotNetBar.LabelX();
            this.UserTextLabel = new DevComponents.DotNetBar.LabelX();
            this.EMail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.Tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Header
            // 
            this.Header.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.Header.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.Header.Location = new System.Drawing.Point(0, 0);
            this.Header.Name = "Header";
            this.Header.Size = new System.Drawing.Size(843, 64);
            this.Header.TabIndex = 3;
            this.Header.Text = "<div padding=\"4,0,3,0\"><h3>TBD</h3></div>\r\n<div padding=\"12,0,6,0\">TBD<br/>\r\nTBD</" +
    "div>";
            this.Header.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // Tree
            // 
            this.Tree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.Tree.AllowDrop = true;
            // 
            // 
            // 
            this.Tree.AllowExternalDrop = false;
            this.Tree.AllowUserToResizeColumns = false;
            this.Tree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.Tree.BackColor = System.Drawing.Color.AliceBlue;
            // 
            // 
            // 
            this.Tree.BackgroundStyle.Class = "TreeBorderKey";
            this.Tree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Tree.ColumnsVisible = false;
            this.Tree.DragDropEnabled = false;
            this.Tree.DragDropNodeCopyEnabled = false;
            this.Tree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.Tree.Location = new System.Drawing.Point(-1, 64);
            this.Tree.MultiNodeDragCountVisible = false;
            this.Tree.MultiNodeDragDropAllowed = false;
            this.Tree.Name = "Tree";
            this.Tree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.NodeUserComment,
            this.NodeException,
            this.NodeSystem,
            this.NodeLogView,
            this.NodeDatabase,
            this.NodeLastLogging,
            this.NodeScreenshotFull,
            this.NodeScreenshotApp,
            this.NodeSummary});
            this.Tree.NodesConnector = this.nodeConnector1;
            this.Tree.NodeStyle = this.elementStyle1;
            this.Tree.PathSeparator = ";";
            this.Tree.Size = new System.Drawing.Size(175, 401);
            this.Tree.Styles.Add(this.elementStyle1);
            this.Tree.TabIndex = 18;
            this.Tree.Text = "advTree1";
            this.Tree.TouchEnabled = false;
            this.Tree.SelectionChanged += new System.EventHandler(this.advTree1_SelectionChanged);
            this.Tree.BeforeNodeSelect += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.TreeBeforeNodeSelect);
            // 
            // NodeUserComment
            // 
            this.NodeUserComment.Expanded = true;
            this.NodeUserComment.Name = "NodeUserComment";
            this.NodeUserComment.Text = "<b>User Comments</b>";
            // 
            // NodeException
            // 
            this.NodeException.Expanded = true;
            this.NodeException.Name = "NodeException";
            this.NodeException.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.NodeExceptionExceptions,
            this.NodeExceptionStackTrace});
            this.NodeException.Text = "<b>Exception</b>";
            // 
            // NodeExceptionExceptions
            // 
            this.NodeExceptionExceptions.Expanded = true;
            this.NodeExceptionExceptions.Name = "NodeExceptionExceptions";
            this.NodeExceptionExceptions.Text = "Exceptions";
            // 
            // NodeExceptionStackTrace
            // 
            this.NodeExceptionStackTrace.Expanded = true;
            this.NodeExceptionStackTrace.Name = "NodeExceptionStackTrace";
            this.NodeExceptionStackTrace.Text = "StackTrace";
            // 
            // NodeSystem
            // 
            this.NodeSystem.Expanded = true;
            this.NodeSystem.Name = "NodeSystem";
            this.NodeSystem.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.NodeSystemGeneral,
            this.NodeSystemScreens,
            this.NodeSystemHardware});
            this.NodeSystem.Text = "<b>System</b>";
            // 
            // NodeSystemGeneral
            // 
            this.NodeSystemGeneral.Expanded = true;
            this.NodeSystemGeneral.Name = "NodeSystemGeneral";
            this.NodeSystemGeneral.Text = "General";
            // 
            // NodeSystemScreens
            // 
            this.NodeSystemScreens.Expanded = true;
            this.NodeSystemScreens.Name = "NodeSystemScreens";
            this.NodeSystemScreens.Text = "Screens";
            // 
            // NodeSystemHardware
            // 
            this.NodeSystemHardware.CheckBoxVisible = true;
            this.NodeSystemHardware.Checked = true;
            this.NodeSystemHardware.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NodeSystemHardware.Expanded = true;
            this.NodeSystemHardware.Name = "NodeSystemHardware";
            this.NodeSystemHardware.Text = "Hardware";
            // 
            // NodeLogView
            // 
            this.NodeLogView.Expanded = true;
            this.NodeLogView.Name = "NodeLogView";
            this.NodeLogView.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.NodeLogViewGeneral,
            this.NodeLogViewAssemblies,
            this.NodeLogViewDevices,
            this.NodeLogViewPorts,
            this.NodeLogViewFolderstruct});
            this.NodeLogView.Text = "<b>LogView</b>";
            // 
            // NodeLogViewGeneral
            // 
            this.NodeLogViewGeneral.Expanded = true;
            this.NodeLogViewGeneral.Name = "NodeLogViewGeneral";
            this.NodeLogViewGeneral.Text = "General";
            // 
            // NodeLogViewAssemblies
            // 
            this.NodeLogViewAssemblies.Expanded = true;
            this.NodeLogViewAssemblies.Name = "NodeLogViewAssemblies";
            this.NodeLogViewAssemblies.Text = "Assemblies";
            // 
            // NodeLogViewDevices
            // 
            this.NodeLogViewDevices.Expanded = true;
            this.NodeLogViewDevices.Name = "NodeLogViewDevices";
            this.NodeLogViewDevices.Text = "Device DLLs";
            // 
            // NodeLogViewPorts
            // 
            this.NodeLogViewPorts.Expanded = true;
            this.NodeLogViewPorts.Name = "NodeLogViewPorts";
            this.NodeLogViewPorts.Text = "Ports";
            // 
            // NodeLogViewFolderstruct
            // 
            this.NodeLogViewFolderstruct.Expanded = true;
            this.NodeLogViewFolderstruct.Name = "NodeLogViewFolderstruct";
            this.NodeLogViewFolderstruct.Text = "Folderstructure";
            // 
            // NodeDatabase
            // 
            this.NodeDatabase.Expanded = true;
            this.NodeDatabase.Name = "NodeDatabase";
            this.NodeDatabase.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.NodeDatabaseGeneral,
            this.NodeDatabaseFiles});
            this.NodeDatabase.Text = "<b>Database</b>";
            // 
            // NodeDatabaseGeneral
            // 
            this.NodeDatabaseGeneral.Name = "NodeDatabaseGeneral";
            this.NodeDatabaseGeneral.Text = "General";
            this.NodeDatabaseGeneral.Visible = false;
            // 
            // NodeDatabaseFiles
            // 
            this.NodeDatabaseFiles.Name = "NodeDatabaseFiles";
            this.NodeDatabaseFiles.Text = "Files";
            // 
            // NodeLastLogging
            // 
            this.NodeLastLogging.Expanded = true;
            this.NodeLastLogging.Name = "NodeLastLogging";
            this.NodeLastLogging.Text = "<b>Last Logging</b>";
            // 
            // NodeScreenshotFull
            // 
            this.NodeScreenshotFull.CheckBoxVisible = true;
            this.NodeScreenshotFull.Checked = true;
            this.NodeScreenshotFull.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NodeScreenshotFull.Expanded = true;
            this.NodeScreenshotFull.Name = "NodeScreenshotFull";
            this.NodeScreenshotFull.Text = "<b>Full Screenshot</b>";
            // 
            // NodeScreenshotApp
            // 
            this.NodeScreenshotApp.CheckBoxVisible = true;
            this.NodeScreenshotApp.Checked = true;
            this.NodeScreenshotApp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NodeScreenshotApp.Name = "NodeScreenshotApp";
            this.NodeScreenshotApp.Text = "<b>App Screenshot</b>";
            // 
            // NodeSummary
            // 
            this.NodeSummary.Expanded = true;
            this.NodeSummary.Name = "NodeSummary";
            this.NodeSummary.Text = "<b>Summary Report</b>";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // InfoText
            // 
            this.InfoText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InfoText.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.InfoText.Border.Class = "TextBoxBorder";
            this.InfoText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.InfoText.DisabledBackColor = System.Drawing.SystemColors.Window;
            this.InfoText.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.InfoText.Location = new System.Drawing.Point(173, 154);
            this.InfoText.Multiline = true;
            this.InfoText.Name = "InfoText";
            // 
            // 
            // 
            this.InfoText.PreventEnterBeep = true;
            this.InfoText.ReadOnly = true;
            this.InfoText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.InfoText.Size = new System.Drawing.Size(671, 311);
            this.InfoText.TabIndex = 19;
            this.InfoText.Visible = false;
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX2.Location = new System.Drawing.Point(756, 471);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(75, 23);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX2.TabIndex = 0;
            this.buttonX2.Text = "Cancel";
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonX1.Image = Resources.send;
            this.buttonX1.ImageTextSpacing = 10;
            this.buttonX1.Location = new System.Drawing.Point(573, 471);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(177, 23);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem3,
            this.buttonItem1,
            this.buttonItem2});
            this.buttonX1.TabIndex = 22;
            this.buttonX1.Text = "<b>SEND MAIL REPORT</b>";
            this.buttonX1.Click += new System.EventHandler(this.ButtonSendClick);
            // 
            // buttonItem1
            // 
            this.buttonItem1.GlobalItem = false;
            this.buttonItem1.Image = Resources.disk;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "Save Report";
            this.buttonItem1.Click += new System.EventHandler(this.SaveReportClick);
            // 
            // buttonItem2
            // 
            this.buttonItem2.GlobalItem = false;
            this.buttonItem2.Image = Resources.copy_edit;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "Copy Report";
            this.buttonItem2.Click += new System.EventHandler(this.CopyReportClick);
            // 
            // Picture
            // 
            this.Picture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Picture.Location = new System.Drawing.Point(173, 64);
            this.Picture.Name = "Picture";
            this.Picture.Size = new System.Drawing.Size(671, 401);
            this.Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Picture.TabIndex = 21;
            this.Picture.TabStop = false;
            // 
            // Restart
            // 
            this.Restart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // 
            // 
            this.Restart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Restart.Location = new System.Drawing.Point(540, 471);
            this.Restart.Name = "Restart";
            this.Restart.Size = new System.Drawing.Size(27, 23);
            this.Restart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.Restart.TabIndex = 23;
            this.Restart.Text = "Restart the Application";
            this.Restart.Visible = false;
            // 
            // Status
            // 
            this.Status.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // 
            // 
            this.Status.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Status.Location = new System.Drawing.Point(12, 471);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(522, 23);
            this.Status.TabIndex = 24;
            this.Status.Text = "N/A";
            this.Status.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(799, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // MailLabel
            // 
            // 
            // 
            // 
            this.MailLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MailLabel.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.MailLabel.Location = new System.Drawing.Point(180, 70);
            this.MailLabel.Name = "MailLabel";
            this.MailLabel.Size = new System.Drawing.Size(539, 23);
            this.MailLabel.TabIndex = 26;
            this.MailLabel.Text = "Please enter your<b> E-Mail address</b>";
            // 
            // UserTextLabel
            // 
            // 
            // 
            // 
            this.UserTextLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.UserTextLabel.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.UserTextLabel.Location = new System.Drawing.Point(180, 125);
            this.UserTextLabel.Name = "UserTextLabel";
            this.UserTextLabel.Size = new System.Drawing.Size(651, 23);
            this.UserTextLabel.TabIndex = 27;
            this.UserTextLabel.Text = "Please enter some <b>details how to reproduce the problem</b>";
            // 
            // EMail
            // 
            this.EMail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EMail.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.EMail.Border.Class = "TextBoxBorder";
            this.EMail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.EMail.DisabledBackColor = System.Drawing.SystemColors.Window;
            this.EMail.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.EMail.Location = new System.Drawing.Point(173, 99);
            this.EMail.Name = "EMail";
            // 
            // 
            // 
            this.EMail.PreventEnterBeep = true;
            this.EMail.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.EMail.Size = new System.Drawing.Size(671, 20);
            this.EMail.TabIndex = 28;
            this.EMail.Visible = false;
            // 
            // buttonItem3
            // 
            this.buttonItem3.Image = Resources.send;
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.Text = "Send Web Report";
            this.buttonItem3.Click += new System.EventHandler(this.buttonSendWeb);
            // 
            // SupportDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(843, 500);
            this.Controls.Add(this.EMail);
            this.Controls.Add(this.UserTextLabel);
            this.Controls.Add(this.MailLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Status);
            this.Controls.Add(this.Restart);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.InfoText);
            this.Controls.Add(this.Picture);
            this.Controls.Add(this.Tree);
            this.Controls.Add(this.Header);
            this.Name = "SupportDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Support Dialog";
            ((System.ComponentModel.ISupportInitialize)(this.Tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
