/*
 * Provides two Windows Forms controls that send a CompatibleSources request to a physics server,
 * list the sources it returns and report which row the user picks. Init builds the request through
 * a PhysicsRequestFactory and hooks its Complete and BaseComplete events. The button then sets the
 * request type and calls Process. Completion handlers pass the result to UpdateUi on the control's
 * thread with BeginInvoke. There, FillSourcesList writes one row per source in array order, so a
 * row index also indexes m_CompatibleSources when a selection is made. The larger control lets the
 * user choose the request type and shows information entries in a text box, while the smaller one
 * always scans interfaces and keeps that text in its Errors property.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using PelraRel.Physics;
using PelraRel.SAPhysics;

using PelraRel.SAPhysics.CompatibleSources;


namespace windowsTest
{
	public partial class frmCompatibleSourcesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised with Selected false when a request starts or no row has focus, and with true
		/// after SelectedSource has been set to the focused row's source.
		/// </summary>
		public delegate void SourceSelected(object sender, SourceSelectedEventArgs args);
		public event SourceSelected OnSourceSelected;

		/// <summary>
		/// UpdateUi must match this signature so that BeginInvoke can marshal a result onto the
		/// control's thread.
		/// </summary>
		private delegate void UpdateUiDelegate(PhysicsResultEventArgs result);

		private CompatibleSourcesRequest	m_CompatibleSourcesRequest;
		private PhysicsRequestFactory		m_requestFactory;
		/// <summary>
		/// Sources from the latest full completion. Row i of the list view shows element i, and the
		/// selection handler relies on that.
		/// </summary>
		private CompatibleSource[]			m_CompatibleSources;

		private System.Windows.Forms.Button GetSourcesButton;
		private bool m_ScanOnly = false;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.ListView CompatibleSourcesListView;
		private System.Windows.Forms.ColumnHeader Manufacturer;
		private System.Windows.Forms.ColumnHeader Model;
		private System.Windows.Forms.ColumnHeader InterfaceTypes;
		private System.Windows.Forms.ColumnHeader SerialNumber;
		private System.Windows.Forms.ColumnHeader VisaAddress;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TextBox ErrorsTextBox;
		private System.Windows.Forms.GroupBox GetCompatibleSourcesGroup;
		private System.Windows.Forms.TextBox VisaAddressTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox RequestTypeComboBox;
		private CompatibleSource m_SelectedSource		= null;
		/// <summary>
		/// Index of the row currently painted with highlight colours, or -1 when no row is painted.
		/// </summary>
		private int	m_HighlightedIndex							= -1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCompatibleSourcesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Selecting item 0 here fires RequestTypeComboBox_SelectedIndexChanged, which returns
			// early because Init has not yet created the request. The click handler sets the type
			// again from the combo anyway.
			RequestTypeComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Called to initialize the test control.
		/// </summary>
		/// <param name="connectTo">Name of physics server to connect to</param>
		public void Init( string connectTo )
		{
			// Init must run before the button is used, because the click, text and combo handlers
			// all work on the request made here.
			m_requestFactory = new PhysicsRequestFactory( connectTo );
			m_CompatibleSourcesRequest = (CompatibleSourcesRequest)m_requestFactory.ConstructRequest( "CompatibleSources" );

			// Both handlers are wrapped by the shim factories before subscribing. Both paths end
			// in UpdateUi, which tells them apart by whether the result is a CompleteEventArgs.
			m_CompatibleSourcesRequest.Complete += EventShim.Create( new CompleteEventHandler( Completed ) );
			m_CompatibleSourcesRequest.BaseComplete += PhysicsResultShim.Create( new BaseCompleteEventHandler( BaseCompleted ) );

		}
		public bool ScanOnly
		{
			get
			{
				return m_ScanOnly;
			}
			// Setting true selects item 1, Scan Interfaces, and locks the combo. The index change
			// runs the combo handler, which sets the request type once Init has run. Setting false
			// only unlocks the combo and keeps the current choice.
			set
			{
				m_ScanOnly = value;
				if (m_ScanOnly)
				{
					this.RequestTypeComboBox.SelectedIndex = 1;
					RequestTypeComboBox.Enabled = false;

				}
				else
				{
					RequestTypeComboBox.Enabled = true;
				}
			}
		}
		public CompatibleSource SelectedSource
		{
			get
			{
				return m_SelectedSource;
			}
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.GetSourcesButton = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.CompatibleSourcesListView = new System.Windows.Forms.ListView();
			this.Manufacturer = new System.Windows.Forms.ColumnHeader();
			this.Model = new System.Windows.Forms.ColumnHeader();
			this.InterfaceTypes = new System.Windows.Forms.ColumnHeader();
			this.SerialNumber = new System.Windows.Forms.ColumnHeader();
			this.VisaAddress = new System.Windows.Forms.ColumnHeader();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.ErrorsTextBox = new System.Windows.Forms.TextBox();
			this.GetCompatibleSourcesGroup = new System.Windows.Forms.GroupBox();
			this.RequestTypeComboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.VisaAddressTextBox = new System.Windows.Forms.TextBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.GetCompatibleSourcesGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// GetSourcesButton
			// 
			this.GetSourcesButton.Location = new System.Drawing.Point(16, 16);
			this.GetSourcesButton.Name = "GetSourcesButton";
			this.GetSourcesButton.Size = new System.Drawing.Size(152, 23);
			this.GetSourcesButton.TabIndex = 1;
			this.GetSourcesButton.Text = "Get Compatible Sources";
			this.GetSourcesButton.Click += new System.EventHandler(this.GetSourcesButton_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(8, 48);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(624, 120);
			this.tabControl1.TabIndex = 4;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.CompatibleSourcesListView);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(616, 94);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Compatible Sources";
			// 
			// CompatibleSourcesListView
			// 
			this.CompatibleSourcesListView.BackColor = System.Drawing.SystemColors.Window;
			this.CompatibleSourcesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.Manufacturer,
				this.Model,
				this.InterfaceTypes,
				this.SerialNumber,
				this.VisaAddress});
			this.CompatibleSourcesListView.FullRowSelect = true;
			this.CompatibleSourcesListView.GridLines = true;
			this.CompatibleSourcesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.CompatibleSourcesListView.Location = new System.Drawing.Point(0, 8);
			this.CompatibleSourcesListView.MultiSelect = false;
			this.CompatibleSourcesListView.Name = "CompatibleSourcesListView";
			this.CompatibleSourcesListView.Size = new System.Drawing.Size(608, 88);
			this.CompatibleSourcesListView.TabIndex = 0;
			this.CompatibleSourcesListView.UseCompatibleStateImageBehavior = false;
			this.CompatibleSourcesListView.View = System.Windows.Forms.View.Details;
			this.CompatibleSourcesListView.SelectedIndexChanged += new System.EventHandler(this.CompatibleSourcesListView_SelectedIndexChanged);
			// 
			// Manufacturer
			// 
			this.Manufacturer.Text = "Manufacturer";
			this.Manufacturer.Width = 132;
			// 
			// Model
			// 
			this.Model.Text = "Model";
			this.Model.Width = 94;
			// 
			// InterfaceTypes
			// 
			this.InterfaceTypes.Text = "Interface Types";
			this.InterfaceTypes.Width = 111;
			// 
			// SerialNumber
			// 
			this.SerialNumber.Text = "SerialNumber";
			this.SerialNumber.Width = 99;
			// 
			// VisaAddress
			// 
			this.VisaAddress.Text = "VISA Address";
			this.VisaAddress.Width = 166;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.ErrorsTextBox);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(616, 94);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Errors (Result Information)";
			// 
			// ErrorsTextBox
			// 
			this.ErrorsTextBox.Location = new System.Drawing.Point(0, 8);
			this.ErrorsTextBox.Multiline = true;
			this.ErrorsTextBox.Name = "ErrorsTextBox";
			this.ErrorsTextBox.Size = new System.Drawing.Size(608, 80);
			this.ErrorsTextBox.TabIndex = 0;
			// 
			// GetCompatibleSourcesGroup
			// 
			this.GetCompatibleSourcesGroup.Controls.Add(this.RequestTypeComboBox);
			this.GetCompatibleSourcesGroup.Controls.Add(this.label1);
			this.GetCompatibleSourcesGroup.Controls.Add(this.VisaAddressTextBox);
			this.GetCompatibleSourcesGroup.Controls.Add(this.GetSourcesButton);
			this.GetCompatibleSourcesGroup.Controls.Add(this.tabControl1);
			this.GetCompatibleSourcesGroup.Location = new System.Drawing.Point(0, 0);
			this.GetCompatibleSourcesGroup.Name = "GetCompatibleSourcesGroup";
			this.GetCompatibleSourcesGroup.Size = new System.Drawing.Size(640, 176);
			this.GetCompatibleSourcesGroup.TabIndex = 1;
			this.GetCompatibleSourcesGroup.TabStop = false;
			this.GetCompatibleSourcesGroup.Text = "Get Compatible Sources";
			// 
			// RequestTypeComboBox
			// 
			this.RequestTypeComboBox.Items.AddRange(new object[] {
				"Get List",
				"Scan Interfaces",
				"Validate VISA Address",
				"Scan Internal Sources",
				"Scan USB Devices",
				"Scan Gpib Devices",
				"Scan Lan Devices",
				"Release All"});
			this.RequestTypeComboBox.Location = new System.Drawing.Point(176, 16);
			this.RequestTypeComboBox.Name = "RequestTypeComboBox";
			this.RequestTypeComboBox.Size = new System.Drawing.Size(144, 21);
			this.RequestTypeComboBox.TabIndex = 7;
			this.RequestTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.RequestTypeComboBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(328, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 24);
			this.label1.TabIndex = 6;
			this.label1.Text = "VISA Address";
			// 
			// VisaAddressTextBox
			// 
			this.VisaAddressTextBox.Enabled = false;
			this.VisaAddressTextBox.Location = new System.Drawing.Point(376, 16);
			this.VisaAddressTextBox.Name = "VisaAddressTextBox";
			this.VisaAddressTextBox.Size = new System.Drawing.Size(248, 20);
			this.VisaAddressTextBox.TabIndex = 5;
			this.VisaAddressTextBox.TextChanged += new System.EventHandler(this.VisaAddressTextBox_TextChanged);
			// 
			// CompatibleSourcesControl
			// 
			this.Controls.Add(this.GetCompatibleSourcesGroup);
			this.Name = "CompatibleSourcesControl";
			this.Size = new System.Drawing.Size(648, 184);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.GetCompatibleSourcesGroup.ResumeLayout(false);
			this.GetCompatibleSourcesGroup.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		/// <summary>
		/// Replaces the Errors tab text with one line per entry. A null array leaves the old text,
		/// while an empty array clears it.
		/// </summary>
		private void UpdateErrors( PhysicsInformation[] errors)
		{
			StringBuilder sb = new StringBuilder();
			if ( errors == null ) return;
			foreach( PhysicsInformation err in errors )
			{
				sb.Append(err.ToString() );
				sb.Append(System.Environment.NewLine);
			}
			ErrorsTextBox.Text = sb.ToString();
		}

		/// <summary>
		/// Adds entries below the existing text, followed by a blank line. Null or empty arrays
		/// change nothing, so repeated base completions build up a running log.
		/// </summary>
		private void AppendErrors(PhysicsInformation[] errors)
		{
			StringBuilder sb = new StringBuilder();
			if ( errors == null ) return;
			foreach( PhysicsInformation err in errors )
			{
				sb.Append(err.ToString() );
				sb.Append(System.Environment.NewLine);
			}
			if (errors.Length > 0)
			{
				ErrorsTextBox.Text += sb.ToString();
				ErrorsTextBox.Text += System.Environment.NewLine;
			}
		}

		private void ClearErrors()
		{
			ErrorsTextBox.Text = "";
		}

		/// <summary>
		/// Called when request completes.
		/// </summary>
		/// <param name="sender">The physics request object</param>
		/// <param name="args">The message returned from the physics request</param>
		/// <remarks>
		/// Since this handler is on the server side of the physics object the called to the UpdateUi function
		/// that updates the client side, must be done in a thread safe manner by invoking a delegate, i.e:
		///    window.BeginInvoke( delegate, args ); 
		/// This results in the UpdateUi function being called in the client thread along with passing on the 
		/// arguments.
		/// </remarks>
		private void BaseCompleted( object sender, object args )
		{
			// Only results that carry information entries are forwarded; an empty one is dropped
			// here.
			if (((PhysicsResultEventArgs)args).ResultInformation.Length > 0)
			{
				UpdateUiDelegate uiDelegate = new UpdateUiDelegate(UpdateUi);
				// A call raised on another thread is queued to the control's thread, while on the
				// UI thread UpdateUi runs directly.
				if (InvokeRequired)
				{
					BeginInvoke (uiDelegate, new object[] {args});
				}
				else
				{
					UpdateUi( (PhysicsResultEventArgs)args);
				}
			}
		}

		private void Completed( object sender, object result )
		{
			try
			{
				// This path always queues through BeginInvoke without an InvokeRequired check. The
				// empty catch drops the result if BeginInvoke throws, for example when the control
				// has no window handle or has been disposed.
				UpdateUiDelegate uiDelegate = new UpdateUiDelegate(UpdateUi);
				this.BeginInvoke( uiDelegate, new object[] {result} );
			}
			catch
			{
			}
		}
		/// <summary>
		/// Runs on the control's thread. A completion lists the sources it found (one row per
		/// source, in the order of m_CompatibleSources), shows its information entries and turns
		/// the button back on; a base completion only adds its information entries.
		/// </summary>
		private void UpdateUi(PhysicsResultEventArgs result)
		{
			CompleteEventArgs args = result as CompleteEventArgs;
			if (args == null)
			{
				AppendErrors(result.ResultInformation);
				return;
			}
			m_CompatibleSources = args.CompatibleSources;
			FillSourcesList(CompatibleSourcesListView, m_CompatibleSources);
			UpdateErrors(result.ResultInformation);
			// Only a full completion re-enables the button that the click disabled; base
			// completions leave it disabled.
			GetSourcesButton.Enabled = true;
		}

		/// <summary>
		/// Clears the list first, so a null array leaves it empty. Subitems follow the column order
		/// Manufacturer, Model, Interface Types, Serial Number, VISA Address. For example,
		/// interface types {"GPIB", "USB"} show as "GPIB, USB", and a null list shows as an empty
		/// cell. It is static so the small control fills its list the same way.
		/// </summary>
		internal static void FillSourcesList(ListView list, CompatibleSource[] sources)
		{
			list.Items.Clear();
			if (sources == null) return;
			foreach (CompatibleSource source in sources)
			{
				ListViewItem item = new ListViewItem(source.Manufacturer);
				item.SubItems.Add(source.Model);
				item.SubItems.Add(source.VisaInterfaceTypes == null ? "" : string.Join(", ", source.VisaInterfaceTypes));
				item.SubItems.Add(source.SerialNumber);
				item.SubItems.Add(source.VisaAddress);
				list.Items.Add(item);
			}
		}

		private void GetSourcesButton_Click(object sender, System.EventArgs e)
		{
			// The button stays disabled until UpdateUi handles a full completion.
			GetSourcesButton.Enabled = false;
			this.CompatibleSourcesListView.Items.Clear();
			// Listeners are told the old selection is gone, because its rows were just cleared.
			if (OnSourceSelected != null)
				OnSourceSelected (this, new SourceSelectedEventArgs(false));
            // The cast assumes each combo item's position equals the value of its
            // CompatibleSourcesRequestType, so reordering the items changes which request is sent.
            m_CompatibleSourcesRequest.RequestType = (CompatibleSourcesRequestType)RequestTypeComboBox.SelectedIndex;
			m_CompatibleSourcesRequest.Process();
		}

		private void CompatibleSourcesListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This restores the normal colours of the previously highlighted row. The bounds check
			// matters because Items.Clear on a new request can leave m_HighlightedIndex past the end of
			// the list.
			if(m_HighlightedIndex >= 0 && m_HighlightedIndex < this.CompatibleSourcesListView.Items.Count )
			{
				CompatibleSourcesListView.Items[m_HighlightedIndex].BackColor = System.Drawing.SystemColors.Window;
				CompatibleSourcesListView.Items[m_HighlightedIndex].ForeColor = System.Drawing.SystemColors.WindowText;
			}

			// FocusedItem can be null, in which case IndexOf yields -1 and the else branch clears
			// the selection.
			ListViewItem selectedItem = this.CompatibleSourcesListView.FocusedItem;
			m_HighlightedIndex = CompatibleSourcesListView.Items.IndexOf(selectedItem);
			if (m_HighlightedIndex > -1)
			{
				CompatibleSourcesListView.Items[m_HighlightedIndex].BackColor = System.Drawing.SystemColors.Highlight;
				CompatibleSourcesListView.Items[m_HighlightedIndex].ForeColor = System.Drawing.SystemColors.HighlightText;
				// Relies on rows matching m_CompatibleSources one to one, as FillSourcesList
				// writes them.
				m_SelectedSource = m_CompatibleSources[m_HighlightedIndex];
				if (OnSourceSelected != null)
					OnSourceSelected (this, new SourceSelectedEventArgs(true));


			}
			else
			{
				m_SelectedSource = null;
				if (OnSourceSelected != null)
					OnSourceSelected (this, new SourceSelectedEventArgs(false));
			}
		}

		private void VisaAddressTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Copies every keystroke into the request, so the address sent is whatever the box
			// holds when Process is called.
			m_CompatibleSourcesRequest.VisaAddress = VisaAddressTextBox.Text;
		}

		private void RequestTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returns early before Init, as happens with the constructor's initial selection.
			if (m_CompatibleSourcesRequest == null)
				return;
			// Only Scan Interfaces and Validate VISA Address enable the address box, and the other
			// listed types disable it. An index with no matching case changes nothing.
			switch( RequestTypeComboBox.SelectedIndex )
			{
				case (int)CompatibleSourcesRequestType.GetList:
					m_CompatibleSourcesRequest.RequestType = CompatibleSourcesRequestType.GetList;
					VisaAddressTextBox.Enabled = false;
					break;
				case (int)CompatibleSourcesRequestType.ScanInterfaces:
					m_CompatibleSourcesRequest.RequestType = CompatibleSourcesRequestType.ScanInterfaces;
					VisaAddressTextBox.Enabled = true;
					break;
                case (int)CompatibleSourcesRequestType.ValidateAddress:
					m_CompatibleSourcesRequest.RequestType = CompatibleSourcesRequestType.ValidateAddress;
					VisaAddressTextBox.Enabled = true;
					break;
                case (int)CompatibleSourcesRequestType.ScanInternalSources:
					m_CompatibleSourcesRequest.RequestType = CompatibleSourcesRequestType.ScanInternalSources;
					VisaAddressTextBox.Enabled = false;
					break;
                case (int)CompatibleSourcesRequestType.ReleaseAll:
					m_CompatibleSourcesRequest.RequestType = CompatibleSourcesRequestType.ReleaseAll;
					VisaAddressTextBox.Enabled = false;
					break;
                case (int)CompatibleSourcesRequestType.ScanGpib:
					m_CompatibleSourcesRequest.RequestType = CompatibleSourcesRequestType.ScanGpib;
					VisaAddressTextBox.Enabled = false;
					break;
                case (int)CompatibleSourcesRequestType.ScanLan:
					m_CompatibleSourcesRequest.RequestType = CompatibleSourcesRequestType.ScanLan;
					VisaAddressTextBox.Enabled = false;
					break;
                case (int)CompatibleSourcesRequestType.ScanUSB:
					m_CompatibleSourcesRequest.RequestType = CompatibleSourcesRequestType.ScanUSB;
					VisaAddressTextBox.Enabled = false;
					break;
			}
		}
	}

	/// <summary>
	/// Payload of OnSourceSelected for both controls. Selected is true only when a row has focus
	/// and SelectedSource holds its source.
	/// </summary>
	public class SourceSelectedEventArgs : EventArgs
	{
		private bool  m_Selected = false;

		public SourceSelectedEventArgs(bool sourceSelected)
		{
			m_Selected = sourceSelected;
		}

		public bool Selected
		{
			get
			{
				return m_Selected;
			}
		}

	}

	public partial class frmCompatibleSourcesControlSmall : System.Windows.Forms.UserControl
	{
		public delegate void SourceSelected(object sender, SourceSelectedEventArgs args);
		public event SourceSelected OnSourceSelected;

		private delegate void UpdateUiDelegate(PhysicsResultEventArgs result);

		private CompatibleSourcesRequest	m_CompatibleSourcesRequest;
		private PhysicsRequestFactory		m_requestFactory;
		private CompatibleSource[]			m_CompatibleSources;

		private System.Windows.Forms.Button GetSourcesButton;
		private System.Windows.Forms.GroupBox GetCompatibleSourcesGroup;
		private System.Windows.Forms.ListView CompatibleSourcesListView;
		private System.Windows.Forms.ColumnHeader Manufacturer;
		private System.Windows.Forms.ColumnHeader Model;
		private System.Windows.Forms.ColumnHeader InterfaceTypes;
		private System.Windows.Forms.ColumnHeader SerialNumber;
		private System.Windows.Forms.ColumnHeader VisaAddress;
		private CompatibleSource m_SelectedSource		= null;
		/// <summary>
		/// Text of the latest information entries, exposed through Errors because this control has
		/// no text box.
		/// </summary>
		private string	m_Errors = string.Empty;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int	m_HighlightedIndex							= -1;

		public frmCompatibleSourcesControlSmall()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            
		}

		/// <summary>
		/// Called to initialize the test control.
		/// </summary>
		/// <param name="connectTo">Name of physics server to connect to</param>
		public void Init( string connectTo )
		{
			// As in the larger control, Init must run before the button is clicked, because the
			// click handler uses the request made here.
			m_requestFactory = new PhysicsRequestFactory( connectTo );
			m_CompatibleSourcesRequest = (CompatibleSourcesRequest)m_requestFactory.ConstructRequest( "CompatibleSources" );

			m_CompatibleSourcesRequest.Complete += EventShim.Create( new CompleteEventHandler( Completed ) );
			m_CompatibleSourcesRequest.BaseComplete += PhysicsResultShim.Create( new BaseCompleteEventHandler( BaseCompleted ) );

		}
		public CompatibleSource SelectedSource
		{
			get
			{
				return m_SelectedSource;
			}
		}
		/// <summary>
		/// Empty until the first result with a non-null information array arrives, and each later
		/// result replaces it rather than adding to it.
		/// </summary>
		public string Errors
		{
			get
			{
				return m_Errors;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.GetSourcesButton = new System.Windows.Forms.Button();
			this.GetCompatibleSourcesGroup = new System.Windows.Forms.GroupBox();
			this.CompatibleSourcesListView = new System.Windows.Forms.ListView();
			this.Manufacturer = new System.Windows.Forms.ColumnHeader();
			this.Model = new System.Windows.Forms.ColumnHeader();
			this.InterfaceTypes = new System.Windows.Forms.ColumnHeader();
			this.SerialNumber = new System.Windows.Forms.ColumnHeader();
			this.VisaAddress = new System.Windows.Forms.ColumnHeader();
			this.GetCompatibleSourcesGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// GetSourcesButton
			// 
			this.GetSourcesButton.Location = new System.Drawing.Point(8, 16);
			this.GetSourcesButton.Name = "GetSourcesButton";
			this.GetSourcesButton.Size = new System.Drawing.Size(96, 32);
			this.GetSourcesButton.TabIndex = 1;
			this.GetSourcesButton.Text = "Scan Connected Sources";
			this.GetSourcesButton.Click += new System.EventHandler(this.GetSourcesButton_Click);
			// 
			// GetCompatibleSourcesGroup
			// 
			this.GetCompatibleSourcesGroup.Controls.Add(this.GetSourcesButton);
			this.GetCompatibleSourcesGroup.Controls.Add(this.CompatibleSourcesListView);
			this.GetCompatibleSourcesGroup.Location = new System.Drawing.Point(0, 0);
			this.GetCompatibleSourcesGroup.Name = "GetCompatibleSourcesGroup";
			this.GetCompatibleSourcesGroup.Size = new System.Drawing.Size(736, 72);
			this.GetCompatibleSourcesGroup.TabIndex = 1;
			this.GetCompatibleSourcesGroup.TabStop = false;
			this.GetCompatibleSourcesGroup.Text = "Select Connected Source";
			// 
			// CompatibleSourcesListView
			// 
			this.CompatibleSourcesListView.BackColor = System.Drawing.SystemColors.Window;
			this.CompatibleSourcesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.Manufacturer,
				this.Model,
				this.InterfaceTypes,
				this.SerialNumber,
				this.VisaAddress});
			this.CompatibleSourcesListView.FullRowSelect = true;
			this.CompatibleSourcesListView.GridLines = true;
			this.CompatibleSourcesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.CompatibleSourcesListView.Location = new System.Drawing.Point(112, 16);
			this.CompatibleSourcesListView.MultiSelect = false;
			this.CompatibleSourcesListView.Name = "CompatibleSourcesListView";
			this.CompatibleSourcesListView.Size = new System.Drawing.Size(608, 48);
			this.CompatibleSourcesListView.TabIndex = 2;
			this.CompatibleSourcesListView.View = System.Windows.Forms.View.Details;
			this.CompatibleSourcesListView.SelectedIndexChanged += new System.EventHandler(this.CompatibleSourcesListView_SelectedIndexChanged);
			// 
			// Manufacturer
			// 
			this.Manufacturer.Text = "Manufacturer";
			this.Manufacturer.Width = 132;
			// 
			// Model
			// 
			this.Model.Text = "Model";
			this.Model.Width = 94;
			// 
			// InterfaceTypes
			// 
			this.InterfaceTypes.Text = "Interface Types";
			this.InterfaceTypes.Width = 111;
			// 
			// SerialNumber
			// 
			this.SerialNumber.Text = "SerialNumber";
			this.SerialNumber.Width = 99;
			// 
			// VisaAddress
			// 
			this.VisaAddress.Text = "VISA Address";
			this.VisaAddress.Width = 136;
			// 
			// CompatibleSourcesControlSmall
			// 
			this.Controls.Add(this.GetCompatibleSourcesGroup);
			this.Name = "CompatibleSourcesControlSmall";
			this.Size = new System.Drawing.Size(744, 80);
			this.GetCompatibleSourcesGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		/// <summary>
		/// Writes to m_Errors instead of a text box. A null array keeps the previous text, and an
		/// empty one sets it to the empty string.
		/// </summary>
		private void UpdateErrors( PhysicsInformation[] errors)
		{
			StringBuilder sb = new StringBuilder();
			if ( errors == null ) return;
			foreach( PhysicsInformation err in errors )
			{
				sb.Append(err.ToString() );
				sb.Append(System.Environment.NewLine);
			}
			m_Errors = sb.ToString();
		}

		/// <summary>
		/// Called when request completes.
		/// </summary>
		/// <param name="sender">The physics request object</param>
		/// <param name="args">The message returned from the physics request</param>
		/// <remarks>
		/// Since this handler is on the server side of the physics object the called to the UpdateUi function
		/// that updates the client side, must be done in a thread safe manner by invoking a delegate, i.e:
		///    window.BeginInvoke( delegate, args ); 
		/// This results in the UpdateUi function being called in the client thread along with passing on the 
		/// arguments.
		/// </remarks>
		private void BaseCompleted( object sender, object args )
		{
			// Same filter as the larger control: results without information entries never reach
			// UpdateUi.
			if (((PhysicsResultEventArgs)args).ResultInformation.Length > 0)
			{
				UpdateUiDelegate uiDelegate = new UpdateUiDelegate(UpdateUi);
				if (InvokeRequired)
				{
					BeginInvoke (uiDelegate, new object[] {args});
				}
				else
				{
					UpdateUi( (PhysicsResultEventArgs)args);
				}
			}
		}

		private void Completed( object sender, object result )
		{
			try
			{
				UpdateUiDelegate uiDelegate = new UpdateUiDelegate(UpdateUi);
				this.BeginInvoke( uiDelegate, new object[] {result} );
			}
			catch
			{
			}
		}
		/// <summary>
		/// As in the larger control, but the information entries go to Errors.
		/// </summary>
		private void UpdateUi(PhysicsResultEventArgs result)
		{
			CompleteEventArgs args = result as CompleteEventArgs;
			if (args != null)
			{
				m_CompatibleSources = args.CompatibleSources;
				frmCompatibleSourcesControl.FillSourcesList(CompatibleSourcesListView, m_CompatibleSources);
				GetSourcesButton.Enabled = true;
			}
			// Runs for both kinds of result, so a base completion replaces m_Errors instead of
			// adding to it.
			UpdateErrors(result.ResultInformation);
		}

		private void GetSourcesButton_Click(object sender, System.EventArgs e)
		{
			GetSourcesButton.Enabled = false;
			this.CompatibleSourcesListView.Items.Clear();
			if (OnSourceSelected != null)
				OnSourceSelected (this, new SourceSelectedEventArgs(false));
			// Always an interface scan, whatever type was set before. This control never sets the
			// request's VISA address.
			m_CompatibleSourcesRequest.RequestType = CompatibleSourcesRequestType.ScanInterfaces;
			m_CompatibleSourcesRequest.Process();
			// The button is turned back on as soon as Process returns, and UpdateUi turns it on
			// again when a full completion arrives.
			GetSourcesButton.Enabled = true;
		}

		private void CompatibleSourcesListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Restores the previous row's colours as in the larger control. The bounds check
			// covers a list cleared by a new request.
			if(m_HighlightedIndex > -1 && m_HighlightedIndex < this.CompatibleSourcesListView.Items.Count )
			{
				CompatibleSourcesListView.Items[m_HighlightedIndex].BackColor = System.Drawing.SystemColors.Window;
				CompatibleSourcesListView.Items[m_HighlightedIndex].ForeColor = System.Drawing.SystemColors.WindowText;
			}

			ListViewItem selectedItem = this.CompatibleSourcesListView.FocusedItem;
			m_HighlightedIndex = CompatibleSourcesListView.Items.IndexOf(selectedItem);
			if (m_HighlightedIndex > -1)
			{
				CompatibleSourcesListView.Items[m_HighlightedIndex].BackColor = System.Drawing.SystemColors.Highlight;
				CompatibleSourcesListView.Items[m_HighlightedIndex].ForeColor = System.Drawing.SystemColors.HighlightText;
				// Row index maps straight into m_CompatibleSources, as FillSourcesList wrote the
				// rows in array order.
				m_SelectedSource = m_CompatibleSources[m_HighlightedIndex];
				if (OnSourceSelected != null)
					OnSourceSelected (this, new SourceSelectedEventArgs(true));

			}
			else
			{
				m_SelectedSource = null;
				if (OnSourceSelected != null)
					OnSourceSelected (this, new SourceSelectedEventArgs(false));
			}
		}

	}

	/// <summary>
	/// Holds one Selected flag set at construction, with the same shape as SourceSelectedEventArgs.
	/// </summary>
	public class SourceSelectedSmallEventArgs : EventArgs
	{
		private bool  m_Selected = false;

		public SourceSelectedSmallEventArgs(bool sourceSelected)
		{
			m_Selected = sourceSelected;
		}

		public bool Selected
		{
			get
			{
				return m_Selected;
			}
		}

	}

}
