/*
 * Runs a launcher window that checks for patches through a native core library and then lets the
 * user play or install them. The constructor picks a resource set for the UI culture and starts
 * two BackgroundWorkers together. The patch worker (DoPatch) reads launcher.xml and the registry,
 * connects to the core, enumerates patches into mContentArray, and publishes milestones 25, 50, 75
 * and 100 in mPatchProgress. The progress worker steps the bar toward that value and stops at 100
 * or when mErrorClose is set. Its completion handler, on the UI thread, then offers the update,
 * calls DownloadItems, disconnects and closes. The two workers share state only through these
 * fields.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Launcher
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        #region DLL IMPORTS

        // Core library must be present in the 'core' subdirectory of the executable's directory

        [DllImport("core\\EACore.dll", EntryPoint = "Connect3", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool fdDMConnect3(out E_CONNECT_COMMAND_RESPONSE eResponse_ret,
                                                       [In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sCoreServerAddr,
                                                       [In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sUILocale,
                                                       [In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sAvailPatchManifestLocale,
                                                       [In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sClientName,
                                                       out Int64 rllClientGUID_ret_opt,
                                                       [In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sSupportedTasks,
                                                       [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sConnectionStateItemHandle_ret_opt,
                                                       Int32 iConnectionStateItemHandleMaxLen_opt,
                                                       fdDMOnDisconnectCallBack fOnCloseCB);
        /// <summary>
        /// Called after a failed connect or enumeration, when the completion handler finishes, on
        /// Play and again on window closing, so it may run more than once in a session.
        /// </summary>
        [DllImport("core\\EACore.dll", EntryPoint = "Disconnect", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool fdDMDisconnect();
        /// <summary>
        /// Used only by DownloadItems, which passes a manifest of installItem elements and reads
        /// eResponse_ret to decide success.
        /// </summary>
        [DllImport("core\\EACore.dll", EntryPoint = "ItemInstallStartBatch", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool fdDMItemInstallStartBatch([In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sUserName,
														[In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sInstallContentManifestXML,
														out E_INSTALL_COMMAND_RESPONSE eResponse_ret,
														Int64 ulWaitForPID_opt,
														[In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sOnFinishCmdLine_opt);
        [DllImport("core\\EACore.dll", EntryPoint = "IsConnected", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool fdDMIsConnected();
        /// <summary>
        /// The caller supplies the output buffer and its maximum length; DoPatch passes a
        /// StringBuilder whose fixed capacity equals iAvailPatchesXMLMaxLen.
        /// </summary>
        [DllImport("core\\EACore.dll", EntryPoint = "ItemEnumPatches", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool fdDMItemEnumPatches([In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sUserName,
                                                          [In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sContentId,
                                                          [In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sVersion,
                                                          [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder sAvailPatchesXML_ret,
                                                          Int32 iAvailPatchesXMLMaxLen);
        
        // User Defined Variables
        public enum E_CONNECT_COMMAND_RESPONSE
        {
            /// <summary>
            /// Numbering starts at 1, so the members are 1 to 4; DoPatch receives this value but
            /// decides only on the bool return.
            /// </summary>
            CCR_SUCCESS = 1,
            CCR_SUCCESS_LOCKED,
            CCR_ERROR,
            CCR_ERROR_LOCKED_OUT
        }
        /// <summary>
        /// Each value is the character code of its letter, so casting a member to char gives that
        /// letter back.
        /// </summary>
        public enum E_CONTENT_TYPE
        {
            CT_UNKNOWN			= '?',
            CT_GAME				= 'G',
            CT_PATCH			= 'P',
            CT_MICROCONTENT		= 'M',
            CT_GENERIC			= 'X'
        }
        /// <summary>
        /// Values run 0 to 4; DownloadItems counts a batch as started only when the core answers
        /// INCR_WAITING.
        /// </summary>
        public enum E_INSTALL_COMMAND_RESPONSE
        {
            INCR_UNKNOWN = 0,
            INCR_READY,
            INCR_STARTED,
            INCR_WAITING,
            INCR_ERROR
        }
        /// <summary>
        /// Native code calls back through this delegate type; OnCloseCallback is the only target
        /// wired in DoPatch.
        /// </summary>
        public delegate void fdDMOnDisconnectCallBack();

        #endregion

        #region Declared Variables

        /// <summary>
        /// These are filled from the first matching element of launcher.xml in DoPatch, before any
        /// core call.
        /// </summary>
        private string g_sDMServerAddr;
        private string g_sUILocale;
        private string g_sAPMLocale;
        private string g_sContentId;
        /// <summary>
        /// Sent to ItemEnumPatches as the current version and shown as the argument of
        /// CREATE_UPDATE_TEXT1 in the update prompt.
        /// </summary>
        private string g_sVersion;

        /// <summary>
        /// Both workers are taken from the window's resources by key; the progress worker only
        /// animates the bar, and the patch worker does the checking.
        /// </summary>
        private BackgroundWorker mBackgroundWorkerProgress;
        private BackgroundWorker mBackgroundWorkerPatch;

        /// <summary>
        /// Set on the UI thread when the patch worker completes, whether DoPatch succeeded or not;
        /// the progress completion handler acts only once this is true.
        /// </summary>
        private bool mPatchCompleted;
        /// <summary>
        /// Last milestone reached by DoPatch (25, 50, 75 or 100); the progress loop reports at most
        /// one step beyond it.
        /// </summary>
        private int mPatchProgress;
        /// <summary>
        /// True when the last parse produced at least one item; it decides whether the update
        /// prompt appears.
        /// </summary>
        private bool mPatchAvailable;
        /// <summary>
        /// Set by each DoPatch failure that should end the launcher; the progress worker stops on
        /// it, and its completion handler closes the window.
        /// </summary>
        private bool mErrorClose;

        // Kept here so that the callback handed to Connect3 is not collected while the core holds it.
        private fdDMOnDisconnectCallBack mOnCloseCallback;

        /// <summary>
        /// One patch offered by the core, built by ParseEnumPatchResponse from a child of a
        /// matching patchTarget element.
        /// </summary>
        public class ContentItem
        {
            public E_CONTENT_TYPE m_eType;
            public string m_sUserName;
            public string m_sContentId;
            public string m_sParentContentId;
            public string m_sDesc;
            public string m_PatchItemVersion;
            public bool m_bRequiredPatch;

            /// <summary>
            /// Initializes a new instance of the <see cref="ContentItem"/> class.
            /// </summary>
            public ContentItem()
            {
                // These defaults mark an item as unknown and optional until parsing fills it in.
                this.m_eType = E_CONTENT_TYPE.CT_UNKNOWN;
                this.m_bRequiredPatch = false;
            }
        }

        /// <summary>
        /// Chosen by SetupLanguageResource; GetString reads every UI string through it, so it must
        /// be set before any lookup.
        /// </summary>
        public System.Resources.ResourceManager myResourceManager;

        /// <summary>
        /// Filled by ParseEnumPatchResponse and read by the completion handler and DownloadItems;
        /// DoPatch clears it before each parse.
        /// </summary>
        private List<ContentItem> mContentArray = new List<ContentItem>();

        #endregion

        public Window1()
        {
            InitializeComponent();

            // Make sure there is a value set for our localization
            this.SetupLanguageResource();

            // Set the Text from the localize strings
            Title = GetString("CREATE_UPDATER_TITLE");
            // Like the title, this lookup needs myResourceManager, so SetupLanguageResource must
            // stay ahead of both.
            PlayButton.Content = GetString("CREATE_PLAY_BUTTON");

            // FindResource throws when the key is missing, and the as-cast yields null if the
            // resource is not a BackgroundWorker.
            mBackgroundWorkerProgress = this.FindResource("backgroundWorkerProgress") as BackgroundWorker;
            mBackgroundWorkerPatch = this.FindResource("backgroundWorkerPatch") as BackgroundWorker;

            // Center the Window on the Primary Screen
            int intPrimaryScreenHeight = (int)SystemParameters.PrimaryScreenHeight;
            int intPrimaryScreenWidth = (int)SystemParameters.PrimaryScreenWidth;

            // Integer centering: a 1080-pixel screen and a 301-pixel window give (1080 - 301) / 2
            // = 389 after truncation.
            Top = (int)(intPrimaryScreenHeight - Height) / 2;
            Left = (int)(intPrimaryScreenWidth - Width) / 2;

            //runs the background worker to update the progress bar
            mBackgroundWorkerProgress.RunWorkerAsync();

            //runs the background worker to check and apply patches
            mBackgroundWorkerPatch.RunWorkerAsync();
        }

        /// <summary>
        /// Target of the disconnect callback given to Connect3; it takes no action when the core
        /// invokes it.
        /// </summary>
        public void OnCloseCallback()
        {
        }

        /// <summary>
        /// Looks for a resource set named after the UI culture's IETF tag, so de-DE gives
        /// Launcher.Properties.UserMessages_de-DE, and falls back to
        /// Launcher.Properties.UserMessages when a probe lookup throws.
        /// </summary>
        public void SetupLanguageResource()
        {
            Assembly asm = this.GetType().Assembly;

            myResourceManager = new System.Resources.ResourceManager("Launcher.Properties.UserMessages_" + 
                Thread.CurrentThread.CurrentUICulture.IetfLanguageTag, asm);

            // Make sure the string manager loaded properly
            bool bIsResourceManagerOk = true;
            // Only an exception triggers the fallback; a lookup that merely returns null leaves
            // the culture-specific manager in place.
            try
            {
                // Make sure a basic string returns
                this.GetString("CREATE_ERROR1");
            }
            catch
            {
                bIsResourceManagerOk = false;
            }

            // Load the default Language
            if (!bIsResourceManagerOk)
            {
                myResourceManager = new System.Resources.ResourceManager("Launcher.Properties.UserMessages", asm);
            }
        }

        /// <summary>
        /// Always passes the thread's current UI culture, so the ResourceManager applies its usual
        /// culture fallback within whichever base name was chosen.
        /// </summary>
        public string GetString(string lStringID)
        {
            return this.myResourceManager.GetString(lStringID, Thread.CurrentThread.CurrentUICulture);
        }

        /* Disconnects from the Core when the user closes Create Updater
        */
        public void Launcher_Closing(Object sender, CancelEventArgs e)
        {
            // Stop the Core connection from within here
            try
            {
                // The close goes ahead even when this throws, because the handler never sets
                // e.Cancel; the error is only shown.
                fdDMDisconnect();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(String.Format(GetString("CREATE_ERROR3"), ex.Message), GetString("CREATE_ERROR_HEADER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

        }

        /* 'Play' button click event handler
        */
        public void Play_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                // Started by bare file name, so the result depends on the working directory, which
                // DoPatch requires to be the install path plus pc.
                Process.Start("CreateGame.exe");
                // Reached only if the start succeeded; a failure skips disconnect and close and
                // leaves the window open with CREATE_ERROR4.
                fdDMDisconnect();
                Close();
            }
            catch (Exception ex)
            {    
                System.Windows.Forms.MessageBox.Show(String.Format(GetString("CREATE_ERROR4"), ex.Message), GetString("CREATE_ERROR_HEADER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Starts both workers again without resetting mPatchProgress, mPatchCompleted or the
        /// flags, so a rerun begins from their current values.
        /// </summary>
        public void Patch_Click(Object sender, RoutedEventArgs e)
        {
            mBackgroundWorkerProgress.RunWorkerAsync();
            mBackgroundWorkerPatch.RunWorkerAsync();
        }

        /// <summary>
        /// Advances the bar one percent per 25 ms tick, but only while the step does not pass
        /// mPatchProgress.
        /// </summary>
        void BackgroundWorkerProgress_DoWork(object sender, DoWorkEventArgs e)
        {
            // we want to go up to 100 %, advancing only as far as the patch progress allows
            for (int i = 1; i <= 100; )
            {
                //report the progress in percent
                mBackgroundWorkerProgress.ReportProgress(i);

                // Checked after each report so that an error in DoPatch ends the loop within one
                // tick; the completion handler then sees mErrorClose and closes.
                if (mErrorClose)
                {
                    mBackgroundWorkerProgress.CancelAsync();
                    return;
                }

                //our sleep timer
                System.Threading.Thread.Sleep(25);

                // With mPatchProgress at 25, i reaches 26 and holds there, reporting 26 each tick
                // until the next milestone; at 100, i becomes 101 and the loop ends, so a full run
                // takes at least about 2.5 seconds.
                if (i <= mPatchProgress)
                {
                    i++;
                }
            }            
        }

        /// <summary>
        /// Raised after the progress loop ends, on the thread that started the worker, here the UI
        /// thread.
        /// </summary>
        void BackgroundWorkerProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                // There is no return after Close(), so the checks below still run afterwards.
                if (mErrorClose)
                {
                    Close();
                }

                // Acts only if the patch worker's own completion has already set this flag;
                // otherwise the handler does nothing more.
                if (mPatchCompleted)
                {
                    PlayButton.IsEnabled = true;

                    // A failed connect or enumeration leaves this false, so those cases also reach
                    // the else branch with the check-completed text.
                    if (mPatchAvailable)
                    {
                        string msg = null;

                        if (mContentArray != null)
                        {
                            // The loop leaves msg holding the version of the last item in the
                            // list.
                            foreach (ContentItem item in this.mContentArray)
                            {
                                msg = item.m_PatchItemVersion;
                            }
                        }
                        
                        // The prompt joins two formatted strings, the current version from
                        // launcher.xml and the version found above; Yes means download.
                        if (System.Windows.Forms.MessageBox.Show( String.Format(GetString("CREATE_UPDATE_TEXT1"), this.g_sVersion) + "\n" + 
                                             String.Format(GetString("CREATE_UPDATE_TEXT2"), msg), GetString("CREATE_UPDATER_TITLE"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // DownloadItems reads mContentArray itself; a false result only adds a
                            // warning, and the launcher disconnects and closes either way.
                            if (!DownloadItems(mContentArray))
                            {
                                System.Windows.Forms.MessageBox.Show(String.Format(GetString("CREATE_ERROR3"), "ItemInstallStartBatch"), GetString("CREATE_ERROR_HEADER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            }
                            fdDMDisconnect();
                            Close();
                        }
                        else
                        {
                            // Declining disconnects but keeps the window open with Play enabled.
                            fdDMDisconnect();
                            OutputText.Text = GetString("CREATE_PROGRESS3"); //Check completed;
                        }
                    }
                    else
                    {
                        fdDMDisconnect();
                        OutputText.Text = GetString("CREATE_PROGRESS3"); //Check completed;
                    }                            
                    
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(String.Format(GetString("CREATE_ERROR3"), ex.Message), GetString("CREATE_ERROR_HEADER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Runs on the UI thread, so setting the bar's value here is allowed.
        /// </summary>
        void BackgroundWorkerProgress_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //set the property of the UI element progressbar
            UpdateProgress.Value = e.ProgressPercentage;
        }

        void BackgroundWorkerPatch_DoWork(object sender, DoWorkEventArgs e)
        {
            DoPatch();
        }

        /// <summary>
        /// Set whether DoPatch finished normally or returned early, since every return path ends
        /// the worker.
        /// </summary>
        void BackgroundWorkerPatch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mPatchCompleted = true;
        }

        /// <summary>
        /// Maps the milestone to a status line: 25 and 50 show CREATE_PROGRESS1, while 75 and 100
        /// show CREATE_PROGRESS2, including the 100 sent after a failed connect or enumeration.
        /// </summary>
        void BackgroundWorkerPatch_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int i = e.ProgressPercentage;

            if (i >= 75)
            {
                OutputText.Text = GetString("CREATE_PROGRESS2");
            }
            else if (i >= 0)
            {
                OutputText.Text = GetString("CREATE_PROGRESS1");
            }
        }

        /// <summary>
        /// Runs on the patch worker thread; every early return sets either mErrorClose or
        /// mPatchProgress to 100, which is what lets the progress loop end.
        /// </summary>
        public void DoPatch()
        {
            //
            // Making sure an instance of the Updater isn't already running
            //
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                // More than one process with this name, this one included, means another copy is
                // running; this copy quits without a message.
                mErrorClose = true;
                mBackgroundWorkerPatch.CancelAsync();
                return;
            }

            //
            // Read Install Directory from Registry
            //
            RegistryKey regKeyJTT = Registry.LocalMachine.OpenSubKey("Software\\EA Play\\Create\\");

            //
            // Check that the game is installed
            //
            if (regKeyJTT == null)
            {
                // A missing install key means the software is not installed, so CREATE_ERROR1 is
                // shown and the launcher closes.
                System.Windows.Forms.MessageBox.Show(GetString("CREATE_ERROR1"), GetString("CREATE_ERROR_HEADER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                mErrorClose = true;
                mBackgroundWorkerPatch.CancelAsync();
                return;
            }

            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, DTDs or entities referenced from launcher.xml are not fetched.
                xDoc.XmlResolver = null;
                // Loaded from the working directory; only the first element of each tag is used.
                xDoc.Load("launcher.xml");
                XmlElement rootNode = xDoc.DocumentElement;
                XmlNodeList nodeListServerAddr = rootNode.GetElementsByTagName("server_addr");
                // A missing tag makes Item(0) null, so InnerText throws and the catch below
                // reports it.
                this.g_sDMServerAddr = nodeListServerAddr.Item(0).InnerText;
                XmlNodeList nodeListUiLocale = rootNode.GetElementsByTagName("ui_locale");
                this.g_sUILocale = nodeListUiLocale.Item(0).InnerText;
                XmlNodeList nodeListApmLocale = rootNode.GetElementsByTagName("apm_locale");
                this.g_sAPMLocale = nodeListApmLocale.Item(0).InnerText;
                XmlNodeList nodeListContentId = rootNode.GetElementsByTagName("content_id");
                this.g_sContentId = nodeListContentId.Item(0).InnerText;
                XmlNodeList nodeListVersion = rootNode.GetElementsByTagName("version");
                this.g_sVersion = nodeListVersion.Item(0).InnerText;                
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(String.Format(GetString("CREATE_ERROR3"), ex.Message), GetString("CREATE_ERROR_HEADER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // The registry key is closed on this path too, because the normal close happens
                // only after the directory check.
                regKeyJTT.Close();
                mErrorClose = true;
                mBackgroundWorkerPatch.CancelAsync();
                return;
            }

            //
            // Check if Launcher is In the right folder
            //
            object installDir = regKeyJTT.GetValue("Install Dir");
            regKeyJTT.Close();
            // This is a plain string comparison, so case and trailing separators matter: an
            // Install Dir value of Root\ requires the working directory to be exactly Root\pc. A
            // missing value skips the check.
            if( installDir != null && installDir.ToString() + "pc" != Directory.GetCurrentDirectory())
            {
                System.Windows.Forms.MessageBox.Show(String.Format(GetString("CREATE_ERROR2"), installDir.ToString() + "pc"), GetString("CREATE_ERROR_HEADER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                mErrorClose = true;
                mBackgroundWorkerPatch.CancelAsync();
                return;
            }            

            // First milestone, reached once the local checks pass; the bar may now advance to 26.
            mPatchProgress = 25;
            mBackgroundWorkerPatch.ReportProgress(mPatchProgress);

            try
            {
                E_CONNECT_COMMAND_RESPONSE eConnResponse;
                Int64 rllClientGUID_ret_opt = 0;			// not-needed, but must be passed in.
                // The handle buffer holds 21 characters, while 20 is passed as the maximum length
                // below.
                StringBuilder sConnectionStateItemHandle_ret = new StringBuilder(21, 21);
                mOnCloseCallback = new fdDMOnDisconnectCallBack(OnCloseCallback);
                // Server address and both locales come from launcher.xml; the client name is fixed
                // and the supported task list is empty.
                bool bCoreConnect = fdDMConnect3(out eConnResponse, new StringBuilder(g_sDMServerAddr), new StringBuilder(g_sUILocale),
                                                   new StringBuilder(g_sAPMLocale), new StringBuilder("Create"), out rllClientGUID_ret_opt,
                                                   new StringBuilder(""), sConnectionStateItemHandle_ret, 20, mOnCloseCallback);

                // Failure is not fatal: jumping to 100 finishes the bar and, with mPatchAvailable
                // false, the run ends with the check-completed text.
                if (!bCoreConnect)
                {
                    mPatchProgress = 100;
                    mBackgroundWorkerPatch.ReportProgress(mPatchProgress);
                    fdDMDisconnect();

                    return;
                }

                mPatchProgress = 50;
                mBackgroundWorkerPatch.ReportProgress(mPatchProgress);

                // 8 * 1024 = 8192 characters; the same number is the buffer's fixed capacity and
                // the length limit passed to the core.
                int iAvailPatchesXMLMaxLen = 8 * 1024;
                StringBuilder sAvailPatchesXML = new StringBuilder(iAvailPatchesXMLMaxLen, iAvailPatchesXMLMaxLen);

                // An empty user name plus the content id and version from launcher.xml select
                // which patches are listed.
                bCoreConnect = fdDMItemEnumPatches(new StringBuilder(""), new StringBuilder(g_sContentId), new StringBuilder(g_sVersion),
                                                     sAvailPatchesXML, iAvailPatchesXMLMaxLen);

                string sAvailPatchesXML_l = sAvailPatchesXML.ToString();

                if (!bCoreConnect)
                {
                    mPatchProgress = 100;
                    mBackgroundWorkerPatch.ReportProgress(mPatchProgress);
                    fdDMDisconnect();

                    return;
                }

                mPatchProgress = 75;
                mBackgroundWorkerPatch.ReportProgress(mPatchProgress);

                // ParseEnumPatchResponse appends to mContentArray and hands the same list back
                // through out, so clearing first keeps items from an earlier run out of this
                // result.
                this.mContentArray.Clear();
                ParseEnumPatchResponse(g_sContentId, sAvailPatchesXML_l, out this.mContentArray);

                // Any parsed item, required or not, marks updates as available.
                if(this.mContentArray != null && this.mContentArray.Count == 0)
                {
                    mPatchAvailable = false;
                }
                else
                {
                    mPatchAvailable = true;
                }

                mPatchProgress = 100;
                mBackgroundWorkerPatch.ReportProgress(mPatchProgress);
           
            }
            catch (Exception ex)
            {
                // Reached for failures such as malformed patch XML or a core library that cannot
                // be loaded; unlike a failed call, this closes the launcher through mErrorClose.
                System.Windows.Forms.MessageBox.Show(String.Format(GetString("CREATE_ERROR3"), ex.Message), GetString("CREATE_ERROR_HEADER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                mErrorClose = true;
                return;
            } 	
        }

        /// <summary>
        /// Walks every patchTarget element under the root and, for each whose TargetContentId
        /// equals sContentId, turns each child node into a CT_PATCH ContentItem appended to
        /// mContentArray. Example: a root with UserName="null" holding patchTarget
        /// TargetContentId="C", with one child PatchContentId="P1" Version="2" Required="1", parsed
        /// for C, yields one item with an empty user name, id P1, version 2, required.
        /// </summary>
        public bool ParseEnumPatchResponse(string sContentId, string sAvailPatchesXML, out List<ContentItem> aContentArray)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            // Setting InnerXml parses the text and throws on malformed input, which DoPatch
            // catches.
            xDoc.InnerXml = sAvailPatchesXML;
            XmlElement rootNode = xDoc.DocumentElement;
            // GetAttribute returns an empty string when the attribute is absent; the literal
            // "null" is mapped to empty further down.
            string nodeUserName = rootNode.GetAttribute("UserName");

            // Matches patchTarget elements at any depth below the root, not only direct children.
            XmlNodeList nodeListPatchTargets = rootNode.GetElementsByTagName("patchTarget");
            if (nodeListPatchTargets.Count != 0)
            {

            	foreach(XmlNode patchTargetChild in nodeListPatchTargets)
			    {
                    string sParentContentId = null;

				    foreach(XmlAttribute attribute in patchTargetChild.Attributes)
				    {
					    if(attribute.Name == "TargetContentId")
					    {
                            sParentContentId = attribute.Value;
					    }

				    }

                    // Targets without a TargetContentId keep null here and never match a content
                    // id read from launcher.xml.
                    if(sParentContentId == sContentId)
                    {

                        // Enumerating an XmlNode yields its child nodes, and each becomes one
                        // item.
                        foreach(XmlNode patchItem in patchTargetChild)
                        {

                            ContentItem contentItem = new ContentItem();
                            contentItem.m_eType = E_CONTENT_TYPE.CT_PATCH;
                            contentItem.m_sUserName = nodeUserName;
                            if (contentItem.m_sUserName == "null")
                            {
                                contentItem.m_sUserName = "";
                            }
                            contentItem.m_sParentContentId = sParentContentId;

							foreach(XmlAttribute attribute in patchItem.Attributes)
						    {
							    if(attribute.Name == "PatchContentId")
							    {
                                    contentItem.m_sContentId = attribute.Value;
							    }
                                if(attribute.Name == "Description")
							    {
                                    contentItem.m_sDesc = attribute.Value;	
							    }
								// Only the exact value "1" marks a patch as required; any other
								// value leaves it optional.
								if(attribute.Name == "Required")
							    {
									contentItem.m_bRequiredPatch = (attribute.Value == "1");
							    }
                                if(attribute.Name == "Version")
						        {
                                    contentItem.m_PatchItemVersion = attribute.Value;
                                }				
							}
                            // Items go straight into the field; the out parameter is set to that
                            // same list at the end.
                            mContentArray.Add(contentItem);
                        }					
                    }
                }
            }

        	aContentArray = mContentArray;
        	
        	// Returns true whenever parsing completes; errors surface only as exceptions.
        	return true;
        }

        /// <summary>
        /// Builds the install manifest from mContentArray: items P1 and P2 give
        /// &lt;installItems&gt;&lt;installItem ContentId="P1"/&gt;&lt;installItem
        /// ContentId="P2"/&gt;&lt;/installItems&gt;.
        /// </summary>
        public bool DownloadItems(List<ContentItem> aContentArray)
        {
            string sInstallContentManifestXML = "<installItems>";
            int iInstallItemCount = 0;
            if (mContentArray != null)
            {
                foreach (ContentItem item in this.mContentArray)
                {
                    sInstallContentManifestXML += "<installItem ContentId=\"" + item.m_sContentId + "\"/>";
                    iInstallItemCount++;
                }
            }
            sInstallContentManifestXML += "</installItems>";

            // An empty list returns false without calling the core.
            if (iInstallItemCount == 0)
            {
                return false;
            }

            string launcherName = Process.GetCurrentProcess().ProcessName;
			E_INSTALL_COMMAND_RESPONSE eStatusCode;
			// Passes this process's id as the wait-for-PID argument and its process name as the
			// on-finish command line.
			if (!fdDMItemInstallStartBatch(new StringBuilder(""), new StringBuilder(sInstallContentManifestXML), out eStatusCode,
												 Process.GetCurrentProcess().Id, new StringBuilder(launcherName)))
			{
                return false;
			}

            // A true return from the core is not enough on its own; only INCR_WAITING counts as
            // success.
            return (eStatusCode == E_INSTALL_COMMAND_RESPONSE.INCR_WAITING);
        }
    }
}
