/*
 * Shows a workspace as a three-level tree in an MDI tool window and connects it to the spectrum
 * windows (FormMain) that open its records. Level 0 is the workspace root, whose Tag is the
 * Workspace. Level 1 holds one node per Session, with the Session as Tag and stored back in
 * Session.Node. Level 2 holds one node per record file, with a RecordNodeInfo as Tag. Most
 * handlers act on tvWorkspace.SelectedNode and choose what to do from its Level, and UpdateUI must
 * run after any change so the toolbar state and the root caption stay current. Dirty state
 * combines the Workspace's own flag with unsaved user data in every open FormMain, and saving
 * writes that user data before the workspace file.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using Util;


   
namespace birdcall
{
	public class FormWorkspace : Form
	{
		/// <summary>
		/// Current workspace. LoadWorkspace reads m_ws.Sessions directly, so it must be assigned
		/// before the form loads or before the Workspace setter runs.
		/// </summary>
		private Workspace m_ws;
        /// <summary>
        /// Root node from the latest LoadWorkspace. UpdateUI writes its caption, and removing all
        /// sessions clears its children while keeping the node itself.
        /// </summary>
        private TreeNode m_rootNode;
        /// <summary>
        /// Nothing in this class assigns this private field, so opening a record always goes
        /// through the branch that reuses an existing FormMain.
        /// </summary>
        private Boolean m_SingleWindowMode = true;


        /// <summary>
        /// Host window. OpenNewMainForm reads the species database from it, and the close button
        /// asks it to hide this window.
        /// </summary>
        public FormMDIMain MdiMainForm
        { get; set; }

		/// <summary>
		/// Sets toolbar state from the selection. On the root, only Refresh is enabled. On a
		/// session, Edit, Delete and Refresh are enabled. On a record, or with no selection, all
		/// three are disabled. Save and Reload are enabled only while IsDirty() is true.
		/// </summary>
		private void UpdateUI()
		{
			TreeNode selected_node = this.tvWorkspace.SelectedNode;		
			TreeNode root = this.tvWorkspace.TopNode;
			
			if( m_rootNode != null && m_ws != null )
            {
                // The root node is created with no text, so this line is the only place that gives
                // it a caption.
                m_rootNode.Text = "Workspace - " + m_ws.Name;
			}
			
			if( selected_node != null &&	
				(selected_node.Level == 0 || selected_node.Level == 1))
			{
				this.toolStripButtonEdit.Enabled = (selected_node.Level == 1);
				this.toolStripButtonDelete.Enabled = (selected_node.Level == 1);
				this.toolStripButtonRefresh.Enabled = true;
			} else {
				this.toolStripButtonEdit.Enabled = false;
				this.toolStripButtonDelete.Enabled = false;
				this.toolStripButtonRefresh.Enabled = false;			
			}		
			bool isDirty = IsDirty();
			this.toolStripButtonSave.Enabled = isDirty;
			this.toolStripButtonReloadWs.Enabled = isDirty;
		}
		
		/// <summary>
		/// Assigning a workspace rebuilds the whole tree at once, so any previous nodes and
		/// selection are lost.
		/// </summary>
		public Workspace Workspace {
			get {
				return m_ws;
			}
			set {
				m_ws = value;
				this.LoadWorkspace();
			}
		}

        /// <summary>
        /// Returns true if the workspace itself is dirty, or if any FormMain among the MDI siblings
        /// has unsaved user data. Sibling windows are checked only when the workspace is clean and
        /// MdiParent is set. A null workspace always gives false.
        /// </summary>
        public bool IsDirty() 
        {
            bool isDirty = false;
            if (m_ws != null)
            {
                isDirty = m_ws.IsDirty();
                if (isDirty == false && MdiParent != null)
                {
                    foreach (Form frm in MdiParent.MdiChildren)
                    {
                        if (frm.GetType() == typeof(FormMain))
                        {
                            if (((FormMain)frm).IsUserDataDirty())
                            {
                                isDirty = true;
                                break;
                            }
                        }
                    }
                }
            }
            return isDirty;
        }

        #region TreeView
		/// <summary>
		/// Each value is a position in imageListTreeViewIcons, so the order here must match the
		/// order of images there (0 through 6). Reordering either one shows the wrong icons.
		/// </summary>
		public enum TreeIconIdx
		{
			eIconIdxWrokspace = 0, 
			eIconIdxSession,
			eIconIdxRecordInit,
			eIconIdxRecordEdit,
			eIconIdxRecordFinish,
            eIconIdxSessionWorking,
            eIconIdxSessionFinish
		}
        #endregion
		
		public FormWorkspace()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			this.InitializeComponent();
		}
		
		/// <summary>
		/// Turns an icon enum value into the ImageList index that TreeNode.ImageIndex expects.
		/// </summary>
		private int GetIconIdx(TreeIconIdx name)
		{
			return (int)name;
		}
		
		/// <summary>
		/// Fills the tree with ten fixed sessions of ten records each. Unlike the nodes built by
		/// LoadWorkspace, these nodes have no Tag.
		/// </summary>
		private void LoadTestData()
		{
			TreeNode root_node = new TreeNode("Root");
			
			this.tvWorkspace.BeginUpdate();
			this.tvWorkspace.Nodes.Clear();
			
			root_node.ImageIndex = GetIconIdx(TreeIconIdx.eIconIdxWrokspace);
			root_node.SelectedImageIndex = GetIconIdx(TreeIconIdx.eIconIdxWrokspace);
			this.tvWorkspace.Nodes.Add(root_node);

			for( int i=0; i<10; ++i ) {
				TreeNode session_node = new TreeNode(string.Format("Session {0}", i));
				root_node.Nodes.Add(session_node);
				session_node.ImageIndex = GetIconIdx(TreeIconIdx.eIconIdxSession);
				session_node.SelectedImageIndex = GetIconIdx(TreeIconIdx.eIconIdxSession);
				
				for( int j=0; j<10; ++j ) {
					TreeNode record_node = new TreeNode();
					record_node.Text = string.Format("Record {0}", j);
					record_node.ImageIndex = GetIconIdx(TreeIconIdx.eIconIdxRecordInit);
					record_node.SelectedImageIndex = GetIconIdx(TreeIconIdx.eIconIdxRecordInit);
					session_node.Nodes.Add(record_node);
				}				
			}
			
			this.tvWorkspace.EndUpdate();
		}		


		/// <summary>
		/// Applies view settings, builds the tree and attaches the tree and closing handlers.
		/// LoadWorkspace runs here again even if the Workspace setter already ran it.
		/// </summary>
		void FormWorkspace_Load(object sender, EventArgs e)
		{
			this.tvWorkspace.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvWorkspace.ShowRootLines = false;
			LoadWorkspace();
			this.tvWorkspace.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvWorkspace_NodeMouseClick);
			this.tvWorkspace.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvWorkspace_NodeMouseDoubleClick);
			this.tvWorkspace.AfterSelect += new TreeViewEventHandler(this.tvWorkspace_AfterSelect);
			this.tvWorkspace.Click += new System.EventHandler(this.tvWorkspace_Click);
            this.FormClosing += new FormClosingEventHandler(FormWorkspace_FormClosing);
		}

        /// <summary>
        /// Prompts only when IsDirty() is true. Yes saves, and the close is cancelled if the save
        /// fails or the user cancels its file dialog, because SaveWorkspace then returns false. No
        /// closes without saving. Cancel keeps the window open.
        /// </summary>
        void FormWorkspace_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsDirty())
            {
                DialogResult ret = MessageBox.Show("Workspace is not saved. Save it now ?", "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (ret == DialogResult.Yes)
                {
                    if ( SaveWorkspace() == false )
                    {
                        e.Cancel = true;
                    }
                }
                else
                    if (ret == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
            }
        }

		void tvWorkspace_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Finds the FormMain whose WaveFileName exactly equals the given path, or returns null. It
		/// needs MdiParent to be set.
		/// </summary>
		private FormMain FindOpenedMainForm(string record)
		{
			foreach( Form frm in MdiParent.MdiChildren ) {
				if( frm.GetType() == typeof(FormMain) &&
				    ((FormMain)frm).WaveFileName == record )
				{
					return ((FormMain)frm);
				}
			}
			return null;
		}
		
		/// <summary>
		/// Acts only on a record node (level 2). If the record is already open, that window is
		/// activated. Otherwise, in single-window mode, the record loads into an existing FormMain,
		/// or a new one is created if none exists.
		/// </summary>
		private void OpenSelectedRecordNodeSpectrum()
		{
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node!=null && node.Level == 2 ) {					

				RecordNodeInfo info = (RecordNodeInfo)node.Tag;
				string file_name = info.full_path;
				
				FormMain frmMain = null;
				
				// A missing file triggers the message box below instead of opening a window.
				if(System.IO.File.Exists(file_name) )
				{
					foreach( Form frm in MdiParent.MdiChildren ) {
						frmMain = FindOpenedMainForm(file_name);
						if( frmMain != null )
							break;
					}

                    if (frmMain == null)
                    {
                        // not found

                        bool openStyleSingleWindow = this.m_SingleWindowMode;
                        // Single-window mode: reuse an existing spectrum window instead of opening
                        // another.
                        if (openStyleSingleWindow)
                        {
                            // 找到一个主窗口
                            foreach (Form frm in MdiParent.MdiChildren)
                            {
                                // No break follows, so the last FormMain in MdiChildren order is
                                // the one reused.
                                if (frm.GetType() == typeof(FormMain))
                                {
                                    frmMain = (FormMain)frm;
                                }
                            }
                            if (frmMain == null) // 没找到主窗口
                            {
                                OpenNewMainForm(file_name);
                            }
                            else
                            {
                                // The next record is set before the file opens, so the window
                                // already knows its successor when loading finishes.
                                frmMain.NextRecordWaveFileName = GetNextRecord(file_name);
                                frmMain.OpenWaveFile(file_name);
                            }
                        }
                        else // 多窗口打开
                        {
                            OpenNewMainForm(file_name);
                        }
                    }
                    else
                    {
                        frmMain.Activate();
                    }
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(
						string.Format("Record file {0} not exist !", file_name), 
						"File not found", 
						System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Hand );
				}
			}
		}
		
		void tvWorkspace_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			OpenSelectedRecordNodeSpectrum();
		}

		/// <summary>
		/// Returns the path of the record that follows the given one, in the tree order of its
		/// session node. The session is found by exact string equality between the record's
		/// directory and SessionPath. For records a, b, c, passing b returns c. Passing c returns
		/// null, and so does a record with no matching session or a session without a node.
		/// </summary>
		private string GetNextRecord(string record)
		{
			bool found = false;
			
			foreach(Session s in m_ws.Sessions) {
				if( Path.GetDirectoryName(record) == s.SessionPath ) {
					TreeNode session_node = s.Node;
					if( session_node == null ) break;
					foreach(TreeNode node in session_node.Nodes) {
						if( found ) {
							RecordNodeInfo info = (RecordNodeInfo)node.Tag;
							return info.full_path;
						}
						if( ((RecordNodeInfo)node.Tag).full_path == record ) {
							found = true;
						}
					}
					// Only the first matching session is searched, whether or not the record was
					// found in it.
					break;
				}
			}
			return null;
		}

		/// <summary>
		/// Creates a spectrum window as an MDI sibling and loads the record into it. Only windows
		/// created here subscribe to the status-changed and go-next events handled below.
		/// </summary>
		private void OpenNewMainForm(string record)
		{
			FormMain frmMain = new FormMain();
			frmMain.MdiParent = MdiParent;
            frmMain.Species = this.MdiMainForm.Species;
			frmMain.Show();

			frmMain.NextRecordWaveFileName = GetNextRecord(record);
			frmMain.OpenWaveFile(record);
			frmMain.RecordWorkStatusChangedEvent += new FormMain.RecordWorkStatusChangedEventHandler(frm_RecordWorkStatusChangedEvent);
			frmMain.GoNextEvent += new FormMain.GoNextEventHandler(this.frm_GoNextEvent);
		}

		/// <summary>
		/// Moves the window that raised the event (sender) to the next record in the session. If
		/// that record is already open in another window, that window is activated instead. At the
		/// end of the session, nothing happens.
		/// </summary>
		void frm_GoNextEvent(object sender, string record)
		{
            string rec = GetNextRecord(record);
            if (rec != null)
            {
                FormMain frmMain = FindOpenedMainForm(rec);
                if (frmMain == null)
                {
                    // 未打开此波形 , 在当前的主窗口打开
                    frmMain = (FormMain)sender;
                    frmMain.NextRecordWaveFileName = GetNextRecord(rec);
                    frmMain.OpenWaveFile(rec);
                    // Playback is reset because the same window is reused for a different file.
                    frmMain.ResetPlayPosition();
                }
                else
                {
                    frmMain.Activate();
                }
            }
		}
		
		/// <summary>
		/// The status argument is not read. Instead, the icons of every record in the session are
		/// recomputed from each record's stored setting.
		/// </summary>
		void frm_RecordWorkStatusChangedEvent(object sender, string record, RecordWorkStatus status)
		{
			foreach(Session s in m_ws.Sessions) {
				if( Path.GetDirectoryName(record) == s.SessionPath ) {
					TreeNode session_node = s.Node;
					if( session_node == null ) break;					
					UpdateSessionTreeIcons(session_node);
					break;
				}
			}			
		}

		/// <summary>
		/// A right-click first selects the clicked node, because the context menu handlers work on
		/// SelectedNode, not on the clicked node. Each level gets its own menu.
		/// </summary>
		void tvWorkspace_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if( e.Button == MouseButtons.Right ) {
				tvWorkspace.SelectedNode = e.Node;
				TreeNode node = tvWorkspace.SelectedNode;
				if( node != null ) {
					if( node.Level == 0 ) {
						this.contextMenuStripPopWs.Show(tvWorkspace, e.X, e.Y);
					} else if( node.Level == 1 ) {
						this.contextMenuStripPopSs.Show(tvWorkspace, e.X, e.Y);
					} else if( node.Level == 2 ) {
						Session s = (Session)node.Parent.Tag;
						// Tier1 report export is disabled for sessions in recorder mode.
						this.saveTier1ReportCSVToolStripMenuItem.Enabled = ( s.Mode != SessionMode.eModeRecorder );
						this.contextMenuStripPopRs.Show(tvWorkspace, e.X, e.Y);
					}
				}
			}
		}
		
		/// <summary>
		/// Loads each record's stored setting to choose its icon and count it by status. A record
		/// with any status other than the four listed keeps the initial icon and is not counted.
		/// </summary>
		private void UpdateSessionTreeIcons(TreeNode session_node)
		{
			int cnt_init = 0;
			int cnt_edit = 0;
			int cnt_finish = 0;
			
			foreach(TreeNode n in session_node.Nodes) {
				RecordSetting setting = RecordSetting.LoadForRecord(((RecordNodeInfo)n.Tag).full_path);
				TreeIconIdx icon_idx = TreeIconIdx.eIconIdxRecordInit;
				switch(setting.WorkStatus) {
					case RecordWorkStatus.eRecordEdited:
					icon_idx = TreeIconIdx.eIconIdxRecordEdit;
					++cnt_edit;
					break;
					
					case RecordWorkStatus.eRecordFinish:
					icon_idx = TreeIconIdx.eIconIdxRecordFinish;
					++cnt_finish;
					break;
					
					case RecordWorkStatus.eRecordNew:
					case RecordWorkStatus.eRecordViewed:
					++cnt_init;
					break;					
				}
				
				n.ImageIndex = GetIconIdx(icon_idx);
				n.SelectedImageIndex = GetIconIdx(icon_idx);
			}
			
			// Session icon rules: any edited record gives Working; all counted records finished
			// gives Finish; otherwise the plain session icon. Example: 2 finished and 1 new gives
			// cnt_edit=0, cnt_finish=2, cnt_init=1, so the plain icon stays. With 3 finished and 0
			// new, the icon is Finish.
			TreeIconIdx session_icon_idx = TreeIconIdx.eIconIdxSession;
			if( cnt_edit == 0 ) {
				if(cnt_finish == 0) {
					session_icon_idx = TreeIconIdx.eIconIdxSession;
				} else {
					if( cnt_init == 0 ) {
						session_icon_idx = TreeIconIdx.eIconIdxSessionFinish;
					}
				}
			} else {
				session_icon_idx = TreeIconIdx.eIconIdxSessionWorking;
			}
			
			session_node.ImageIndex = GetIconIdx(session_icon_idx);
			session_node.SelectedImageIndex = GetIconIdx(session_icon_idx);			
		}
		
		/// <summary>
		/// Adds one child node per path from s.GetRecords(), in the order returned, with the file
		/// name as text and the full path in the Tag. It then sets the icons of all the records and
		/// of the session.
		/// </summary>
		private void FillRecordNodes(Session s, TreeNode session_node)
		{			
			foreach(String record in s.GetRecords()) {
				RecordNodeInfo info = new RecordNodeInfo();
				info.full_path = record;
				info.name = Path.GetFileName(record);
				TreeNode record_node = new TreeNode(info.name);
				record_node.Tag = info;
				session_node.Nodes.Add(record_node);
			}
			
			UpdateSessionTreeIcons(session_node);
		}
		
		private TreeNode TreeViewInsertSession(TreeNode root_node, Session s)
		{
			TreeNode session_node = new TreeNode(s.Name);
			session_node.Tag = s;
			
			session_node.ImageIndex = GetIconIdx(TreeIconIdx.eIconIdxSession);
			session_node.SelectedImageIndex = GetIconIdx(TreeIconIdx.eIconIdxSession);
			
			root_node.Nodes.Add(session_node);
			// The back-reference is stored before the records are filled. GetNextRecord,
			// RefreshSession and AddSession all find the session's node through it.
			s.Node = session_node;
			FillRecordNodes(s, session_node);
			return session_node;
		}
		
		/// <summary>
		/// Rebuilds the whole tree from m_ws. Sessions whose folder no longer exists are reported
		/// and then dropped from the workspace, while every existing one gets a session node with
		/// its records. The tree is fully expanded.
		/// </summary>
		private void LoadWorkspace()
		{			
            this.tvWorkspace.BeginUpdate();
            this.tvWorkspace.Nodes.Clear();
			
			TreeNode root_node = new TreeNode();
			root_node.Tag = m_ws;
			
			root_node.ImageIndex = GetIconIdx(TreeIconIdx.eIconIdxWrokspace);
			root_node.SelectedImageIndex = GetIconIdx(TreeIconIdx.eIconIdxWrokspace);
			m_rootNode = root_node;
			this.tvWorkspace.Nodes.Add(root_node);
			
			// Missing sessions are collected and removed only after the loop, because removing
			// them from Sessions while it is being enumerated would break the foreach.
			Collection<Session> not_exist_sessions = new Collection<Session>();
			foreach(Session s in m_ws.Sessions) {
				if (Directory.Exists(s.SessionPath))
                {
                    Util.DBG.Print("Start adding session: {0}", s.SessionPath);
					TreeViewInsertSession(root_node, s);
                    Util.DBG.Print("Finish adding session: {0}", s.SessionPath);
				}
				else
				{					
					System.Windows.Forms.MessageBox.Show("Session path '" + s.SessionPath + "' does not exist,\r\n\r\n" +
					                                     "will be removed from workspace '" + m_ws.Name + "'.", 
					                                     "Session not found", 
					                                     System.Windows.Forms.MessageBoxButtons.OK, 
					                                     System.Windows.Forms.MessageBoxIcon.Information);
					not_exist_sessions.Add(s);
				}
			}
				
			this.tvWorkspace.ExpandAll();
			this.tvWorkspace.EndUpdate();
			
			// This runs after EndUpdate, so the message boxes in the loop above appear while the
			// tree is still suspended.
			foreach(Session s in not_exist_sessions) {
				m_ws.RemoveSession(s);
			}

			
			UpdateUI();
		}

		/// <summary>
		/// Fills the info panel for the selected level. Workspace: name only. Session: mode, path,
		/// and location and comment when they are not empty. Record: mode from its parent session,
		/// plus operator and reviewer from the record's stored setting when they are not empty.
		/// </summary>
		private void tvWorkspace_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node != null ) {
				if( node.Level == 0 ) {
					Workspace ws = (Workspace)node.Tag;
					this.labelInfoTitle.Text = "Workspace: " + ws.Name;
					this.labInfo.Text = "";
				} else if( node.Level == 1 ) {
					Session s = (Session)node.Tag;
					this.labelInfoTitle.Text = s.Name;
					this.labInfo.Text = "Mode: " + new SessionModeMap(s.Mode).ToString() + "\r\n";
					this.labInfo.Text += "Path: " + s.SessionPath + "\r\n";
					if( s.GeoLocation.Length > 0 ) {
						this.labInfo.Text += "Location: " + s.GeoLocation + "\r\n";
					}
					if( s.Comment.Length > 0 ) {
						this.labInfo.Text += "Comment: " + s.Comment;
					}			
				} else if( node.Level == 2 ) {
					this.labelInfoTitle.Text = node.Text;
					RecordNodeInfo info = (RecordNodeInfo)node.Tag;
					
					Session s = (Session)node.Parent.Tag;
					RecordSetting setting = RecordSetting.LoadForRecord(info.full_path);
					this.labInfo.Text = "Mode: " + new SessionModeMap(s.Mode).ToString() + "\r\n";
					if( setting.Operator.Length > 0 ) {
						this.labInfo.Text += "Operator: " + setting.Operator + "\r\n";
					}
					if( setting.Reviewer.Length > 0 ) {
						this.labInfo.Text += "Reviewer: " + setting.Reviewer;
					}
				} else {
					this.labelInfoTitle.Text = "";
					this.labInfo.Text = "";
				}
			}
			UpdateUI();
		}

		private void toolStripButtonClose_Click(object sender, EventArgs e)
		{
			this.MdiMainForm.ShowWorkspace(false);
		}
		
		private void addToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddSession();
		}
		
		/// <summary>
		/// Lets the user pick a folder and adds it as a session. If the folder is already in the
		/// workspace, its existing node is selected instead of being added twice.
		/// </summary>
		private void AddSession()
		{
			if( this.folderBrowserDialogSession.ShowDialog() == DialogResult.OK ) {
				string SelectedSessionPath = this.folderBrowserDialogSession.SelectedPath;
            
                // A drive root such as C:\ has an empty name, so it is rejected as a session
                // folder.
                if (Path.GetFileNameWithoutExtension(SelectedSessionPath) == "")
                {
                    MessageBox.Show("A Session folder must be selected.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (m_ws.FindSession(SelectedSessionPath) == null)
                    {
                        Session s = m_ws.AddSession(SelectedSessionPath);
                        if (s != null)
                        {
                            // Nodes[0] is the workspace root.
                            TreeNode node = TreeViewInsertSession(this.tvWorkspace.Nodes[0], s);
                            if (node != null)
                            {
                                tvWorkspace.SelectedNode = node;
                            }
                        }
                    }
                    else
                    {
                        Session s = m_ws.FindSession(SelectedSessionPath);
                        if (s != null && s.Node != null)
                        {
                            tvWorkspace.SelectedNode = s.Node;
                        }
                    }                    
                }
				UpdateUI();
			}
		}

		/// <summary>
		/// The toolbar button always goes through SaveWorkspace, which shows the file dialog only
		/// when the workspace has no usable file yet.
		/// </summary>
		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			SaveWorkspace(SaveWorkspaceOption.eWorkspaceSave);
		}

        /// <summary>
        /// Writes each open FormMain's user data. This runs before the workspace file is saved, so
        /// the workspace and the per-record data are written together.
        /// </summary>
        private void SaveRecords()
        {
            foreach (Form frm in MdiParent.MdiChildren)
            {
                if (frm.GetType() == typeof(FormMain))
                {
                    ((FormMain)frm).SaveUserData();
                }
            }
        }

		public enum SaveWorkspaceOption
		{
			eWorkspaceSave = 0,
			eWorkspaceSaveAs = 1,
		};

        /// <summary>
        /// Shows a file dialog when the workspace is new, when Save As is requested, or when its
        /// file no longer exists. Otherwise it saves quietly to the current file. It returns false
        /// if the dialog is cancelled or the save fails. UpdateUI runs on every path so the Save
        /// button follows the new dirty state.
        /// </summary>
        public bool SaveWorkspace(SaveWorkspaceOption option = SaveWorkspaceOption.eWorkspaceSave)
        {
            bool ret = false;
            if (m_ws.IsNew() || option == SaveWorkspaceOption.eWorkspaceSaveAs  || (File.Exists(m_ws.Filename) == false))
            {
				SaveFileDialog saveDlg= new SaveFileDialog();              
				saveDlg.Title = option==SaveWorkspaceOption.eWorkspaceSave ? "Save Workspace" : "Save Workspace As";
				saveDlg.FileName = m_ws.Name;
				saveDlg.AddExtension = true;
				saveDlg.Filter = "Workspace file (*.ws)|*.ws";
				saveDlg.InitialDirectory = BirdcallConfig.AppConfig.Instance.LastWorkspacePath;
				if(saveDlg.ShowDialog()==DialogResult.OK){
					string file_path= saveDlg.FileName;
					// The chosen path is stored before Save so the workspace writes to the new
					// location.
					m_ws.Filename = file_path;

                    SaveRecords();

					ret = m_ws.Save();
					if( ret ) {
						System.Windows.Forms.MessageBox.Show(
							"Workspace saved to: " + file_path, 
							"Information", 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Information );
					} else {
						System.Windows.Forms.MessageBox.Show(
							"Fail to save workspace.", 
							"ERROR", 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Error );
					}
				}
            }
            else
            {
                SaveRecords();

                ret = m_ws.Save();
            }
            
            UpdateUI();
			return ret;
		}

		private void toolStripButtonAdd_Click(object sender, EventArgs e)
		{
			AddSession();
		}

		/// <summary>
		/// Only session nodes can be removed. The session leaves the workspace and its node leaves
		/// the tree. UpdateUI runs for any selected node.
		/// </summary>
		private void RemoveSelectedNode()
		{
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node != null ) {
				if( node.Level == 1 ) {
					Session s = (Session)node.Tag;
					m_ws.RemoveSession(s);
					node.Tag = null;
					node.Remove();
				}
				UpdateUI();
			}
		}
		
		private void toolStripButtonDelete_Click(object sender, EventArgs e)
		{
			RemoveSelectedNode();
		}

		private void removeAllSessionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The loop runs over a copy of the list because RemoveSession changes m_ws.Sessions
			// while it is being enumerated.
			foreach(Session s in new List<Session>(m_ws.Sessions)) {
				m_ws.RemoveSession(s);
			}
			m_rootNode.Nodes.Clear();
			UpdateUI();
		}
		
		/// <summary>
		/// Rebuilds one session's record nodes from its folder contents. A session without a tree
		/// node is skipped.
		/// </summary>
		private void RefreshSession(Session s)
		{			
			TreeNode session_node = s.Node;
			if( session_node == null ) return;

			tvWorkspace.BeginUpdate();
			session_node.Nodes.Clear();
			FillRecordNodes(s, session_node);
			tvWorkspace.EndUpdate();
			
			UpdateUI();
		}
		
		private void RefreshSelectedNode()
		{
			RefreshNode(this.tvWorkspace.SelectedNode);
		}
		
		/// <summary>
		/// Root refreshes every session and a session node refreshes itself. A record node does
		/// nothing.
		/// </summary>
		private void RefreshNode(TreeNode node)
		{
			if( node != null ) {
				if( node.Level == 0 ) {
					foreach(Session s in this.m_ws.Sessions) {
						RefreshSession(s);
					}
				} else if(node.Level == 1) {
					Session s = (Session)node.Tag;
					RefreshSession(s);					
				}
			}
		}
		
		/// <summary>
		/// The tree is cleared before m_ws.Reload, so no node keeps pointing at a session from
		/// before the reload. LoadWorkspace then builds a fresh tree.
		/// </summary>
		public void ReloadWorkspace()
		{
			tvWorkspace.BeginUpdate();
			tvWorkspace.Nodes.Clear();
			tvWorkspace.EndUpdate();
			m_ws.Reload();
			LoadWorkspace();
		}

		private void refreshRecordsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RefreshSelectedNode();
		}
		
		/// <summary>
		/// Does the same as refreshing the selected node. The root is the selected node when this
		/// menu opens, so all sessions are refreshed.
		/// </summary>
		private void refreshAllSessionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RefreshSelectedNode();
		}
		
		private void toolStripButtonRefresh_Click(object sender, EventArgs e)
		{
			RefreshSelectedNode();
		}

		private void toolStripButtonReloadWs_Click(object sender, EventArgs e)
		{
			ReloadWorkspace();
		}
		
		/// <summary>
		/// Opens the session editor modally for a selected session node. If the user confirms, the
		/// node text is updated to the possibly renamed session.
		/// </summary>
		private void EditSelected()
		{
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node != null ) {
				if( node.Level == 1 ) {
					Session s = (Session)node.Tag;
					if( s!=null ) {
						using( FormEditSession frmEdit = new FormEditSession(s) ) {
							if( frmEdit.ShowDialog() == System.Windows.Forms.DialogResult.OK ) {
								node.Text = s.Name;
								// Setting the selection to null and back makes AfterSelect run
								// again, so the info panel shows the edited values. Reassigning
								// the same node would not raise the event.
								this.tvWorkspace.SelectedNode = null;
								this.tvWorkspace.SelectedNode = node;
							}
						}
					}
				}                
			}			
		}
		
		private void editSessionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EditSelected();
		}
		
		private void toolStripButtonEdit_Click(object sender, EventArgs e)
		{
			EditSelected();
		}
		
		private void timerUpdate_Tick(object sender, EventArgs e)
		{
		}

		private void toolStripWorkspace_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{

		}

		/// <summary>
		/// The species database is read from the MDI parent cast to FormMDIMain. OpenNewMainForm
		/// reads it through MdiMainForm instead.
		/// </summary>
		private BirdDatabase.BirdDb GetSpecies()
		{
            return ((FormMDIMain)this.MdiParent).Species;
		}

        /// <summary>
        /// Record-level summary CSV. The report needs both the parent session (from
        /// node.Parent.Tag) and the record's RecordNodeInfo.
        /// </summary>
        private void toolStripMenuItemSaveCSV_Click(object sender, EventArgs e)
        {
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node != null ) {
				if( node.Level == 2 ) {
                    BaReport report = new BaReport(GetSpecies());
                    Session s = (Session)node.Parent.Tag;
					RecordNodeInfo info = (RecordNodeInfo)node.Tag;
                    report.BuildRecordSummaryReport(s, info);
				}
			}
        }

        private void toolStripMenuItemSaveBirdcallsDetailCSV_Click(object sender, EventArgs e)
        {
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node != null ) {
				if( node.Level == 2 ) {
                    BaReport report = new BaReport(GetSpecies());
					RecordNodeInfo info = (RecordNodeInfo)node.Tag;
					Session s = (Session)node.Parent.Tag;
                    report.BuildRecordDetailReport(s, info);
				}
			}
        }

        /// <summary>
        /// Builds the report over the whole workspace, whatever node is selected.
        /// </summary>
        private void saveAllBirdCallsCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BaReport report = new BaReport(GetSpecies());
            report.BuildWorkspaceReport(this.m_ws);
        }

		private void openRecordToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenSelectedRecordNodeSpectrum();
		}
        
		private void saveTier1ReportCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node != null ) {
				if( node.Level == 2 ) {
                    BaReport report = new BaReport(GetSpecies());
					RecordNodeInfo info = (RecordNodeInfo)node.Tag;
					Session s = (Session)node.Parent.Tag;
                    report.BuildRecordTier1Report(s, info);
				}
			}
		}
		
		/// <summary>
		/// Exports a session as a .bcl zip. The dialog starts in the session folder's parent, with
		/// the folder name plus .bcl as the default file name. The report writes index.html and its
		/// files into a fresh random temp folder, the top-level files there are zipped flat with an
		/// empty archive path, and the temp folder is then deleted.
		/// </summary>
		private void exportCollectionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node != null ) {
				if( node.Level == 1 ) {
					Session s = (Session)node.Tag;
					if( s!=null ) {
						SaveFileDialog saveDlg= new SaveFileDialog();              
						saveDlg.Title = "Export bird call lib (view only)";
						saveDlg.FileName = Path.GetFileName(s.SessionPath) + ".bcl";
						saveDlg.AddExtension = true;
						saveDlg.Filter = "Bird Call Lib file (*.bcl)|*.bcl";
						saveDlg.InitialDirectory = Path.GetFullPath(Path.Combine(s.SessionPath, "../"));
						if(saveDlg.ShowDialog()==DialogResult.OK){
							string filepath = saveDlg.FileName;
							
							BaReport report = new BaReport(GetSpecies());
							
							string dirname = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
							Directory.CreateDirectory(dirname);
							DBG.Print("tmp dir: {0}", dirname);
							report.ExportSessionLib(s, Path.Combine(dirname, "index.html"));
							using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile()) {
								foreach (string fname in Directory.GetFiles(dirname, "*.*") ) {
									DBG.Print("adding {0} to archive.", fname);
									zip.AddFile(fname,"");
								}
								zip.Save(filepath);
							}
							Directory.Delete(dirname,true);
							System.Windows.Forms.MessageBox.Show(
								"Export birdcall lib to \"" + saveDlg.FileName + "\" complete.", 
								"Information", 
								System.Windows.Forms.MessageBoxButtons.OK, 
								System.Windows.Forms.MessageBoxIcon.Information );
						}
					}
				}
			}		
		}
		
		/// <summary>
		/// Shows the wave export dialog modally for the selected session and disposes it when it
		/// closes.
		/// </summary>
		private void exportSyntheticWaveFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node != null ) {
				if( node.Level == 1 ) {
					Session s = (Session)node.Tag;
					if( s!=null ) {
						FormExport frmExport = new FormExport();
						frmExport.Species = GetSpecies();
						frmExport.Session = s;
						frmExport.ShowDialog();
						frmExport.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Session-level CSV report, available only from a session node.
		/// </summary>
		private void saveSessionReportCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode node = this.tvWorkspace.SelectedNode;
			if( node != null ) {
				if( node.Level == 1 ) {
					BaReport report = new BaReport(GetSpecies());
					Session s = (Session)node.Tag;
					report.BuildSessionReport(s);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout: a toolbar above a horizontal split, with the tree on top and two
		/// info labels below, plus one context menu per tree level. The image list is loaded in the
		/// same order as TreeIconIdx.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkspace));
			this.spMain = new System.Windows.Forms.SplitContainer();
			this.tvWorkspace = new System.Windows.Forms.TreeView();
			this.imageListTreeViewIcons = new System.Windows.Forms.ImageList(this.components);
			this.labInfo = new System.Windows.Forms.Label();
			this.labelInfoTitle = new System.Windows.Forms.Label();
			this.toolStripWorkspace = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonReloadWs = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
			this.contextMenuStripPopWs = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.refreshAllSessionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeAllSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAllBirdCallsCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.folderBrowserDialogSession = new System.Windows.Forms.FolderBrowserDialog();
			this.contextMenuStripPopSs = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.editSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.refreshRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.exportCollectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timerUpdate = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStripPopRs = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSaveBirdcallsDetailCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSaveCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.saveTier1ReportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportSyntheticWaveFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveSessionReportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.spMain)).BeginInit();
			this.spMain.Panel1.SuspendLayout();
			this.spMain.Panel2.SuspendLayout();
			this.spMain.SuspendLayout();
			this.toolStripWorkspace.SuspendLayout();
			this.contextMenuStripPopWs.SuspendLayout();
			this.contextMenuStripPopSs.SuspendLayout();
			this.contextMenuStripPopRs.SuspendLayout();
			this.SuspendLayout();
			// 
			// spMain
			// 
			this.spMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.spMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spMain.Location = new System.Drawing.Point(0, 25);
			this.spMain.Name = "spMain";
			this.spMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.spMain.Panel1.Controls.Add(this.tvWorkspace);
			this.spMain.Panel2.Controls.Add(this.labInfo);
			this.spMain.Panel2.Controls.Add(this.labelInfoTitle);
			this.spMain.Size = new System.Drawing.Size(335, 492);
			this.spMain.SplitterDistance = 388;
			this.spMain.TabIndex = 0;
			// 
			// tvWorkspace
			// 
			this.tvWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvWorkspace.ImageIndex = 3;
			this.tvWorkspace.ImageList = this.imageListTreeViewIcons;
			this.tvWorkspace.Location = new System.Drawing.Point(0, 0);
			this.tvWorkspace.Name = "tvWorkspace";
			this.tvWorkspace.SelectedImageIndex = 3;
			this.tvWorkspace.Size = new System.Drawing.Size(333, 386);
			this.tvWorkspace.TabIndex = 0;
			this.tvWorkspace.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvWorkspace_AfterSelect);
			// 
			// imageListTreeViewIcons
			// 
			this.imageListTreeViewIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeViewIcons.ImageStream")));
			this.imageListTreeViewIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTreeViewIcons.Images.SetKeyName(0, "application-view-tile.png");
			this.imageListTreeViewIcons.Images.SetKeyName(1, "folder-2.png");
			this.imageListTreeViewIcons.Images.SetKeyName(2, "audio-volume-high-4.png");
			this.imageListTreeViewIcons.Images.SetKeyName(3, "cd-edit.png");
			this.imageListTreeViewIcons.Images.SetKeyName(4, "dialog-accept.png");
			this.imageListTreeViewIcons.Images.SetKeyName(5, "folder-edit.png");
			this.imageListTreeViewIcons.Images.SetKeyName(6, "folder-heart.png");
			// 
			// labInfo
			// 
			this.labInfo.AutoEllipsis = true;
			this.labInfo.AutoSize = true;
			this.labInfo.Location = new System.Drawing.Point(18, 24);
			this.labInfo.Name = "labInfo";
			this.labInfo.Size = new System.Drawing.Size(59, 13);
			this.labInfo.TabIndex = 2;
			this.labInfo.Text = "Information";
			// 
			// labelInfoTitle
			// 
			this.labelInfoTitle.AutoSize = true;
			this.labelInfoTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInfoTitle.Location = new System.Drawing.Point(7, 9);
			this.labelInfoTitle.Name = "labelInfoTitle";
			this.labelInfoTitle.Size = new System.Drawing.Size(120, 13);
			this.labelInfoTitle.TabIndex = 1;
			this.labelInfoTitle.Text = "Selected Node Title";
			// 
			// toolStripWorkspace
			// 
			this.toolStripWorkspace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButtonAdd,
				this.toolStripButtonSave,
				this.toolStripButtonReloadWs,
				this.toolStripButtonEdit,
				this.toolStripButtonDelete,
				this.toolStripButtonRefresh,
				this.toolStripButtonClose});
			this.toolStripWorkspace.Location = new System.Drawing.Point(0, 0);
			this.toolStripWorkspace.Name = "toolStripWorkspace";
			this.toolStripWorkspace.Size = new System.Drawing.Size(335, 25);
			this.toolStripWorkspace.TabIndex = 1;
			this.toolStripWorkspace.Text = "toolStrip1";
			this.toolStripWorkspace.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripWorkspace_ItemClicked);
			// 
			// toolStripButtonAdd
			// 
			this.toolStripButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAdd.Image = global::birdcall.Properties.Resources.edit_add_3;
			this.toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAdd.Name = "toolStripButtonAdd";
			this.toolStripButtonAdd.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAdd.Text = "Add Session";
			this.toolStripButtonAdd.ToolTipText = "Add Session";
			this.toolStripButtonAdd.Click += new System.EventHandler(this.toolStripButtonAdd_Click);
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSave.Image = global::birdcall.Properties.Resources.document_save_5;
			this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSave.Text = "Save Workspace";
			this.toolStripButtonSave.ToolTipText = "Save Workspace";
			this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			// 
			// toolStripButtonReloadWs
			// 
			this.toolStripButtonReloadWs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonReloadWs.Image = global::birdcall.Properties.Resources.document_revert_4;
			this.toolStripButtonReloadWs.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonReloadWs.Name = "toolStripButtonReloadWs";
			this.toolStripButtonReloadWs.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonReloadWs.Text = "Reload Workspace";
			this.toolStripButtonReloadWs.Click += new System.EventHandler(this.toolStripButtonReloadWs_Click);
			// 
			// toolStripButtonEdit
			// 
			this.toolStripButtonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonEdit.Image = global::birdcall.Properties.Resources.edit_4;
			this.toolStripButtonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonEdit.Name = "toolStripButtonEdit";
			this.toolStripButtonEdit.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonEdit.Text = "Edit";
			this.toolStripButtonEdit.ToolTipText = "Edit Selected";
			this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
			// 
			// toolStripButtonDelete
			// 
			this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDelete.Image = global::birdcall.Properties.Resources.edit_delete_7;
			this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDelete.Name = "toolStripButtonDelete";
			this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDelete.Text = "Remove Selected";
			this.toolStripButtonDelete.ToolTipText = "Remove Selected";
			this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
			// 
			// toolStripButtonRefresh
			// 
			this.toolStripButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRefresh.Image = global::birdcall.Properties.Resources.arrow_refresh;
			this.toolStripButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
			this.toolStripButtonRefresh.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonRefresh.Text = "Refresh";
			this.toolStripButtonRefresh.ToolTipText = "Refresh";
			this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
			// 
			// toolStripButtonClose
			// 
			this.toolStripButtonClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonClose.Image = global::birdcall.Properties.Resources.edit_delete_6;
			this.toolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonClose.Name = "toolStripButtonClose";
			this.toolStripButtonClose.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonClose.Text = "toolStripButton4";
			this.toolStripButtonClose.ToolTipText = "Hide workspace window (Ctrl+I)";
			this.toolStripButtonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
			// 
			// contextMenuStripPopWs
			// 
			this.contextMenuStripPopWs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.addSessionToolStripMenuItem,
				this.refreshAllSessionsToolStripMenuItem,
				this.removeAllSessionToolStripMenuItem,
				this.saveAllBirdCallsCSVToolStripMenuItem});
			this.contextMenuStripPopWs.Name = "contextMenuStripPop";
			this.contextMenuStripPopWs.Size = new System.Drawing.Size(187, 92);
			// 
			// addSessionToolStripMenuItem
			// 
			this.addSessionToolStripMenuItem.Image = global::birdcall.Properties.Resources.edit_add_3;
			this.addSessionToolStripMenuItem.Name = "addSessionToolStripMenuItem";
			this.addSessionToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.addSessionToolStripMenuItem.Text = "Add Session";
			this.addSessionToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
			// 
			// refreshAllSessionsToolStripMenuItem
			// 
			this.refreshAllSessionsToolStripMenuItem.Image = global::birdcall.Properties.Resources.arrow_refresh;
			this.refreshAllSessionsToolStripMenuItem.Name = "refreshAllSessionsToolStripMenuItem";
			this.refreshAllSessionsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.refreshAllSessionsToolStripMenuItem.Text = "Refresh All Sessions";
			this.refreshAllSessionsToolStripMenuItem.Click += new System.EventHandler(this.refreshAllSessionsToolStripMenuItem_Click);
			// 
			// removeAllSessionToolStripMenuItem
			// 
			this.removeAllSessionToolStripMenuItem.Image = global::birdcall.Properties.Resources.edit_delete_7;
			this.removeAllSessionToolStripMenuItem.Name = "removeAllSessionToolStripMenuItem";
			this.removeAllSessionToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.removeAllSessionToolStripMenuItem.Text = "Remove All Sessions";
			this.removeAllSessionToolStripMenuItem.Click += new System.EventHandler(this.removeAllSessionToolStripMenuItem_Click);
			// 
			// saveAllBirdCallsCSVToolStripMenuItem
			// 
			this.saveAllBirdCallsCSVToolStripMenuItem.Image = global::birdcall.Properties.Resources.document_save_5;
			this.saveAllBirdCallsCSVToolStripMenuItem.Name = "saveAllBirdCallsCSVToolStripMenuItem";
			this.saveAllBirdCallsCSVToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.saveAllBirdCallsCSVToolStripMenuItem.Text = "Save All Birdcalls CSV";
			this.saveAllBirdCallsCSVToolStripMenuItem.Click += new System.EventHandler(this.saveAllBirdCallsCSVToolStripMenuItem_Click);
			// 
			// contextMenuStripPopSs
			// 
			this.contextMenuStripPopSs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.editSessionToolStripMenuItem,
				this.removeSessionToolStripMenuItem,
				this.refreshRecordsToolStripMenuItem,
				this.toolStripSeparator2,
				this.exportCollectionToolStripMenuItem,
				this.exportSyntheticWaveFileToolStripMenuItem,
				this.saveSessionReportCSVToolStripMenuItem});
			this.contextMenuStripPopSs.Name = "contextMenuStripPopSs";
			this.contextMenuStripPopSs.Size = new System.Drawing.Size(227, 164);
			// 
			// editSessionToolStripMenuItem
			// 
			this.editSessionToolStripMenuItem.Image = global::birdcall.Properties.Resources.edit_4;
			this.editSessionToolStripMenuItem.Name = "editSessionToolStripMenuItem";
			this.editSessionToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.editSessionToolStripMenuItem.Text = "Edit Session";
			this.editSessionToolStripMenuItem.Click += new System.EventHandler(this.editSessionToolStripMenuItem_Click);
			// 
			// removeSessionToolStripMenuItem
			// 
			this.removeSessionToolStripMenuItem.Image = global::birdcall.Properties.Resources.edit_delete_7;
			this.removeSessionToolStripMenuItem.Name = "removeSessionToolStripMenuItem";
			this.removeSessionToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.removeSessionToolStripMenuItem.Text = "Remove Session";
			this.removeSessionToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
			// 
			// refreshRecordsToolStripMenuItem
			// 
			this.refreshRecordsToolStripMenuItem.Image = global::birdcall.Properties.Resources.arrow_refresh;
			this.refreshRecordsToolStripMenuItem.Name = "refreshRecordsToolStripMenuItem";
			this.refreshRecordsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.refreshRecordsToolStripMenuItem.Text = "Refresh Session";
			this.refreshRecordsToolStripMenuItem.Click += new System.EventHandler(this.refreshRecordsToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(223, 6);
			// 
			// exportCollectionToolStripMenuItem
			// 
			this.exportCollectionToolStripMenuItem.Image = global::birdcall.Properties.Resources.document_save_6;
			this.exportCollectionToolStripMenuItem.Name = "exportCollectionToolStripMenuItem";
			this.exportCollectionToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.exportCollectionToolStripMenuItem.Text = "Export Collection (.bcl)";
			this.exportCollectionToolStripMenuItem.Click += new System.EventHandler(this.exportCollectionToolStripMenuItem_Click);
			// 
			// timerUpdate
			// 
			this.timerUpdate.Enabled = true;
			this.timerUpdate.Interval = 500;
			this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
			// 
			// contextMenuStripPopRs
			// 
			this.contextMenuStripPopRs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.openRecordToolStripMenuItem,
				this.toolStripMenuItemSaveBirdcallsDetailCSV,
				this.toolStripMenuItemSaveCSV,
				this.toolStripSeparator1,
				this.saveTier1ReportCSVToolStripMenuItem});
			this.contextMenuStripPopRs.Name = "contextMenuStripPopRs";
			this.contextMenuStripPopRs.Size = new System.Drawing.Size(224, 98);
			// 
			// openRecordToolStripMenuItem
			// 
			this.openRecordToolStripMenuItem.Image = global::birdcall.Properties.Resources.edit_4;
			this.openRecordToolStripMenuItem.Name = "openRecordToolStripMenuItem";
			this.openRecordToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
			this.openRecordToolStripMenuItem.Text = "Open in Spectrum Window";
			this.openRecordToolStripMenuItem.Click += new System.EventHandler(this.openRecordToolStripMenuItem_Click);
			// 
			// toolStripMenuItemSaveBirdcallsDetailCSV
			// 
			this.toolStripMenuItemSaveBirdcallsDetailCSV.Image = global::birdcall.Properties.Resources.document_save_5;
			this.toolStripMenuItemSaveBirdcallsDetailCSV.Name = "toolStripMenuItemSaveBirdcallsDetailCSV";
			this.toolStripMenuItemSaveBirdcallsDetailCSV.Size = new System.Drawing.Size(223, 22);
			this.toolStripMenuItemSaveBirdcallsDetailCSV.Text = "Save Birdcalls Detail CSV";
			this.toolStripMenuItemSaveBirdcallsDetailCSV.Click += new System.EventHandler(this.toolStripMenuItemSaveBirdcallsDetailCSV_Click);
			// 
			// toolStripMenuItemSaveCSV
			// 
			this.toolStripMenuItemSaveCSV.Image = global::birdcall.Properties.Resources.document_save_5;
			this.toolStripMenuItemSaveCSV.Name = "toolStripMenuItemSaveCSV";
			this.toolStripMenuItemSaveCSV.Size = new System.Drawing.Size(223, 22);
			this.toolStripMenuItemSaveCSV.Text = "Save Birdcalls Summary CSV";
			this.toolStripMenuItemSaveCSV.Click += new System.EventHandler(this.toolStripMenuItemSaveCSV_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(220, 6);
			// 
			// saveTier1ReportCSVToolStripMenuItem
			// 
			this.saveTier1ReportCSVToolStripMenuItem.Image = global::birdcall.Properties.Resources.document_save_5;
			this.saveTier1ReportCSVToolStripMenuItem.Name = "saveTier1ReportCSVToolStripMenuItem";
			this.saveTier1ReportCSVToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
			this.saveTier1ReportCSVToolStripMenuItem.Text = "Save Tier1 Report CSV";
			this.saveTier1ReportCSVToolStripMenuItem.Click += new System.EventHandler(this.saveTier1ReportCSVToolStripMenuItem_Click);
			// 
			// exportSyntheticWaveFileToolStripMenuItem
			// 
			this.exportSyntheticWaveFileToolStripMenuItem.Image = global::birdcall.Properties.Resources.document_save_6;
			this.exportSyntheticWaveFileToolStripMenuItem.Name = "exportSyntheticWaveFileToolStripMenuItem";
			this.exportSyntheticWaveFileToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.exportSyntheticWaveFileToolStripMenuItem.Text = "Export Synthetic Wave (.wav)";
			this.exportSyntheticWaveFileToolStripMenuItem.Click += new System.EventHandler(this.exportSyntheticWaveFileToolStripMenuItem_Click);
			// 
			// saveSessionReportCSVToolStripMenuItem
			// 
			this.saveSessionReportCSVToolStripMenuItem.Image = global::birdcall.Properties.Resources.document_save_5;
			this.saveSessionReportCSVToolStripMenuItem.Name = "saveSessionReportCSVToolStripMenuItem";
			this.saveSessionReportCSVToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.saveSessionReportCSVToolStripMenuItem.Text = "Save Session Report CSV";
			this.saveSessionReportCSVToolStripMenuItem.Click += new System.EventHandler(this.saveSessionReportCSVToolStripMenuItem_Click);
			// 
			// FormWorkspace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(335, 517);
			this.ControlBox = false;
			this.Controls.Add(this.spMain);
			this.Controls.Add(this.toolStripWorkspace);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWorkspace";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Workspace";
			this.Load += new System.EventHandler(this.FormWorkspace_Load);
			this.spMain.Panel1.ResumeLayout(false);
			this.spMain.Panel2.ResumeLayout(false);
			this.spMain.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spMain)).EndInit();
			this.spMain.ResumeLayout(false);
			this.toolStripWorkspace.ResumeLayout(false);
			this.toolStripWorkspace.PerformLayout();
			this.contextMenuStripPopWs.ResumeLayout(false);
			this.contextMenuStripPopSs.ResumeLayout(false);
			this.contextMenuStripPopRs.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer spMain;
		/// <summary>
		/// Node levels carry fixed Tag types (Workspace, Session, RecordNodeInfo), and the handlers
		/// cast to them without checking.
		/// </summary>
		private System.Windows.Forms.TreeView tvWorkspace;
		private System.Windows.Forms.ToolStrip toolStripWorkspace;
		private System.Windows.Forms.ImageList imageListTreeViewIcons;
		private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
		private System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
		private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
		private System.Windows.Forms.ToolStripButton toolStripButtonClose;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripPopWs;
		private System.Windows.Forms.ToolStripMenuItem addSessionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeAllSessionToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButtonSave;
		private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
		private System.Windows.Forms.Label labelInfoTitle;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSession;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripPopSs;
		private System.Windows.Forms.ToolStripMenuItem editSessionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeSessionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem refreshRecordsToolStripMenuItem;
		private System.Windows.Forms.Label labInfo;
		private System.Windows.Forms.ToolStripMenuItem refreshAllSessionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButtonReloadWs;
		private System.Windows.Forms.Timer timerUpdate;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripPopRs;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveCSV;
		private System.Windows.Forms.ToolStripMenuItem saveAllBirdCallsCSVToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openRecordToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveBirdcallsDetailCSV;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem saveTier1ReportCSVToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem exportCollectionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportSyntheticWaveFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveSessionReportCSVToolStripMenuItem;
	}
}
