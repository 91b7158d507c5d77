namespace windowsTest
{
    partial class frmRealTimeSAQuadDisplayControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.RealTimeSpectrumDrawEngine = new PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl();
            this.IQDrawEngine = new PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl();
            this.PowerVsTimeDrawEngine = new PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl();
            this.PersistencePanel = new System.Windows.Forms.Panel();
            this.PersistenceDrawEngine = new PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl();
            this.InfoPanel = new System.Windows.Forms.Panel();
            this.FFTMemoryReadModeOverflow = new System.Windows.Forms.Label();
            this.FifoOverflow = new System.Windows.Forms.Label();
            this.SpectrogramTable = new System.Windows.Forms.TableLayoutPanel();
            this.Spectrogram = new SpectrogramControl();
            this.SpectrogramScrollBar = new System.Windows.Forms.VScrollBar();
            this.SpectrogramMarkerTime = new System.Windows.Forms.Label();
            this.PowergramTable = new System.Windows.Forms.TableLayoutPanel();
            this.Powergram = new SpectrogramControl();
            this.PowergramScrollbar = new System.Windows.Forms.VScrollBar();
            this.PowergramMarkerTime = new System.Windows.Forms.Label();
            this.TableLayout.SuspendLayout();
            this.PersistencePanel.SuspendLayout();
            this.InfoPanel.SuspendLayout();
            this.SpectrogramTable.SuspendLayout();
            this.PowergramTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayout
            // 
            this.TableLayout.ColumnCount = 3;
            this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TableLayout.Controls.Add(this.RealTimeSpectrumDrawEngine, 1, 0);
            this.TableLayout.Controls.Add(this.IQDrawEngine, 0, 1);
            this.TableLayout.Controls.Add(this.PowerVsTimeDrawEngine, 2, 0);
            this.TableLayout.Controls.Add(this.PersistencePanel, 0, 0);
            this.TableLayout.Controls.Add(this.InfoPanel, 0, 2);
            this.TableLayout.Controls.Add(this.SpectrogramTable, 1, 1);
            this.TableLayout.Controls.Add(this.PowergramTable, 2, 1);
            this.TableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayout.Location = new System.Drawing.Point(0, 0);
            this.TableLayout.Name = "TableLayout";
            this.TableLayout.RowCount = 3;
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.TableLayout.Size = new System.Drawing.Size(720, 449);
            this.TableLayout.TabIndex = 0;
            // 
            // RealTimeSpectrumDrawEngine
            // 
            this.RealTimeSpectrumDrawEngine.AnnIsLinesTopAuto = true;
            this.RealTimeSpectrumDrawEngine.AnnXColor = System.Drawing.Color.White;
            this.RealTimeSpectrumDrawEngine.AnnXNumberType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsNumberType.Metric;
            this.RealTimeSpectrumDrawEngine.AnnXTitle = "";
            this.RealTimeSpectrumDrawEngine.AnnXVisible = true;
            this.RealTimeSpectrumDrawEngine.AnnXYIsForeColor = true;
            this.RealTimeSpectrumDrawEngine.AnnYColor = System.Drawing.Color.White;
            this.RealTimeSpectrumDrawEngine.AnnYNumberType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsNumberType.Metric;
            this.RealTimeSpectrumDrawEngine.AnnYTitle = "";
            this.RealTimeSpectrumDrawEngine.AnnYVisible = true;
            this.RealTimeSpectrumDrawEngine.BorderStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBorderType.FixedSingle;
            this.RealTimeSpectrumDrawEngine.CtlBelow = null;
            this.RealTimeSpectrumDrawEngine.DataAsStrings = new string[] { "" };
            this.RealTimeSpectrumDrawEngine.DataCount = 1;
            this.RealTimeSpectrumDrawEngine.DataScan = null;
            this.RealTimeSpectrumDrawEngine.DataXUnit = "";
            this.RealTimeSpectrumDrawEngine.DataYUnit = "";
            this.RealTimeSpectrumDrawEngine.DebugMask = 0;
            this.RealTimeSpectrumDrawEngine.DebugName = "";
            this.RealTimeSpectrumDrawEngine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RealTimeSpectrumDrawEngine.DrawAltColor = System.Drawing.Color.Red;
            this.RealTimeSpectrumDrawEngine.DrawBarType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBarDrawType.Lines;
            this.RealTimeSpectrumDrawEngine.DrawColor = System.Drawing.Color.Yellow;
            this.RealTimeSpectrumDrawEngine.DrawGraphType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGraphDrawType.Auto;
            this.RealTimeSpectrumDrawEngine.DrawLimit = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsDrawLimitType.LimitPerimeter;
            this.RealTimeSpectrumDrawEngine.DrawLineWidth = 0F;
            this.RealTimeSpectrumDrawEngine.DrawPointType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsPointDrawType.Line;
            this.RealTimeSpectrumDrawEngine.DrawShapeSize = 180;
            this.RealTimeSpectrumDrawEngine.DrawShapeType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsShapeDrawType.Auto;
            this.RealTimeSpectrumDrawEngine.DrawSymColor = System.Drawing.Color.Lime;
            this.RealTimeSpectrumDrawEngine.DrawSymPilotShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsStateType.None;
            this.RealTimeSpectrumDrawEngine.DrawSymPilotSize = 15F;
            this.RealTimeSpectrumDrawEngine.DrawSymStateShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsStateType.None;
            this.RealTimeSpectrumDrawEngine.DrawSymStateSize = 15F;
            this.RealTimeSpectrumDrawEngine.DrawSymType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsSymbolDrawType.None;
            this.RealTimeSpectrumDrawEngine.GridBackColor = System.Drawing.Color.Black;
            this.RealTimeSpectrumDrawEngine.GridBorderColor = System.Drawing.Color.White;
            this.RealTimeSpectrumDrawEngine.GridBorderLineWidth = 0F;
            this.RealTimeSpectrumDrawEngine.GridBorderStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBorderType.FixedSingle;
            this.RealTimeSpectrumDrawEngine.GridColor = System.Drawing.Color.White;
            this.RealTimeSpectrumDrawEngine.GridLineWidth = 0F;
            this.RealTimeSpectrumDrawEngine.GridText = new string[] { "" };
            this.RealTimeSpectrumDrawEngine.GridVisible = true;
            this.RealTimeSpectrumDrawEngine.GridXLineType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGridDrawType.Dot;
            this.RealTimeSpectrumDrawEngine.GridXMaxDecades = 5D;
            this.RealTimeSpectrumDrawEngine.GridXTicks = 10;
            this.RealTimeSpectrumDrawEngine.GridYLineType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGridDrawType.Dot;
            this.RealTimeSpectrumDrawEngine.GridYTicks = 10;
            this.RealTimeSpectrumDrawEngine.IsChanged = false;
            this.RealTimeSpectrumDrawEngine.IsKeyTranslateEnable = false;
            this.RealTimeSpectrumDrawEngine.IsRefreshOnChanged = true;
            this.RealTimeSpectrumDrawEngine.LegendDisplayMode = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.LegendDisplayType.Auto;
            this.RealTimeSpectrumDrawEngine.Location = new System.Drawing.Point(243, 3);
            this.RealTimeSpectrumDrawEngine.MkrColor = System.Drawing.Color.Red;
            this.RealTimeSpectrumDrawEngine.MkrIsOnDataPoint = true;
            this.RealTimeSpectrumDrawEngine.MkrsCount = 1;
            this.RealTimeSpectrumDrawEngine.MkrShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsMkrShapeType.Auto;
            this.RealTimeSpectrumDrawEngine.MkrsIsAnnotVisible = true;
            this.RealTimeSpectrumDrawEngine.MkrsIsCustom = false;
            this.RealTimeSpectrumDrawEngine.MkrsIsKeyEnable = true;
            this.RealTimeSpectrumDrawEngine.MkrsIsMouseEnable = true;
            this.RealTimeSpectrumDrawEngine.MkrsLineWidth = 0F;
            this.RealTimeSpectrumDrawEngine.MkrVisible = true;
            this.RealTimeSpectrumDrawEngine.Name = "RealTimeSpectrumDrawEngine";
            this.RealTimeSpectrumDrawEngine.SclXCoordinate = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsXCoordType.Linear;
            this.RealTimeSpectrumDrawEngine.SclXDataMax = 1D;
            this.RealTimeSpectrumDrawEngine.SclXDataMin = 0D;
            this.RealTimeSpectrumDrawEngine.SclXStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsXAxisType.Auto;
            this.RealTimeSpectrumDrawEngine.SclYCoordinate = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsYCoordType.Real;
            this.RealTimeSpectrumDrawEngine.SclYMax = 1D;
            this.RealTimeSpectrumDrawEngine.SclYMin = 0D;
            this.RealTimeSpectrumDrawEngine.SclYStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsYAxisType.Auto;
            this.RealTimeSpectrumDrawEngine.Size = new System.Drawing.Size(234, 196);
            this.RealTimeSpectrumDrawEngine.TabIndex = 1;
            this.RealTimeSpectrumDrawEngine.TraceAbove = null;
            // 
            // IQDrawEngine
            // 
            this.IQDrawEngine.AnnIsLinesTopAuto = true;
            this.IQDrawEngine.AnnXColor = System.Drawing.Color.White;
            this.IQDrawEngine.AnnXNumberType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsNumberType.Metric;
            this.IQDrawEngine.AnnXTitle = "";
            this.IQDrawEngine.AnnXVisible = true;
            this.IQDrawEngine.AnnXYIsForeColor = true;
            this.IQDrawEngine.AnnYColor = System.Drawing.Color.White;
            this.IQDrawEngine.AnnYNumberType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsNumberType.Metric;
            this.IQDrawEngine.AnnYTitle = "";
            this.IQDrawEngine.AnnYVisible = true;
            this.IQDrawEngine.BorderStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBorderType.FixedSingle;
            this.IQDrawEngine.CtlBelow = null;
            this.IQDrawEngine.DataAsStrings = new string[] { "" };
            this.IQDrawEngine.DataCount = 2;
            this.IQDrawEngine.DataScan = null;
            this.IQDrawEngine.DataXUnit = "";
            this.IQDrawEngine.DataYUnit = "";
            this.IQDrawEngine.DebugMask = 0;
            this.IQDrawEngine.DebugName = "";
            this.IQDrawEngine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IQDrawEngine.DrawAltColor = System.Drawing.Color.Red;
            this.IQDrawEngine.DrawBarType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBarDrawType.Lines;
            this.IQDrawEngine.DrawColor = System.Drawing.Color.Blue;
            this.IQDrawEngine.DrawGraphType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGraphDrawType.Auto;
            this.IQDrawEngine.DrawLimit = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsDrawLimitType.LimitPerimeter;
            this.IQDrawEngine.DrawLineWidth = 0F;
            this.IQDrawEngine.DrawPointType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsPointDrawType.Line;
            this.IQDrawEngine.DrawShapeSize = 180;
            this.IQDrawEngine.DrawShapeType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsShapeDrawType.Auto;
            this.IQDrawEngine.DrawSymColor = System.Drawing.Color.Lime;
            this.IQDrawEngine.DrawSymPilotShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsStateType.None;
            this.IQDrawEngine.DrawSymPilotSize = 15F;
            this.IQDrawEngine.DrawSymStateShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsStateType.None;
            this.IQDrawEngine.DrawSymStateSize = 15F;
            this.IQDrawEngine.DrawSymType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsSymbolDrawType.None;
            this.IQDrawEngine.GridBackColor = System.Drawing.Color.Black;
            this.IQDrawEngine.GridBorderColor = System.Drawing.Color.White;
            this.IQDrawEngine.GridBorderLineWidth = 0F;
            this.IQDrawEngine.GridBorderStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBorderType.FixedSingle;
            this.IQDrawEngine.GridColor = System.Drawing.Color.White;
            this.IQDrawEngine.GridLineWidth = 0F;
            this.IQDrawEngine.GridText = new string[] { "" };
            this.IQDrawEngine.GridVisible = true;
            this.IQDrawEngine.GridXLineType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGridDrawType.Dot;
            this.IQDrawEngine.GridXMaxDecades = 5D;
            this.IQDrawEngine.GridXTicks = 10;
            this.IQDrawEngine.GridYLineType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGridDrawType.Dot;
            this.IQDrawEngine.GridYTicks = 10;
            this.IQDrawEngine.IsChanged = false;
            this.IQDrawEngine.IsKeyTranslateEnable = false;
            this.IQDrawEngine.IsRefreshOnChanged = true;
            this.IQDrawEngine.LegendDisplayMode = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.LegendDisplayType.Auto;
            this.IQDrawEngine.Location = new System.Drawing.Point(3, 205);
            this.IQDrawEngine.MkrColor = System.Drawing.Color.Red;
            this.IQDrawEngine.MkrIsOnDataPoint = true;
            this.IQDrawEngine.MkrsCount = 1;
            this.IQDrawEngine.MkrShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsMkrShapeType.Auto;
            this.IQDrawEngine.MkrsIsAnnotVisible = true;
            this.IQDrawEngine.MkrsIsCustom = false;
            this.IQDrawEngine.MkrsIsKeyEnable = true;
            this.IQDrawEngine.MkrsIsMouseEnable = true;
            this.IQDrawEngine.MkrsLineWidth = 0F;
            this.IQDrawEngine.MkrVisible = true;
            this.IQDrawEngine.Name = "IQDrawEngine";
            this.IQDrawEngine.SclXCoordinate = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsXCoordType.Linear;
            this.IQDrawEngine.SclXDataMax = 1D;
            this.IQDrawEngine.SclXDataMin = 0D;
            this.IQDrawEngine.SclXStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsXAxisType.Auto;
            this.IQDrawEngine.SclYCoordinate = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsYCoordType.Real;
            this.IQDrawEngine.SclYMax = 1D;
            this.IQDrawEngine.SclYMin = 0D;
            this.IQDrawEngine.SclYStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsYAxisType.Auto;
            this.IQDrawEngine.Size = new System.Drawing.Size(234, 196);
            this.IQDrawEngine.TabIndex = 2;
            this.IQDrawEngine.TraceAbove = null;
            // 
            // PowerVsTimeDrawEngine
            // 
            this.PowerVsTimeDrawEngine.AnnIsLinesTopAuto = true;
            this.PowerVsTimeDrawEngine.AnnXColor = System.Drawing.Color.White;
            this.PowerVsTimeDrawEngine.AnnXNumberType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsNumberType.Metric;
            this.PowerVsTimeDrawEngine.AnnXTitle = "";
            this.PowerVsTimeDrawEngine.AnnXVisible = true;
            this.PowerVsTimeDrawEngine.AnnXYIsForeColor = true;
            this.PowerVsTimeDrawEngine.AnnYColor = System.Drawing.Color.White;
            this.PowerVsTimeDrawEngine.AnnYNumberType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsNumberType.Metric;
            this.PowerVsTimeDrawEngine.AnnYTitle = "";
            this.PowerVsTimeDrawEngine.AnnYVisible = true;
            this.PowerVsTimeDrawEngine.BorderStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBorderType.FixedSingle;
            this.PowerVsTimeDrawEngine.CtlBelow = null;
            this.PowerVsTimeDrawEngine.DataAsStrings = new string[] { "" };
            this.PowerVsTimeDrawEngine.DataCount = 1;
            this.PowerVsTimeDrawEngine.DataScan = null;
            this.PowerVsTimeDrawEngine.DataXUnit = "";
            this.PowerVsTimeDrawEngine.DataYUnit = "";
            this.PowerVsTimeDrawEngine.DebugMask = 0;
            this.PowerVsTimeDrawEngine.DebugName = "";
            this.PowerVsTimeDrawEngine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowerVsTimeDrawEngine.DrawAltColor = System.Drawing.Color.Red;
            this.PowerVsTimeDrawEngine.DrawBarType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBarDrawType.Lines;
            this.PowerVsTimeDrawEngine.DrawColor = System.Drawing.Color.Yellow;
            this.PowerVsTimeDrawEngine.DrawGraphType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGraphDrawType.Auto;
            this.PowerVsTimeDrawEngine.DrawLimit = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsDrawLimitType.LimitPerimeter;
            this.PowerVsTimeDrawEngine.DrawLineWidth = 0F;
            this.PowerVsTimeDrawEngine.DrawPointType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsPointDrawType.Line;
            this.PowerVsTimeDrawEngine.DrawShapeSize = 180;
            this.PowerVsTimeDrawEngine.DrawShapeType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsShapeDrawType.Auto;
            this.PowerVsTimeDrawEngine.DrawSymColor = System.Drawing.Color.Lime;
            this.PowerVsTimeDrawEngine.DrawSymPilotShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsStateType.None;
            this.PowerVsTimeDrawEngine.DrawSymPilotSize = 15F;
            this.PowerVsTimeDrawEngine.DrawSymStateShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsStateType.None;
            this.PowerVsTimeDrawEngine.DrawSymStateSize = 15F;
            this.PowerVsTimeDrawEngine.DrawSymType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsSymbolDrawType.None;
            this.PowerVsTimeDrawEngine.GridBackColor = System.Drawing.Color.Black;
            this.PowerVsTimeDrawEngine.GridBorderColor = System.Drawing.Color.White;
            this.PowerVsTimeDrawEngine.GridBorderLineWidth = 0F;
            this.PowerVsTimeDrawEngine.GridBorderStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBorderType.FixedSingle;
            this.PowerVsTimeDrawEngine.GridColor = System.Drawing.Color.White;
            this.PowerVsTimeDrawEngine.GridLineWidth = 0F;
            this.PowerVsTimeDrawEngine.GridText = new string[] { "" };
            this.PowerVsTimeDrawEngine.GridVisible = true;
            this.PowerVsTimeDrawEngine.GridXLineType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGridDrawType.Dot;
            this.PowerVsTimeDrawEngine.GridXMaxDecades = 5D;
            this.PowerVsTimeDrawEngine.GridXTicks = 10;
            this.PowerVsTimeDrawEngine.GridYLineType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGridDrawType.Dot;
            this.PowerVsTimeDrawEngine.GridYTicks = 10;
            this.PowerVsTimeDrawEngine.IsChanged = false;
            this.PowerVsTimeDrawEngine.IsKeyTranslateEnable = false;
            this.PowerVsTimeDrawEngine.IsRefreshOnChanged = true;
            this.PowerVsTimeDrawEngine.LegendDisplayMode = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.LegendDisplayType.Auto;
            this.PowerVsTimeDrawEngine.Location = new System.Drawing.Point(483, 3);
            this.PowerVsTimeDrawEngine.MkrColor = System.Drawing.Color.Red;
            this.PowerVsTimeDrawEngine.MkrIsOnDataPoint = true;
            this.PowerVsTimeDrawEngine.MkrsCount = 1;
            this.PowerVsTimeDrawEngine.MkrShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsMkrShapeType.Auto;
            this.PowerVsTimeDrawEngine.MkrsIsAnnotVisible = true;
            this.PowerVsTimeDrawEngine.MkrsIsCustom = false;
            this.PowerVsTimeDrawEngine.MkrsIsKeyEnable = true;
            this.PowerVsTimeDrawEngine.MkrsIsMouseEnable = true;
            this.PowerVsTimeDrawEngine.MkrsLineWidth = 0F;
            this.PowerVsTimeDrawEngine.MkrVisible = true;
            this.PowerVsTimeDrawEngine.Name = "PowerVsTimeDrawEngine";
            this.PowerVsTimeDrawEngine.SclXCoordinate = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsXCoordType.Linear;
            this.PowerVsTimeDrawEngine.SclXDataMax = 1D;
            this.PowerVsTimeDrawEngine.SclXDataMin = 0D;
            this.PowerVsTimeDrawEngine.SclXStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsXAxisType.Auto;
            this.PowerVsTimeDrawEngine.SclYCoordinate = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsYCoordType.Real;
            this.PowerVsTimeDrawEngine.SclYMax = 1D;
            this.PowerVsTimeDrawEngine.SclYMin = 0D;
            this.PowerVsTimeDrawEngine.SclYStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsYAxisType.Auto;
            this.PowerVsTimeDrawEngine.Size = new System.Drawing.Size(234, 196);
            this.PowerVsTimeDrawEngine.TabIndex = 5;
            this.PowerVsTimeDrawEngine.TraceAbove = null;
            // 
            // PersistencePanel
            // 
            this.PersistencePanel.Controls.Add(this.PersistenceDrawEngine);
            this.PersistencePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PersistencePanel.Location = new System.Drawing.Point(3, 3);
            this.PersistencePanel.Name = "PersistencePanel";
            this.PersistencePanel.Size = new System.Drawing.Size(234, 196);
            this.PersistencePanel.TabIndex = 6;
            // 
            // PersistenceDrawEngine
            // 
            this.PersistenceDrawEngine.AnnIsLinesTopAuto = true;
            this.PersistenceDrawEngine.AnnXColor = System.Drawing.Color.White;
            this.PersistenceDrawEngine.AnnXNumberType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsNumberType.Metric;
            this.PersistenceDrawEngine.AnnXTitle = "";
            this.PersistenceDrawEngine.AnnXVisible = true;
            this.PersistenceDrawEngine.AnnXYIsForeColor = true;
            this.PersistenceDrawEngine.AnnYColor = System.Drawing.Color.White;
            this.PersistenceDrawEngine.AnnYNumberType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsNumberType.Metric;
            this.PersistenceDrawEngine.AnnYTitle = "";
            this.PersistenceDrawEngine.AnnYVisible = true;
            this.PersistenceDrawEngine.BorderStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBorderType.FixedSingle;
            this.PersistenceDrawEngine.CtlBelow = null;
            this.PersistenceDrawEngine.DataAsStrings = new string[] { "" };
            this.PersistenceDrawEngine.DataCount = 1;
            this.PersistenceDrawEngine.DataScan = null;
            this.PersistenceDrawEngine.DataXUnit = "";
            this.PersistenceDrawEngine.DataYUnit = "";
            this.PersistenceDrawEngine.DebugMask = 0;
            this.PersistenceDrawEngine.DebugName = "";
            this.PersistenceDrawEngine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PersistenceDrawEngine.DrawAltColor = System.Drawing.Color.Red;
            this.PersistenceDrawEngine.DrawBarType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBarDrawType.Lines;
            this.PersistenceDrawEngine.DrawColor = System.Drawing.Color.Blue;
            this.PersistenceDrawEngine.DrawGraphType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGraphDrawType.Auto;
            this.PersistenceDrawEngine.DrawLimit = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsDrawLimitType.LimitPerimeter;
            this.PersistenceDrawEngine.DrawLineWidth = 0F;
            this.PersistenceDrawEngine.DrawPointType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsPointDrawType.Line;
            this.PersistenceDrawEngine.DrawShapeSize = 180;
            this.PersistenceDrawEngine.DrawShapeType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsShapeDrawType.Auto;
            this.PersistenceDrawEngine.DrawSymColor = System.Drawing.Color.Lime;
            this.PersistenceDrawEngine.DrawSymPilotShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsStateType.None;
            this.PersistenceDrawEngine.DrawSymPilotSize = 15F;
            this.PersistenceDrawEngine.DrawSymStateShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsStateType.None;
            this.PersistenceDrawEngine.DrawSymStateSize = 15F;
            this.PersistenceDrawEngine.DrawSymType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsSymbolDrawType.None;
            this.PersistenceDrawEngine.GridBackColor = System.Drawing.Color.Black;
            this.PersistenceDrawEngine.GridBorderColor = System.Drawing.Color.White;
            this.PersistenceDrawEngine.GridBorderLineWidth = 0F;
            this.PersistenceDrawEngine.GridBorderStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsBorderType.FixedSingle;
            this.PersistenceDrawEngine.GridColor = System.Drawing.Color.White;
            this.PersistenceDrawEngine.GridLineWidth = 0F;
            this.PersistenceDrawEngine.GridText = new string[] { "" };
            this.PersistenceDrawEngine.GridVisible = true;
            this.PersistenceDrawEngine.GridXLineType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGridDrawType.Dot;
            this.PersistenceDrawEngine.GridXMaxDecades = 5D;
            this.PersistenceDrawEngine.GridXTicks = 10;
            this.PersistenceDrawEngine.GridYLineType = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsGridDrawType.Dot;
            this.PersistenceDrawEngine.GridYTicks = 10;
            this.PersistenceDrawEngine.IsChanged = false;
            this.PersistenceDrawEngine.IsKeyTranslateEnable = false;
            this.PersistenceDrawEngine.IsRefreshOnChanged = true;
            this.PersistenceDrawEngine.LegendDisplayMode = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.LegendDisplayType.Auto;
            this.PersistenceDrawEngine.Location = new System.Drawing.Point(0, 0);
            this.PersistenceDrawEngine.MkrColor = System.Drawing.Color.Red;
            this.PersistenceDrawEngine.MkrIsOnDataPoint = true;
            this.PersistenceDrawEngine.MkrsCount = 1;
            this.PersistenceDrawEngine.MkrShape = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsMkrShapeType.Auto;
            this.PersistenceDrawEngine.MkrsIsAnnotVisible = true;
            this.PersistenceDrawEngine.MkrsIsCustom = false;
            this.PersistenceDrawEngine.MkrsIsKeyEnable = true;
            this.PersistenceDrawEngine.MkrsIsMouseEnable = true;
            this.PersistenceDrawEngine.MkrsLineWidth = 0F;
            this.PersistenceDrawEngine.MkrVisible = true;
            this.PersistenceDrawEngine.Name = "PersistenceDrawEngine";
            this.PersistenceDrawEngine.SclXCoordinate = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsXCoordType.Linear;
            this.PersistenceDrawEngine.SclXDataMax = 1D;
            this.PersistenceDrawEngine.SclXDataMin = 0D;
            this.PersistenceDrawEngine.SclXStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsXAxisType.Auto;
            this.PersistenceDrawEngine.SclYCoordinate = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsYCoordType.Real;
            this.PersistenceDrawEngine.SclYMax = 1D;
            this.PersistenceDrawEngine.SclYMin = 0D;
            this.PersistenceDrawEngine.SclYStyle = PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl.PhysicsYAxisType.Auto;
            this.PersistenceDrawEngine.Size = new System.Drawing.Size(234, 196);
            this.PersistenceDrawEngine.TabIndex = 0;
            this.PersistenceDrawEngine.TraceAbove = null;
            // 
            // InfoPanel
            // 
            this.TableLayout.SetColumnSpan(this.InfoPanel, 3);
            this.InfoPanel.Controls.Add(this.FFTMemoryReadModeOverflow);
            this.InfoPanel.Controls.Add(this.FifoOverflow);
            this.InfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoPanel.Location = new System.Drawing.Point(3, 407);
            this.InfoPanel.Name = "InfoPanel";
            this.InfoPanel.Size = new System.Drawing.Size(714, 39);
            this.InfoPanel.TabIndex = 7;
            // 
            // FFTMemoryReadModeOverflow
            // 
            this.FFTMemoryReadModeOverflow.AutoSize = true;
            this.FFTMemoryReadModeOverflow.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FFTMemoryReadModeOverflow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.FFTMemoryReadModeOverflow.Location = new System.Drawing.Point(157, 0);
            this.FFTMemoryReadModeOverflow.Name = "FFTMemoryReadModeOverflow";
            this.FFTMemoryReadModeOverflow.Size = new System.Drawing.Size(303, 24);
            this.FFTMemoryReadModeOverflow.TabIndex = 42;
            this.FFTMemoryReadModeOverflow.Text = "FFT Memory Read Mode Overflow";
            this.FFTMemoryReadModeOverflow.Visible = false;
            // 
            // FifoOverflow
            // 
            this.FifoOverflow.AutoSize = true;
            this.FifoOverflow.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FifoOverflow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.FifoOverflow.Location = new System.Drawing.Point(3, 0);
            this.FifoOverflow.Name = "FifoOverflow";
            this.FifoOverflow.Size = new System.Drawing.Size(132, 24);
            this.FifoOverflow.TabIndex = 9;
            this.FifoOverflow.Text = "FIFO Overflow";
            // 
            // SpectrogramTable
            // 
            this.SpectrogramTable.ColumnCount = 2;
            this.SpectrogramTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SpectrogramTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SpectrogramTable.Controls.Add(this.Spectrogram, 0, 0);
            this.SpectrogramTable.Controls.Add(this.SpectrogramScrollBar, 1, 0);
            this.SpectrogramTable.Controls.Add(this.SpectrogramMarkerTime, 0, 1);
            this.SpectrogramTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpectrogramTable.Location = new System.Drawing.Point(243, 205);
            this.SpectrogramTable.Name = "SpectrogramTable";
            this.SpectrogramTable.RowCount = 2;
            this.SpectrogramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90.49773F));
            this.SpectrogramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.502262F));
            this.SpectrogramTable.Size = new System.Drawing.Size(234, 196);
            this.SpectrogramTable.TabIndex = 8;
            // 
            // Spectrogram
            // 
            this.Spectrogram.DisplayScale = true;
            this.Spectrogram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Spectrogram.FrequencyBins = ((uint)(1024u));
            this.Spectrogram.Location = new System.Drawing.Point(3, 3);
            this.Spectrogram.MarkerLine = ((uint)(0u));
            this.Spectrogram.MarkerLineAbsolute = ((uint)(0u));
            this.Spectrogram.MaxValue = 20D;
            this.Spectrogram.MinValue = -140D;
            this.Spectrogram.Name = "Spectrogram";
            this.Spectrogram.ScanLines = ((uint)(100u));
            this.Spectrogram.ShowMarker = false;
            this.Spectrogram.Size = new System.Drawing.Size(208, 171);
            this.Spectrogram.TabIndex = 0;
            this.Spectrogram.UpdateDisplay = true;
            // 
            // SpectrogramScrollBar
            // 
            this.SpectrogramScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpectrogramScrollBar.Location = new System.Drawing.Point(214, 0);
            this.SpectrogramScrollBar.Name = "SpectrogramScrollBar";
            this.SpectrogramScrollBar.Size = new System.Drawing.Size(20, 177);
            this.SpectrogramScrollBar.TabIndex = 1;
            this.SpectrogramScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.SpectrogramScrollBar_Scroll);
            // 
            // SpectrogramMarkerTime
            // 
            this.SpectrogramMarkerTime.AutoSize = true;
            this.SpectrogramTable.SetColumnSpan(this.SpectrogramMarkerTime, 2);
            this.SpectrogramMarkerTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpectrogramMarkerTime.Location = new System.Drawing.Point(3, 177);
            this.SpectrogramMarkerTime.Name = "SpectrogramMarkerTime";
            this.SpectrogramMarkerTime.Size = new System.Drawing.Size(228, 19);
            this.SpectrogramMarkerTime.TabIndex = 2;
            this.SpectrogramMarkerTime.Text = "Time at Marker:";
            // 
            // PowergramTable
            // 
            this.PowergramTable.ColumnCount = 2;
            this.PowergramTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.PowergramTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.PowergramTable.Controls.Add(this.Powergram, 0, 0);
            this.PowergramTable.Controls.Add(this.PowergramScrollbar, 1, 0);
            this.PowergramTable.Controls.Add(this.PowergramMarkerTime, 0, 1);
            this.PowergramTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowergramTable.Location = new System.Drawing.Point(483, 205);
            this.PowergramTable.Name = "PowergramTable";
            this.PowergramTable.RowCount = 2;
            this.PowergramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90.90909F));
            this.PowergramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.PowergramTable.Size = new System.Drawing.Size(234, 196);
            this.PowergramTable.TabIndex = 9;
            // 
            // Powergram
            // 
            this.Powergram.DisplayScale = true;
            this.Powergram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Powergram.FrequencyBins = ((uint)(1024u));
            this.Powergram.Location = new System.Drawing.Point(3, 3);
            this.Powergram.MarkerLine = ((uint)(0u));
            this.Powergram.MarkerLineAbsolute = ((uint)(0u));
            this.Powergram.MaxValue = 20D;
            this.Powergram.MinValue = -140D;
            this.Powergram.Name = "Powergram";
            this.Powergram.ScanLines = ((uint)(100u));
            this.Powergram.ShowMarker = false;
            this.Powergram.Size = new System.Drawing.Size(208, 172);
            this.Powergram.TabIndex = 0;
            this.Powergram.UpdateDisplay = true;
            // 
            // PowergramScrollbar
            // 
            this.PowergramScrollbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowergramScrollbar.Location = new System.Drawing.Point(214, 0);
            this.PowergramScrollbar.Name = "PowergramScrollbar";
            this.PowergramScrollbar.Size = new System.Drawing.Size(20, 178);
            this.PowergramScrollbar.TabIndex = 1;
            this.PowergramScrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PowergramScrollbar_Scroll);
            // 
            // PowergramMarkerTime
            // 
            this.PowergramMarkerTime.AutoSize = true;
            this.PowergramTable.SetColumnSpan(this.PowergramMarkerTime, 2);
            this.PowergramMarkerTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowergramMarkerTime.Location = new System.Drawing.Point(3, 178);
            this.PowergramMarkerTime.Name = "PowergramMarkerTime";
            this.PowergramMarkerTime.Size = new System.Drawing.Size(228, 18);
            this.PowergramMarkerTime.TabIndex = 2;
            this.PowergramMarkerTime.Text = "Time at Marker:";
            // 
            // frmRealTimeSAQuadDisplayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TableLayout);
            this.Name = "frmRealTimeSAQuadDisplayControl";
            this.Size = new System.Drawing.Size(720, 449);
            this.TableLayout.ResumeLayout(false);
            this.PersistencePanel.ResumeLayout(false);
            this.InfoPanel.ResumeLayout(false);
            this.InfoPanel.PerformLayout();
            this.SpectrogramTable.ResumeLayout(false);
            this.SpectrogramTable.PerformLayout();
            this.PowergramTable.ResumeLayout(false);
            this.PowergramTable.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel TableLayout;
        private PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl RealTimeSpectrumDrawEngine;
        private PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl IQDrawEngine;
        private PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl PowerVsTimeDrawEngine;
        private System.Windows.Forms.Panel PersistencePanel;
        private PelraRel.SA.Graph.DrawEngine.PhysicsDrawEngineCtl PersistenceDrawEngine;
        private System.Windows.Forms.Panel InfoPanel;
        private System.Windows.Forms.Label FifoOverflow;
        private System.Windows.Forms.Label FFTMemoryReadModeOverflow;
        private System.Windows.Forms.TableLayoutPanel SpectrogramTable;
        private SpectrogramControl Spectrogram;
        private System.Windows.Forms.VScrollBar SpectrogramScrollBar;
        private System.Windows.Forms.TableLayoutPanel PowergramTable;
        private SpectrogramControl Powergram;
        private System.Windows.Forms.VScrollBar PowergramScrollbar;
        private System.Windows.Forms.Label SpectrogramMarkerTime;
        private System.Windows.Forms.Label PowergramMarkerTime;
    }
}
