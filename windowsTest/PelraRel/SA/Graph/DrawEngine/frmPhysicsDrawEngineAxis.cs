/*
 * Edits one axis range of a DrawEngineCtl's CScale, either as max and min or as center and span.
 * The constructor copies the engine's current range into both the working fields and the reset
 * fields, and Load fills the four boxes. Each edit that parses and keeps max at or above min
 * recomputes m_Min and m_Max, rewrites every box through ChangeDisplay, and sends the range to the
 * engine with that axis set to Manual. m_Displaying is set while the form writes a box itself, so
 * that text does not change the range.
 */
using System;
using System.Windows.Forms;

namespace PelraRel.SA.Graph.DrawEngine
{
    public partial class frmPhysicsDrawEngineAxis : Form
    {
        public enum AxisType { xAxis, yAxis };

        DrawEngineCtl m_Engine;
        AxisType m_WhichAxis;
        double m_Min;
        double m_Max;
        double m_ResetMin;
        double m_ResetMax;
        bool m_Displaying;

        /// <summary>
        /// The working range and the reset range both start from the engine's current scale:
        /// XDataMin and XDataMax for the x axis, YMin and YMax otherwise.
        /// </summary>
        public frmPhysicsDrawEngineAxis(DrawEngineCtl engineIn, AxisType whichIn)
        {
            m_Engine = engineIn;
            m_WhichAxis = whichIn;
            if (m_WhichAxis == AxisType.xAxis)
            {
                m_ResetMin = m_Min = m_Engine.CScale.XDataMin;
                m_ResetMax = m_Max = m_Engine.CScale.XDataMax;
            }
            else
            {
                m_ResetMin = m_Min = m_Engine.CScale.YMin;
                m_ResetMax = m_Max = m_Engine.CScale.YMax;
            }
            InitializeComponent();
        }

        private void frmPhysicsDrawEngineAxis_Load(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        /// <summary>
        /// A box is rewritten only when its text does not parse or parses to a different value. The
        /// value is scaled to an exponent that is a multiple of three and shown with "f"
        /// formatting, so 12345 gives exponent 3 and "12.35e3", and 0.005 gives exponent -3 and
        /// "5.00e-3".
        /// </summary>
        private void ChangeDisplay(System.Windows.Forms.TextBox textBox, double value)
        {
            {
                double shownValue;
                if ((double.TryParse(textBox.Text, out shownValue) == false) ||
                    (shownValue != value))
                {
                    int exponent;
                    // Magnitudes below 1e-300, zero included, are shown as 0 with exponent 0 and
                    // never reach Log10.
                    if (Math.Abs(value) < 1e-300)
                    {
                        exponent = 0;
                        value = 0;
                    }
                    else
                    {
                        exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3) * 3;
                        value /= Math.Pow(10, exponent);
                    }
                    m_Displaying = true;
                    textBox.Text = value.ToString("f") + "e" + exponent.ToString();
                    m_Displaying = false;
                }
            }
        }

        private void UpdateDisplay()
        {
            ChangeDisplay(MaxValueTextBox, m_Max);
            ChangeDisplay(MinValueTextBox, m_Min);
            ChangeDisplay(CenterValueTextBox, (m_Max + m_Min) / 2);
            ChangeDisplay(SpanValueTextBox, m_Max - m_Min);
        }

        private void ValueTextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.TextBox senderBox = sender as TextBox;
            double value;
            try
            {
                value = double.Parse(senderBox.Text);
            }
            catch
            {
                return;
            }

            if (m_Displaying)
            {
                // Text written by ChangeDisplay is rounded, so it leaves the range as it is.
            }
            else if (ReferenceEquals(senderBox, MaxValueTextBox))
            {
                m_Max = value;
            }
            else if (ReferenceEquals(senderBox, MinValueTextBox))
            {
                m_Min = value;
            }
            else if (ReferenceEquals(senderBox, CenterValueTextBox))
            {
                // Center moves the range but keeps its span: min 0, max 10 and center 20 give 15
                // to 25.
                double span = m_Max - m_Min;
                m_Min = value - span / 2;
                m_Max = value + span / 2;
            }
            else if (ReferenceEquals(senderBox, SpanValueTextBox))
            {
                // Span keeps the center: min 2, max 6 and span 10 give -1 to 9.
                double center = (m_Max + m_Min) / 2;
                m_Min = center - value / 2;
                m_Max = center + value / 2;
            }

            // An inverted range stays in the fields but is neither shown nor sent to the engine.
            if (m_Max < m_Min)
            {
                return;
            }

            UpdateDisplay();

            // Refresh-on-change is switched off while the style and both limits are set, then
            // restored before the explicit refresh calls.
            bool isRefreshOnChanged = m_Engine.IsRefreshOnChanged;
            m_Engine.IsRefreshOnChanged = false;
            if (m_WhichAxis == AxisType.yAxis)
            {
                m_Engine.CScale.YStyle = YAxisType.Manual;
                m_Engine.CScale.YMax = m_Max;
                m_Engine.CScale.YMin = m_Min;
            }
            else
            {
                m_Engine.CScale.XStyle = XAxisType.Manual;
                m_Engine.CScale.XDataMax = m_Max;
                m_Engine.CScale.XDataMin = m_Min;
            }
            m_Engine.IsRefreshOnChanged = isRefreshOnChanged;
            m_Engine.RefreshIfChanged();
            m_Engine.Refresh();
        }

        /// <summary>
        /// Restores the constructor's snapshot and rewrites the boxes. Any engine update comes from
        /// the TextChanged events those writes raise.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            m_Max = m_ResetMax;
            m_Min = m_ResetMin;
            UpdateDisplay();
        }
    }
} //End namespace PelraRel.SA.Graph.DrawEngine
