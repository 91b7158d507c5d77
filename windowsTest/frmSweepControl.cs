/*
 * Holds a sweep setup (start, stop, centre frequency and span in Hz, plus a sweep time) and keeps
 * the four frequencies consistent whenever one of them changes. Edits come from the text boxes on
 * Enter or on validation. They are parsed back to Hz using the selected unit and passed to a
 * Couple method, which recomputes the related values through the public properties. While a Couple
 * method runs, m_coupling stops those property setters from starting another round, so each edit
 * is coupled once. SweepChanged is raised only when the edited value itself differs from the
 * stored one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace windowsTest
{
	public class frmSweepControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox SweepTimeTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox CFTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox StopTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox StartTextBox;
		private System.Windows.Forms.RadioButton TuneRadioButton;
		private System.Windows.Forms.RadioButton SweepRadioButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox SpanTextBox;
		private System.Windows.Forms.Label SpanLabel;
		private System.Windows.Forms.ComboBox UnitsComboBox;
		
		/// <summary>
		/// Frequency values are kept in Hz; the text boxes show them multiplied by
		/// m_unitsMultiplier.
		/// </summary>
		private double m_StartFreq;
		private double m_StopFreq;
		private double m_Span;
		private double m_CF;
		private double m_SweepTime;

		private System.ComponentModel.Container components = null;

        /// <summary>
        /// True while a Couple method is updating values, so the property setters only store and
        /// display instead of coupling again.
        /// </summary>
        private bool m_coupling = false;
        /// <summary>
        /// Factor from Hz to the displayed unit, for example 1e-6 for MHz. It stays 1.0 until
        /// CoupleUnits runs on a selection change.
        /// </summary>
        private double m_unitsMultiplier = 1.0;

		public frmSweepControl()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Raised with a null sender after a coupled edit changes the value that was entered.
        /// </summary>
        public event EventHandler SweepChanged;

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
            this.label4 = new System.Windows.Forms.Label();
            this.SweepTimeTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CFTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.StopTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.StartTextBox = new System.Windows.Forms.TextBox();
            this.TuneRadioButton = new System.Windows.Forms.RadioButton();
            this.SweepRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UnitsComboBox = new System.Windows.Forms.ComboBox();
            this.SpanLabel = new System.Windows.Forms.Label();
            this.SpanTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(498, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "SweepTime (sec)";
            // 
            // SweepTimeTextBox
            // 
            this.SweepTimeTextBox.Location = new System.Drawing.Point(598, 28);
            this.SweepTimeTextBox.Name = "SweepTimeTextBox";
            this.SweepTimeTextBox.Size = new System.Drawing.Size(99, 20);
            this.SweepTimeTextBox.TabIndex = 9;
            this.SweepTimeTextBox.Text = "10";
            this.SweepTimeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SweepTimeTextBox_KeyPress);
            this.SweepTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SweepTimeTextBox_Validating);
            this.SweepTimeTextBox.TextChanged += new System.EventHandler(this.SweepTimeTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(105, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "CF";
            // 
            // CFTextBox
            // 
            this.CFTextBox.Location = new System.Drawing.Point(151, 66);
            this.CFTextBox.Name = "CFTextBox";
            this.CFTextBox.Size = new System.Drawing.Size(109, 20);
            this.CFTextBox.TabIndex = 7;
            this.CFTextBox.Text = "50e6";
            this.CFTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CFTextBox_KeyPress);
            this.CFTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.CFTextBox_Validating);
            this.CFTextBox.TextChanged += new System.EventHandler(this.CFTextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(302, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Stop";
            // 
            // StopTextBox
            // 
            this.StopTextBox.Location = new System.Drawing.Point(348, 27);
            this.StopTextBox.Name = "StopTextBox";
            this.StopTextBox.Size = new System.Drawing.Size(109, 20);
            this.StopTextBox.TabIndex = 5;
            this.StopTextBox.Text = "500.5";
            this.StopTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.StopTextBox_KeyPress);
            this.StopTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StopTextBox_Validating);
            this.StopTextBox.TextChanged += new System.EventHandler(this.StopTextBox_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(105, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Start";
            // 
            // StartTextBox
            // 
            this.StartTextBox.Location = new System.Drawing.Point(151, 28);
            this.StartTextBox.Name = "StartTextBox";
            this.StartTextBox.Size = new System.Drawing.Size(109, 20);
            this.StartTextBox.TabIndex = 3;
            this.StartTextBox.Text = "49.5";
            this.StartTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.StartTextBox_KeyPress);
            this.StartTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartTextBox_Validating);
            this.StartTextBox.TextChanged += new System.EventHandler(this.StartTextBox_TextChanged);
            // 
            // TuneRadioButton
            // 
            this.TuneRadioButton.Location = new System.Drawing.Point(16, 63);
            this.TuneRadioButton.Name = "TuneRadioButton";
            this.TuneRadioButton.Size = new System.Drawing.Size(68, 24);
            this.TuneRadioButton.TabIndex = 1;
            this.TuneRadioButton.Text = "Tune";
            this.TuneRadioButton.CheckedChanged += new System.EventHandler(this.TuneRadioButton_CheckedChanged);
            // 
            // SweepRadioButton
            // 
            this.SweepRadioButton.Checked = true;
            this.SweepRadioButton.Location = new System.Drawing.Point(16, 24);
            this.SweepRadioButton.Name = "SweepRadioButton";
            this.SweepRadioButton.Size = new System.Drawing.Size(68, 24);
            this.SweepRadioButton.TabIndex = 0;
            this.SweepRadioButton.TabStop = true;
            this.SweepRadioButton.Text = "Sweep";
            this.SweepRadioButton.CheckedChanged += new System.EventHandler(this.SweepRadioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UnitsComboBox);
            this.groupBox1.Controls.Add(this.SpanLabel);
            this.groupBox1.Controls.Add(this.SpanTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.SweepTimeTextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.CFTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.StopTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.StartTextBox);
            this.groupBox1.Controls.Add(this.TuneRadioButton);
            this.groupBox1.Controls.Add(this.SweepRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(712, 105);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Setup";
            // 
            // UnitsComboBox
            // 
            this.UnitsComboBox.Items.AddRange(new object[] {
            "GHz",
            "MHz",
            "KHz",
            "Hz"});
            this.UnitsComboBox.Location = new System.Drawing.Point(598, 64);
            this.UnitsComboBox.Name = "UnitsComboBox";
            this.UnitsComboBox.Size = new System.Drawing.Size(79, 21);
            this.UnitsComboBox.TabIndex = 13;
            this.UnitsComboBox.Text = "MHz";
            this.UnitsComboBox.SelectedIndexChanged += new System.EventHandler(this.UnitsComboBox_SelectedIndexChanged);
            // 
            // SpanLabel
            // 
            this.SpanLabel.Location = new System.Drawing.Point(302, 68);
            this.SpanLabel.Name = "SpanLabel";
            this.SpanLabel.Size = new System.Drawing.Size(40, 16);
            this.SpanLabel.TabIndex = 12;
            this.SpanLabel.Text = "Span";
            // 
            // SpanTextBox
            // 
            this.SpanTextBox.Location = new System.Drawing.Point(348, 63);
            this.SpanTextBox.Name = "SpanTextBox";
            this.SpanTextBox.Size = new System.Drawing.Size(109, 20);
            this.SpanTextBox.TabIndex = 11;
            this.SpanTextBox.Text = "10e6";
            this.SpanTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SpanTextBox_KeyPress);
            this.SpanTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SpanTextBox_Validating);
            this.SpanTextBox.TextChanged += new System.EventHandler(this.SpanTextBox_TextChanged);
            // 
            // SweepControl
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "SweepControl";
            this.Size = new System.Drawing.Size(712, 110);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		public double StartFreq
		{
			get {return m_StartFreq;}
			// Outside a coupling round, the setter first recomputes CF and Span from the new start
			// and the current stop, then stores the value and shows it in the chosen unit.
			set
			{
                if (!m_coupling)
                {
                    CoupleStartFreq(value);
                }
                m_StartFreq = value;
                StartTextBox.Text = ToString(m_StartFreq);
			}
		}

		public double StopFreq
		{
			get {return m_StopFreq;}
			set 
			{
                if (!m_coupling)
                {
                    CoupleStopFreq(value);
                }
                m_StopFreq = value;
                StopTextBox.Text = ToString(m_StopFreq);
            }
		}

        /// <summary>
        /// Converts a Hz value to display text; for example, 49.5e6 with multiplier 1e-6 gives
        /// "49.5".
        /// </summary>
        private string ToString(double d)
        {
            return (d * m_unitsMultiplier).ToString();
        }

		public double CF
		{
			get {return m_CF;}
			set 
			{
				if (!m_coupling)
				{
                    CoupleCF(value);
				}
                m_CF = value;
                CFTextBox.Text = ToString(m_CF); 
            }
		}

		public double Span
		{
			get {return  m_Span;}
			set 
			{ 
				if (!m_coupling)
				{
                    CoupleSpan(value);
				}
                m_Span = value;
                SpanTextBox.Text = ToString(m_Span);            
            }
		}

		public double SweepTime
		{
			get {return m_SweepTime;}
			// Sweep time is stored and shown as given, with no unit scaling and no coupling.
			set 
			{
                m_SweepTime = value;
                SweepTimeTextBox.Text = m_SweepTime.ToString();
			}
		}

        private void StartTextBox_TextChanged(object sender, System.EventArgs e)
        {
 
        }

        private void StopTextBox_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void SweepTimeTextBox_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void CFTextBox_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void SpanTextBox_TextChanged(object sender, System.EventArgs e)
        {
        }

		/// <summary>
		/// Parses all five boxes as displayed, without the unit scaling that Parse applies. Text
		/// that is not a number makes double.Parse throw.
		/// </summary>
		private void GetData(out double startFreq,out double stopFreq,out double sweepTime, out double cf, out double span)
		{
			startFreq = double.Parse(StartTextBox.Text);
			stopFreq = double.Parse(StopTextBox.Text);
			sweepTime = double.Parse(SweepTimeTextBox.Text);
			cf = double.Parse(CFTextBox.Text);
			span = double.Parse(SpanTextBox.Text);
        }
        #region couple functions

        private void StartTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double startFreq;
            // If the text does not parse, it is left in place and the edit is ignored; validation
            // is not cancelled.
            if (!TryParse(StartTextBox.Text, out startFreq)) return;
            CoupleStartFreq(startFreq);
        }

        /// <summary>
        /// Holds stop fixed: start 40e6 with stop 60e6 gives CF 50e6 and Span 20e6. Stop is
        /// reassigned to refresh its display. Start is stored and the event raised only if it
        /// differs from the current value.
        /// </summary>
        private void CoupleStartFreq(double startFreq)
        {
            m_coupling = true;
            double stopFreq = StopFreq;
            CF = startFreq + (stopFreq - startFreq) / 2.0;
            Span = (stopFreq - startFreq);
            StopFreq = stopFreq;
            if (startFreq != StartFreq)
            {
                StartFreq = startFreq;
                FireSweepChanged();
            }
            m_coupling = false;
        }


        /// <summary>
        /// Mirrors CoupleStartFreq with start held fixed: CF and Span follow from the current start
        /// and the new stop.
        /// </summary>
        private void CoupleStopFreq(double stopFreq)
        {
            m_coupling = true;
            double startFreq = StartFreq;
            CF = (startFreq) + (stopFreq - startFreq) / 2.0;
            Span = stopFreq - (startFreq);
            StartFreq = startFreq;
            if (StopFreq != stopFreq)
            {
                StopFreq = stopFreq;
                FireSweepChanged();
            }
            m_coupling = false;
        }

        /// <summary>
        /// Holds CF fixed and spreads the span evenly around it: CF 50e6 with span 10e6 gives start
        /// 45e6 and stop 55e6.
        /// </summary>
        private void CoupleSpan(double span)
        {
            m_coupling = true;

            double cf = CF;
            StartFreq =  (cf - span / 2);
            StopFreq = (cf + span / 2);
            CF = cf;
            if (Span != span)
            {
                Span = span;
                FireSweepChanged();
            }
            m_coupling = false;
        }

        /// <summary>
        /// Sweep time has no dependent values, so this only stores it and raises the event when it
        /// changed.
        /// </summary>
        private void CoupleSweepTime(double sweepTime)
        {
            m_coupling = true;

            if (sweepTime != SweepTime)
            {
                SweepTime = sweepTime;
                FireSweepChanged();
            }
            m_coupling = false;
        }

        private void FireSweepChanged()
        {
            if (SweepChanged != null)
            {
                SweepChanged(null, new EventArgs());
            }
        }


        /// <summary>
        /// Keeps the current span and moves start and stop around the new centre. CF and Span are
        /// written, and the event raised, only when the centre actually changed.
        /// </summary>
        private void CoupleCF(double cf)
        {
            m_coupling = true;

            double span = Span;
            StartFreq = cf - span / 2;
            StopFreq = cf + span / 2;
           if (CF!=cf)
           {
               CF = cf;
               Span = span;
               FireSweepChanged();
           }
 
           m_coupling = false;
        }
        #endregion
        /// <summary>
        /// Turns displayed text back into Hz by undoing the multiplier: with MHz selected, "49.5"
        /// becomes 49.5e6. The equality tests match because CoupleUnits assigns these same
        /// literals; any other factor leaves the number unscaled.
        /// </summary>
        private double Parse(string s)
        {
            double d = double.Parse(s);
            if (m_unitsMultiplier == 1e-9) return d * 1e9;
            if (m_unitsMultiplier == 1e-6) return d * 1e6;
            if (m_unitsMultiplier == 1e-3) return d * 1e3;
            return d;
        }
        private bool TryParse(string s, out double d)
        {
            // The text is checked first, so Parse, whose double.Parse can throw, only sees input
            // that double.TryParse accepted.
            if (!double.TryParse(s, out d)) return false;
            d = Parse(s);
            return true;
        }
        private void SpanTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double span;
            if (!TryParse(SpanTextBox.Text, out span)) return;
            CoupleSpan(span);
        }

        private void CFTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double cf;
            if (!TryParse(CFTextBox.Text, out cf)) return;
            CoupleCF(cf);
        }

        private void StopTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double stopFreq;
            if (!TryParse(StopTextBox.Text, out stopFreq)) return;
            CoupleStopFreq(stopFreq);
        }

        private void UnitsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CoupleUnits();
        }

        public string Units
        {
            get { return UnitsComboBox.Text; }
        }
        private void CoupleUnits()
        {
             // Text outside the four listed units keeps the previous multiplier.
             switch(UnitsComboBox.Text)
             {
                 case "GHz":
                     m_unitsMultiplier = 1e-9;
                     break;
                 case "MHz":
                     m_unitsMultiplier = 1e-6;
                     break;
                 case"KHz":
                     m_unitsMultiplier = 1e-3;
                     break;
                 case "Hz":
                     m_unitsMultiplier = 1;
                     break;

             }

            // Only the displays are rewritten; the stored Hz values stay the same, so switching
            // units does not alter the sweep.
            SpanTextBox.Text = ToString(m_Span);
            StopTextBox.Text = ToString(m_StopFreq);
            StartTextBox.Text = ToString(m_StartFreq);
            CFTextBox.Text = ToString(m_CF);

        }

        private void SpanTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter (character 13) applies the edit at once and is marked handled so the text box
            // does not act on it further.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                // need to parse text because of units
                double span;
                if (TryParse(SpanTextBox.Text, out span)) CoupleSpan(span);
            }
        }

        private void CFTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                double cf;
                if (TryParse(CFTextBox.Text, out cf)) CoupleCF(cf);
            }
        }

        private void StartTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                double startFreq;
                if (TryParse(StartTextBox.Text, out startFreq)) CoupleStartFreq(startFreq);
            }
       }

        private void StopTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                double stopFreq;
                if (TryParse(StopTextBox.Text, out stopFreq)) CoupleStopFreq(stopFreq);
            }
        }

        private void SweepRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            StartTextBox.Enabled = true;
            StopTextBox.Enabled = true;
            CFTextBox.Enabled = true;
            SpanTextBox.Enabled = true;
            SweepTimeTextBox.Enabled = true;
        }

        private void Couple()
        {
        }
        /// <summary>
        /// Tune mode leaves only the centre editable. Setting Span to 0 couples around the current
        /// CF, so start and stop both equal it; the CF text is then parsed and applied again.
        /// </summary>
        private void TuneRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            StartTextBox.Enabled = false;
            StopTextBox.Enabled = false;
            CFTextBox.Enabled = true;
            SpanTextBox.Enabled = false;
            SweepTimeTextBox.Enabled = false;
            Span = 0;
            double cf;
            if (TryParse(CFTextBox.Text, out cf)) CoupleCF(cf);
        }

        private void SweepTimeTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double sweepTime;
            // Sweep time is read as plain seconds, with no unit scaling.
            if (double.TryParse(SweepTimeTextBox.Text, out sweepTime)) CoupleSweepTime(sweepTime);
        }

        private void SweepTimeTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                double sweepTime;
                if (double.TryParse(SweepTimeTextBox.Text, out sweepTime)) CoupleSweepTime(sweepTime);
            }
        }
	}
}
