/*
 * A user control that saves a physics request's parameters to the file named in its combo box,
 * recalls them, and keeps a list of recalled file names in an XML file. InitializeDropDown binds
 * the combo box to a one-table DataSet loaded from the title plus ".xml", and the Request setter
 * supplies the object to write from or read into. Save raises DoSave and Recall raises DoRecall
 * before the file is written or read. Each then uses the request's own Save or Recall, or a
 * BinaryFormatter when UseBinarySerializer is set, with reading limited by RecallBinder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


using PelraRel.Physics;

namespace windowsTest
{
	public class frmSaveRecall : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.Button RecallButton;
		public System.Windows.Forms.Button SaveButton;
		public System.Windows.Forms.Button OpenButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		public System.Windows.Forms.ComboBox fileComboBox;

        private DataSet ds;

		
		private System.ComponentModel.Container components = null;

        private string m_FileName;
        private string m_Title;
        private PhysicsRequest m_Request;
		public frmSaveRecall()
		{
			InitializeComponent();
			// The dialog accepts a name for a file that does not exist yet, so Browse can choose
			// the target of a new save; the folder must still exist.
			openFileDialog1.CheckPathExists = true;
			openFileDialog1.CheckFileExists = false;
			openFileDialog1.DefaultExt = ".params";
		}

        public void InitializeDropDown(string title)
        {
            m_Title = title;
            // dropdownlist for storing the different Cubes and bench setups
            ds = new DataSet();
            // The table is named after the title, and RecallButton_Click later looks it up by
            // m_Title, so the two names must stay equal.
            DataTable dt = new DataTable(title);
            ds.Tables.Add(dt);

            dt.Columns.Add("Description");
            dt.Columns.Add("Code");

            foreach (DataColumn dc in dt.Columns)
            {
                // Attribute mapping makes WriteXml store each row as one element carrying
                // Description and Code attributes, which ReadXml reads back in the same shape.
                dc.ColumnMapping = MappingType.Attribute;
            }

            // fill schema from file
            m_FileName = title + ".xml";
            if (File.Exists(m_FileName))
            {
                FileStream stream = new FileStream(m_FileName, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(stream);
                ds.ReadXml(reader);
                stream.Close();
            }
            // The user sees each stored path, while Code holds only a row number.
            fileComboBox.DataSource = ds.Tables[title];
            fileComboBox.ValueMember = "Code";
            fileComboBox.DisplayMember = "Description";
        }

        /// <summary>
        /// The setter is write-only; while it is unset, Save and Recall raise their events but read
        /// and write no parameter file.
        /// </summary>
        public PhysicsRequest Request
        {
            set {m_Request = value;}
        }
        /// <summary>
        /// When true, only the request's PhysicsParameters go through a BinaryFormatter; otherwise
        /// the request's own Save and Recall handle the file.
        /// </summary>
        public bool UseBinarySerializer
        {
            set;get;
        }
        /// <summary>
        /// Answers the current file name.
        /// </summary>
        public string CurrentFileName
        {
            // This reads Text rather than the selected value, so a typed path that is not in the
            // list is still used.
            get { return fileComboBox.Text; }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.fileComboBox = new System.Windows.Forms.ComboBox();
            this.RecallButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.OpenButton = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.fileComboBox);
            this.groupBox2.Controls.Add(this.RecallButton);
            this.groupBox2.Controls.Add(this.SaveButton);
            this.groupBox2.Controls.Add(this.OpenButton);
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(512, 72);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Save/Recall";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // fileComboBox
            // 
            this.fileComboBox.FormattingEnabled = true;
            this.fileComboBox.Location = new System.Drawing.Point(6, 31);
            this.fileComboBox.Name = "fileComboBox";
            this.fileComboBox.Size = new System.Drawing.Size(218, 21);
            this.fileComboBox.TabIndex = 7;
            // 
            // RecallButton
            // 
            this.RecallButton.Location = new System.Drawing.Point(410, 24);
            this.RecallButton.Name = "RecallButton";
            this.RecallButton.Size = new System.Drawing.Size(96, 32);
            this.RecallButton.TabIndex = 6;
            this.RecallButton.Text = "Recall";
            this.RecallButton.Click += new System.EventHandler(this.RecallButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(308, 24);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(96, 32);
            this.SaveButton.TabIndex = 5;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // OpenButton
            // 
            this.OpenButton.Location = new System.Drawing.Point(230, 24);
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(72, 32);
            this.OpenButton.TabIndex = 3;
            this.OpenButton.Text = "Browse";
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // frmSaveRecall
            // 
            this.Controls.Add(this.groupBox2);
            this.Name = "frmSaveRecall";
            this.Size = new System.Drawing.Size(512, 72);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Raised after a recall with a null sender and null arguments.
		/// </summary>
		public event EventHandler Changed;
        public event EventHandler DoSave;
        public event EventHandler DoRecall;

		private void SaveButton_Click(object sender, System.EventArgs e)
		{
            // call user event
            if (DoSave != null)
                DoSave(this, new EventArgs());

            // get filename
            String filename = fileComboBox.Text;
            // DoSave has already fired by now, so its handlers run even when the save stops here
            // for an empty name.
            if (String.IsNullOrWhiteSpace(filename))
            {
                MessageBox.Show("Please enter a file name to save to.");
                return;
            }

            // create directory if necessary

            if (!Directory.GetParent(filename).Exists)
            {
                // A failure to create the folder is rethrown as a plain Exception naming the
                // folder, and that exception leaves the click handler.
                try
                {
                    Directory.GetParent(filename).Create();
                }
                catch
                {
                    throw new Exception(
                        string.Format("Directory {0} does not exist and can't be created",
                        Directory.GetParent(filename)));
                }
            }

            // write file

            if (m_Request != null)
            {
                if (UseBinarySerializer)
                {
                    // FileMode.Create overwrites any existing file of that name.
                    FileStream stream = new FileStream(filename, FileMode.Create);
                    // Construct a BinaryFormatter and use it to serialize the data to the stream.
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(stream, m_Request.PhysicsParameters);
                    stream.Close();
                }
                else
                {
                    m_Request.Save(filename);
                }
            }
        }

		private void OpenButton_Click(object sender, System.EventArgs e)
		{
			// .params comes first in the filter, so it is the default choice; Cancel leaves the
			// combo box text as it was.
			openFileDialog1.Filter = "Setup Files (*.params)|*.params|(*.txt)|*.txt|All files (*.*)|*.*"; 
			DialogResult result = openFileDialog1.ShowDialog();
			if (result != DialogResult.Cancel)
			{
				fileComboBox.Text = openFileDialog1.FileName;
			}

		}

        private void RecallButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                string filename = fileComboBox.Text;
                if (!File.Exists(filename))
                {
                    MessageBox.Show("Error recalling File" + Environment.NewLine + fileComboBox.Text + "Does not exist");
                }

                // call user event
                if (DoRecall != null)
                    DoRecall(this, new EventArgs());

                if (m_Request != null)
                {
                    if (UseBinarySerializer)
                    {
                        FileStream stream = new FileStream(filename, FileMode.Open);
                        BinaryFormatter formatter = new BinaryFormatter();
                        // The binder throws SerializationException for any type it does not admit;
                        // the catch below shows that message.
                        formatter.Binder = new RecallBinder();
                        try
                        {
                            // Values are copied property by property into the existing parameters
                            // object rather than replacing it, so code holding that object sees
                            // the recalled values.
                            PhysicsParameters recalled = formatter.Deserialize(stream) as PhysicsParameters;
                            Type t = recalled.GetType();
                            Type t2  =  m_Request.PhysicsParameters.GetType();
                            foreach ( System.Reflection.PropertyInfo pi in t.GetProperties() )
                            {
                                try
                                {
                                    // Guid is skipped, so the live object keeps its own value.
                                    if (pi.Name.Equals("Guid"))
                                        continue;
                                    if (pi.CanRead && pi.CanWrite)
                                    {
                                        // Read-only and write-only properties are passed over, and
                                        // a property whose get or set throws is skipped silently
                                        // while the rest are still copied.
                                        pi.SetValue(m_Request.PhysicsParameters, pi.GetValue(recalled));
                                    }
                                }
                                catch
                                {
                                }

                            }
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            // The stream is closed whether the copy succeeded or failed.
                            stream.Close();
                        }
                    }
                    else
                    {
                        m_Request.Recall(filename);
                    }

                }
                // fire events
                if (Changed != null)
                    Changed(null, null);

                // insert item into dropdown if necessary

                if (fileComboBox.FindStringExact(filename) == -1)
                {
                    if (ds != null && m_Title != null)
                    {
                        DataRow dr = ds.Tables[m_Title].NewRow();
                        // Code is the item count plus one: with three items already listed, the
                        // new row gets code 4.
                        dr["Code"] = fileComboBox.Items.Count + 1;
                        dr["Description"] = fileComboBox.Text;
                        ds.Tables[m_Title].Rows.Add(dr);
                        // Rewriting the whole DataSet makes the list persist, and the next
                        // InitializeDropDown reads it back.
                        ds.WriteXml(m_FileName);

                        // The new row is the last one, so this selects the file just recalled.
                        fileComboBox.SelectedIndex = ds.Tables[m_Title].Rows.Count - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the non-binary recall, from the event handlers or from writing the
                // list end up here.
                MessageBox.Show("Error recalling File" + Environment.NewLine + ex.Message);           
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
	}

	/// <summary>
	/// Lets a binary recall build only what the binary save writes: the parameters classes of the
	/// library and the mscorlib primitives, strings, arrays and collections they hold. Any other
	/// type throws before it is built.
	/// </summary>
	internal class RecallBinder : SerializationBinder
	{
		/// <summary>
		/// Only the simple assembly name is compared, so a version or public key in assemblyName
		/// has no effect. The type name is looked up in the parameters library and in the core
		/// library only, and a name found in neither throws.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = null;
			string name = new AssemblyName(assemblyName).Name;
			foreach (Assembly assembly in new Assembly[] { typeof(PhysicsParameters).Assembly, typeof(object).Assembly })
			{
				if (assembly.GetName().Name == name)
					type = assembly.GetType(typeName);
			}
			if (type == null || !Admitted(type))
				throw new SerializationException("Type " + typeName + " is not allowed in a parameter file");
			return type;
		}

		/// <summary>
		/// Arrays are judged by their element type, and a generic type needs every type argument
		/// admitted as well as itself. List&lt;double&gt; passes as a System.Collections.Generic
		/// type holding a primitive. Dictionary&lt;string, object&gt; fails, because object is
		/// neither primitive nor in a listed namespace.
		/// </summary>
		private static bool Admitted(Type type)
		{
			if (type.IsArray)
				return Admitted(type.GetElementType());
			if (type.IsGenericType && !Array.TrueForAll(type.GetGenericArguments(), Admitted))
				return false;
			if (type.Assembly == typeof(PhysicsParameters).Assembly)
				return true;
			return type.Assembly == typeof(object).Assembly
				&& (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
					|| type == typeof(TimeSpan) || type == typeof(Guid) || type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic");
		}
	}
}
