using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelraRel.Physics;

namespace windowsTest
{
    public class frmErrorGridControl : System.Windows.Forms.UserControl
    {

        private System.Windows.Forms.MenuStrip ErrorControlMenuStrip;

        private System.Windows.Forms.RichTextBox ErrorTextBox;
        private ToolStripComboBox ErrorRegion;

        private delegate void AddRegionDelegate(string regionName);
        private delegate void SetTextBoxCallback(String arg, InformationType errorType);        //  defines delegate type
        private List<int> m_ErrorList;
        private ToolStripMenuItem NextError;
        private ToolStripMenuItem PreviousError;
        private int m_CurrentError;
        private System.ComponentModel.Container components = null;

        public frmErrorGridControl()
        {
            InitializeComponent();
            m_ErrorList = new List<int>();
            m_CurrentError = -1;
        }
        /// <summary> 
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///	 Required method for Designer support - do not modify
        ///	 the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ErrorControlMenuStrip = new System.Windows.Forms.MenuStrip();
            this.ErrorRegion = new System.Windows.Forms.ToolStripComboBox();
            this.ErrorTextBox = new System.Windows.Forms.RichTextBox();
            this.NextError = new System.Windows.Forms.ToolStripMenuItem();
            this.PreviousError = new System.Windows.Forms.ToolStripMenuItem();
            this.ErrorControlMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorControlMenuStrip
            // 
            this.ErrorControlMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ErrorRegion,
            this.NextError,
            this.PreviousError});
            this.ErrorControlMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.ErrorControlMenuStrip.Name = "ErrorControlMenuStrip";
            this.ErrorControlMenuStrip.Size = new System.Drawing.Size(408, 27);
            this.ErrorControlMenuStrip.TabIndex = 1;
            this.ErrorControlMenuStrip.Text = "menuStrip1";
            // 
            // ErrorRegion
            // 
            this.ErrorRegion.Name = "ErrorRegion";
            this.ErrorRegion.Size = new System.Drawing.Size(181, 23);
            this.ErrorRegion.SelectedIndexChanged += new System.EventHandler(this.ErrorRegion_SelectedIndexChanged);
            // 
            // ErrorTextBox
            // 
            this.ErrorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorTextBox.Location = new System.Drawing.Point(0, 27);
            this.ErrorTextBox.Name = "ErrorTextBox";
            this.ErrorTextBox.Size = new System.Drawing.Size(408, 317);
            this.ErrorTextBox.TabIndex = 2;
            this.ErrorTextBox.Text = "";
            // 
            // NextError
            // 
            this.NextError.Name = "NextError";
            this.NextError.Size = new System.Drawing.Size(71, 23);
            this.NextError.Text = "Next Error";
            this.NextError.Click += new System.EventHandler(this.NextError_Click);
            // 
            // PreviousError
            // 
            this.PreviousError.Name = "PreviousError";
            this.PreviousError.Size = new System.Drawing.Size(70, 23);
            this.PreviousError.Text = "Prev Error";
            this.PreviousError.Click += new System.EventHandler(this.PreviousError_Click);
            // 
            // frmErrorGridControl
            // 
            this.Controls.Add(this.ErrorTextBox);
            this.Controls.Add(this.ErrorControlMenuStrip);
            this.Name = "frmErrorGridControl";
            this.Size = new System.Drawing.Size(408, 344);
            this.ErrorControlMenuStrip.ResumeLayout(false);
            this.ErrorControlMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public void AddRegion(String Region)
        {
            if (InvokeRequired)
            {
                AddRegionDelegate setValueDelegate = new AddRegionDelegate(AddRegion);

                BeginInvoke(setValueDelegate, new object[] { Region });
            }
            else
            {
                ErrorRegion.Items.Add(new ErrorRegion(Region, ErrorTextBox.TextLength));
            }
        }

        public void Update(PhysicsInformation[] errors)
        {
            if (errors == null)
                return;

            foreach (PhysicsInformation error in errors)
            {
                textBoxUpdate(error.ToString(), error.Severity);
            }
        }


        public void Append(PhysicsInformation[] errors)
        {
            if (errors == null)
                return;

            foreach (PhysicsInformation error in errors)
            {
                textBoxUpdate(error.ToString(), error.Severity);
            }
        }

        public void Clear()
        {
            ErrorRegion.Items.Clear();
            ErrorTextBox.Text = "";
            m_ErrorList.Clear();
            m_CurrentError = -1;

        }
        // Update the contents of the ErrorTextBox
        public void textBoxUpdate(String arg, InformationType errorType)
        {
            if (ErrorTextBox.InvokeRequired)
            {
                SetTextBoxCallback setValueDelegate = new SetTextBoxCallback(this.textBoxUpdate);

                BeginInvoke(setValueDelegate, new object[] { arg, errorType });
            }
            else
            {
                Color lineColor = ErrorTextBox.ForeColor;
                if (errorType == InformationType.Error)
                {
                    m_ErrorList.Add(ErrorTextBox.TextLength);
                    lineColor = Color.Red;
                }
                else if (errorType == InformationType.Warning)
                {
                    lineColor = Color.PaleVioletRed;
                }

                if (lineColor != ErrorTextBox.ForeColor)
                {
                    ErrorTextBox.SelectionStart = ErrorTextBox.TextLength;
                    ErrorTextBox.SelectionLength = 0;
                    ErrorTextBox.SelectionColor = lineColor;
                }

                ErrorTextBox.AppendText(arg + Environment.NewLine);
                ErrorTextBox.SelectionColor = ErrorTextBox.ForeColor;
            }
        }

        private void ErrorRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ErrorRegion.SelectedIndex < 0)
                return;

            ErrorTextBox.SelectionStart = ((ErrorRegion)ErrorRegion.Items[ErrorRegion.SelectedIndex]).Offset;
            ErrorTextBox.SelectionLength = 0;
            ErrorTextBox.ScrollToCaret();
        }

        private void NextError_Click(object sender, EventArgs e)
        {
            if (m_CurrentError >=-1 && m_CurrentError <m_ErrorList.Count -1)
            {
                m_CurrentError++;
                ErrorTextBox.SelectionStart = m_ErrorList[m_CurrentError];
                ErrorTextBox.SelectionLength = 0;
                ErrorTextBox.ScrollToCaret();
            }
        }

        private void PreviousError_Click(object sender, EventArgs e)
        {
            if (m_CurrentError >= 1 && m_CurrentError < m_ErrorList.Count)
            {
                m_CurrentError--;
                ErrorTextBox.SelectionStart = m_ErrorList[m_CurrentError];
                ErrorTextBox.SelectionLength = 0;
                ErrorTextBox.ScrollToCaret();
            }
        }

        public override string ToString()
        {
            return ErrorTextBox.Text.ToString();
        }
    }
}
