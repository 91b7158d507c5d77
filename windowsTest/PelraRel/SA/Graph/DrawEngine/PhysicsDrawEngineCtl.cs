/*
 * Wraps one DrawEngineCtl for the forms designer and maps the control's own property set onto it.
 * Each property either passes straight through to the engine or its Scale, turns a Physics enum
 * into the engine's or WinForms' type before passing it on, or is only stored here. Setters that
 * translate also keep the given enum in a field, so the getter returns what was set even where the
 * engine receives less detail, such as a bool or a DashStyle. Getters that pass through read the
 * engine, so changes made via DrawEngine show here too.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// The chart control the test forms place: a DrawEngineCtl filling the control, with the
    /// designer's settings. Settings that shape the picture go to the engine; the others (symbol,
    /// bar, legend and debug settings the line drawing does not use) are kept as given.
    /// </summary>
    public class PhysicsDrawEngineCtl : UserControl
    {
        public enum PhysicsNumberType { Plain, Metric }
        public enum PhysicsBorderType { None, FixedSingle, Fixed3D }
        public enum PhysicsBarDrawType { Lines, Bars }
        public enum PhysicsGraphDrawType { Auto, Line, Bar }
        public enum PhysicsDrawLimitType { None, LimitPerimeter }
        public enum PhysicsPointDrawType { Line, Point }
        public enum PhysicsShapeDrawType { Auto, None }
        public enum PhysicsStateType { None, Circle, Square }
        public enum PhysicsSymbolDrawType { None, Auto }
        public enum PhysicsGridDrawType { Solid, Dot, Dash }
        public enum LegendDisplayType { Auto, None }
        public enum PhysicsMkrShapeType { Auto, Triangle }
        public enum PhysicsXCoordType { Linear, Log }
        public enum PhysicsYCoordType { Real, Decibel }
        public enum PhysicsXAxisType { Auto, Fixed }
        public enum PhysicsYAxisType { Auto, Fixed }

        /// <summary>
        /// Created once in the constructor and never replaced; every pass-through property below
        /// reads and writes this instance.
        /// </summary>
        private readonly DrawEngineCtl m_Engine;
        private PhysicsBorderType m_BorderStyle;
        private PhysicsBorderType m_GridBorderStyle;
        /// <summary>
        /// These field values are what the getters report; the engine receives only the DashStyle
        /// that Dash makes from them when the setters run.
        /// </summary>
        private PhysicsGridDrawType m_GridXLineType = PhysicsGridDrawType.Dot;
        private PhysicsGridDrawType m_GridYLineType = PhysicsGridDrawType.Dot;
        private PhysicsNumberType m_AnnXNumberType = PhysicsNumberType.Metric;
        private PhysicsXCoordType m_SclXCoordinate;
        private PhysicsYCoordType m_SclYCoordinate;

        public PhysicsDrawEngineCtl()
        {
            m_Engine = new DrawEngineCtl();
            // Docked to fill so the engine is resized with this control; the engine and this
            // control both start with a black background.
            m_Engine.Dock = DockStyle.Fill;
            m_Engine.BackColor = Color.Black;
            Controls.Add(m_Engine);
            BackColor = Color.Black;
        }

        /// <summary>
        /// The engine that draws this control.
        /// </summary>
        public DrawEngineCtl DrawEngine { get { return m_Engine; } }
        /// <summary>
        /// These hand out whatever the engine's CScale, CData and CMap return; the Scl properties
        /// below work through CScale, whose setters mark the engine changed.
        /// </summary>
        public Scale CScale { get { return m_Engine.CScale; } }
        public DrawData CData { get { return m_Engine.CData; } }
        public Map CMap { get { return m_Engine.CMap; } }
        /// <summary>
        /// The engine whose picture is drawn under this control's trace.
        /// </summary>
        public DrawEngineCtl CtlBelow { get { return m_Engine.CtlBelow; } set { m_Engine.CtlBelow = value; } }
        /// <summary>
        /// Only stored; nothing in this class passes it to the engine, unlike CtlBelow.
        /// </summary>
        public DrawEngineCtl TraceAbove { get; set; }

        public bool AnnIsLinesTopAuto { get; set; }
        public Color AnnXColor { get { return m_Engine.XAnnColor; } set { m_Engine.XAnnColor = value; } }
        public Color AnnYColor { get { return m_Engine.YAnnColor; } set { m_Engine.YAnnColor = value; } }
        public PhysicsNumberType AnnXNumberType
        {
            get { return m_AnnXNumberType; }
            // Metric sets the engine's MetricNumbers to true and Plain sets it to false.
            set { m_AnnXNumberType = value; m_Engine.MetricNumbers = value == PhysicsNumberType.Metric; }
        }
        /// <summary>
        /// Only stored; no engine setting is changed by it.
        /// </summary>
        public PhysicsNumberType AnnYNumberType { get; set; }
        /// <summary>
        /// A null title reaches the engine as an empty string, and Invalidate asks for a repaint so
        /// the new title shows; AnnYTitle follows the same null rule.
        /// </summary>
        public string AnnXTitle { get { return m_Engine.XTitle; } set { m_Engine.XTitle = value ?? ""; m_Engine.Invalidate(); } }
        public string AnnYTitle { get { return m_Engine.YTitle; } set { m_Engine.YTitle = value ?? ""; m_Engine.Invalidate(); } }
        public bool AnnXVisible { get { return m_Engine.XAnnVisible; } set { m_Engine.XAnnVisible = value; } }
        public bool AnnYVisible { get { return m_Engine.YAnnVisible; } set { m_Engine.YAnnVisible = value; } }
        public bool AnnXYIsForeColor { get; set; }

        /// <summary>
        /// Hides UserControl.BorderStyle so the designer works with PhysicsBorderType; the setter
        /// maps it onto the WinForms border, with None for any value other than FixedSingle or
        /// Fixed3D, while the getter returns the stored enum.
        /// </summary>
        public new PhysicsBorderType BorderStyle
        {
            get { return m_BorderStyle; }
            set
            {
                m_BorderStyle = value;
                base.BorderStyle = value == PhysicsBorderType.FixedSingle ? System.Windows.Forms.BorderStyle.FixedSingle :
                    value == PhysicsBorderType.Fixed3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.None;
            }
        }

        public string[] DataAsStrings { get; set; }
        public int DataCount { get; set; }
        public object DataScan { get; set; }
        public string DataXUnit { get { return m_Engine.XUnit; } set { m_Engine.XUnit = value ?? ""; } }
        public string DataYUnit { get { return m_Engine.YUnit; } set { m_Engine.YUnit = value ?? ""; } }
        public int DebugMask { get; set; }
        public string DebugName { get; set; }

        public Color DrawAltColor { get; set; }
        public PhysicsBarDrawType DrawBarType { get; set; }
        /// <summary>
        /// Besides setting TraceColor, the setter calls Invalidate so the trace is redrawn in the
        /// new colour.
        /// </summary>
        public Color DrawColor { get { return m_Engine.TraceColor; } set { m_Engine.TraceColor = value; m_Engine.Invalidate(); } }
        public PhysicsGraphDrawType DrawGraphType { get; set; }
        public PhysicsDrawLimitType DrawLimit { get; set; }
        public float DrawLineWidth { get { return m_Engine.TraceWidth; } set { m_Engine.TraceWidth = value; } }
        public PhysicsPointDrawType DrawPointType { get; set; }
        public int DrawShapeSize { get; set; }
        public PhysicsShapeDrawType DrawShapeType { get; set; }
        public Color DrawSymColor { get; set; }
        public PhysicsStateType DrawSymPilotShape { get; set; }
        public float DrawSymPilotSize { get; set; }
        public PhysicsStateType DrawSymStateShape { get; set; }
        public float DrawSymStateSize { get; set; }
        public PhysicsSymbolDrawType DrawSymType { get; set; }

        public Color GridBackColor { get { return m_Engine.GridBackColor; } set { m_Engine.GridBackColor = value; } }
        public Color GridBorderColor { get { return m_Engine.GridBorderColor; } set { m_Engine.GridBorderColor = value; } }
        public float GridBorderLineWidth { get { return m_Engine.GridBorderLineWidth; } set { m_Engine.GridBorderLineWidth = value; } }
        public PhysicsBorderType GridBorderStyle
        {
            get { return m_GridBorderStyle; }
            // The engine gets only a visibility flag: None hides the grid border, and FixedSingle
            // and Fixed3D both just show it.
            set { m_GridBorderStyle = value; m_Engine.GridBorderVisible = value != PhysicsBorderType.None; }
        }
        public Color GridColor { get { return m_Engine.GridColor; } set { m_Engine.GridColor = value; } }
        public float GridLineWidth { get { return m_Engine.GridLineWidth; } set { m_Engine.GridLineWidth = value; } }
        public string[] GridText { get; set; }
        public bool GridVisible { get { return m_Engine.GridVisible; } set { m_Engine.GridVisible = value; } }
        public PhysicsGridDrawType GridXLineType
        {
            get { return m_GridXLineType; }
            // Dash turns the enum into a DashStyle for the engine's X grid lines; GridYLineType
            // does the same for YGridDash.
            set { m_GridXLineType = value; m_Engine.XGridDash = Dash(value); }
        }
        public PhysicsGridDrawType GridYLineType
        {
            get { return m_GridYLineType; }
            set { m_GridYLineType = value; m_Engine.YGridDash = Dash(value); }
        }
        public double GridXMaxDecades { get; set; }
        public int GridXTicks { get { return m_Engine.XTicks; } set { m_Engine.XTicks = value; } }
        public int GridYTicks { get { return m_Engine.YTicks; } set { m_Engine.YTicks = value; } }

        /// <summary>
        /// IsChanged and IsRefreshOnChanged live on the engine; this control keeps no copy of
        /// either.
        /// </summary>
        public bool IsChanged { get { return m_Engine.IsChanged; } set { m_Engine.IsChanged = value; } }
        public bool IsKeyTranslateEnable { get; set; }
        public bool IsRefreshOnChanged { get { return m_Engine.IsRefreshOnChanged; } set { m_Engine.IsRefreshOnChanged = value; } }
        public LegendDisplayType LegendDisplayMode { get; set; }

        public Color MkrColor { get { return m_Engine.MarkerColor; } set { m_Engine.MarkerColor = value; } }
        public bool MkrIsOnDataPoint { get; set; }
        public int MkrsCount { get { return m_Engine.MarkerCount; } set { m_Engine.MarkerCount = value; } }
        public PhysicsMkrShapeType MkrShape { get; set; }
        public bool MkrsIsAnnotVisible { get; set; }
        public bool MkrsIsCustom { get; set; }
        public bool MkrsIsKeyEnable { get; set; }
        public bool MkrsIsMouseEnable { get; set; }
        public float MkrsLineWidth { get; set; }
        public bool MkrVisible { get { return m_Engine.MarkerVisible; } set { m_Engine.MarkerVisible = value; } }

        /// <summary>
        /// Only stored; Scale has no X coordinate setting to receive it.
        /// </summary>
        public PhysicsXCoordType SclXCoordinate { get { return m_SclXCoordinate; } set { m_SclXCoordinate = value; } }
        /// <summary>
        /// These pass through to CScale, whose setters mark the engine changed; the stored limits
        /// set the edges only while the X style is not Auto or the data has fewer than two points,
        /// as XRange shows.
        /// </summary>
        public double SclXDataMax { get { return CScale.XDataMax; } set { CScale.XDataMax = value; } }
        public double SclXDataMin { get { return CScale.XDataMin; } set { CScale.XDataMin = value; } }
        public PhysicsXAxisType SclXStyle
        {
            // Every style other than Auto reads back as Fixed, including XAxisTypeFromMinMax, and
            // writing Fixed always stores Manual; XRange treats both non-Auto styles alike, using
            // XDataMin and XDataMax.
            get { return CScale.XStyle == XAxisType.Auto ? PhysicsXAxisType.Auto : PhysicsXAxisType.Fixed; }
            set { CScale.XStyle = value == PhysicsXAxisType.Auto ? XAxisType.Auto : XAxisType.Manual; }
        }
        public PhysicsYCoordType SclYCoordinate
        {
            get { return m_SclYCoordinate; }
            set
            {
                m_SclYCoordinate = value;
                // Decibel selects YCoordTypeDecibel and Real selects YCoordTypeLinear; the Physics
                // value is also kept so the getter returns it.
                CScale.YCoordinate = value == PhysicsYCoordType.Decibel ? YCoordType.YCoordTypeDecibel : YCoordType.YCoordTypeLinear;
            }
        }
        /// <summary>
        /// These pass through to CScale; the Auto style replaces them with the data's Y extent when
        /// there is data, and YAxisTypeFromMaxMin swaps which one is at the bottom.
        /// </summary>
        public double SclYMax { get { return CScale.YMax; } set { CScale.YMax = value; } }
        public double SclYMin { get { return CScale.YMin; } set { CScale.YMin = value; } }
        public PhysicsYAxisType SclYStyle
        {
            // YAxisTypeFromMaxMin reads back as Fixed, so writing back the value read stores
            // Manual and puts YMin at the bottom again.
            get { return CScale.YStyle == YAxisType.Auto ? PhysicsYAxisType.Auto : PhysicsYAxisType.Fixed; }
            set { CScale.YStyle = value == PhysicsYAxisType.Auto ? YAxisType.Auto : YAxisType.Manual; }
        }

        private static DashStyle Dash(PhysicsGridDrawType type)
        {
            // Dot and Dash map to the DashStyle of the same name; Solid, and any other value, maps
            // to DashStyle.Solid.
            return type == PhysicsGridDrawType.Dot ? DashStyle.Dot : type == PhysicsGridDrawType.Dash ? DashStyle.Dash : DashStyle.Solid;
        }
    }
}
