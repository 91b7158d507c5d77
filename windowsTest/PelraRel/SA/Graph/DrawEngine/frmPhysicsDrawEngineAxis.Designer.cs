namespace PelraRel.SA.Graph.DrawEngine
{
    partial class frmPhysicsDrawEngineAxis
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MaxValueLabel = new System.Windows.Forms.Label();
            this.MaxValueTextBox = new System.Windows.Forms.TextBox();
            this.MinLabel = new System.Windows.Forms.Label();
            this.MinValueTextBox = new System.Windows.Forms.TextBox();
            this.CenterLabel = new System.Windows.Forms.Label();
            this.CenterValueTextBox = new System.Windows.Forms.TextBox();
            this.SpanLabel = new System.Windows.Forms.Label();
            this.SpanValueTextBox = new System.Windows.Forms.TextBox();
            this.ResetButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MaxValueLabel
            // 
            this.MaxValueLabel.AutoSize = true;
            this.MaxValueLabel.Location = new System.Drawing.Point(13, 13);
            this.MaxValueLabel.Name = "MaxValueLabel";
            this.MaxValueLabel.Size = new System.Drawing.Size(27, 13);
            this.MaxValueLabel.TabIndex = 0;
            this.MaxValueLabel.Text = "Max";
            // 
            // MaxValueTextBox
            // 
            this.MaxValueTextBox.Location = new System.Drawing.Point(67, 10);
            this.MaxValueTextBox.Name = "MaxValueTextBox";
            this.MaxValueTextBox.Size = new System.Drawing.Size(100, 20);
            this.MaxValueTextBox.TabIndex = 1;
            this.MaxValueTextBox.TextChanged += new System.EventHandler(this.ValueTextChanged);
            // 
            // MinLabel
            // 
            this.MinLabel.AutoSize = true;
            this.MinLabel.Location = new System.Drawing.Point(13, 41);
            this.MinLabel.Name = "MinLabel";
            this.MinLabel.Size = new System.Drawing.Size(24, 13);
            this.MinLabel.TabIndex = 2;
            this.MinLabel.Text = "Min";
            // 
            // MinValueTextBox
            // 
            this.MinValueTextBox.Location = new System.Drawing.Point(67, 37);
            this.MinValueTextBox.Name = "MinValueTextBox";
            this.MinValueTextBox.Size = new System.Drawing.Size(100, 20);
            this.MinValueTextBox.TabIndex = 3;
            this.MinValueTextBox.TextChanged += new System.EventHandler(this.ValueTextChanged);
            // 
            // CenterLabel
            // 
            this.CenterLabel.AutoSize = true;
            this.CenterLabel.Location = new System.Drawing.Point(13, 67);
            this.CenterLabel.Name = "CenterLabel";
            this.CenterLabel.Size = new System.Drawing.Size(38, 13);
            this.CenterLabel.TabIndex = 4;
            this.CenterLabel.Text = "Center";
            // 
            // CenterValueTextBox
            // 
            this.CenterValueTextBox.Location = new System.Drawing.Point(67, 63);
            this.CenterValueTextBox.Name = "CenterValueTextBox";
            this.CenterValueTextBox.Size = new System.Drawing.Size(100, 20);
            this.CenterValueTextBox.TabIndex = 5;
            this.CenterValueTextBox.TextChanged += new System.EventHandler(this.ValueTextChanged);
            // 
            // SpanLabel
            // 
            this.SpanLabel.AutoSize = true;
            this.SpanLabel.Location = new System.Drawing.Point(13, 94);
            this.SpanLabel.Name = "SpanLabel";
            this.SpanLabel.Size = new System.Drawing.Size(32, 13);
            this.SpanLabel.TabIndex = 6;
            this.SpanLabel.Text = "Span";
            // 
            // SpanValueTextBox
            // 
            this.SpanValueTextBox.Location = new System.Drawing.Point(67, 89);
            this.SpanValueTextBox.Name = "SpanValueTextBox";
            this.SpanValueTextBox.Size = new System.Drawing.Size(100, 20);
            this.SpanValueTextBox.TabIndex = 7;
            this.SpanValueTextBox.TextChanged += new System.EventHandler(this.ValueTextChanged);
            // 
            // ResetButton
            // 
            this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ResetButton.Location = new System.Drawing.Point(67, 115);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new System.Drawing.Size(75, 23);
            this.ResetButton.TabIndex = 8;
            this.ResetButton.Text = "Reset";
            this.ResetButton.UseVisualStyleBackColor = true;
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // frmPhysicsDrawEngineAxis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(179, 144);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.SpanValueTextBox);
            this.Controls.Add(this.SpanLabel);
            this.Controls.Add(this.CenterValueTextBox);
            this.Controls.Add(this.CenterLabel);
            this.Controls.Add(this.MinValueTextBox);
            this.Controls.Add(this.MinLabel);
            this.Controls.Add(this.MaxValueTextBox);
            this.Controls.Add(this.MaxValueLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmPhysicsDrawEngineAxis";
            this.Text = "frmPhysicsDrawEngineAxis";
            this.Load += new System.EventHandler(this.frmPhysicsDrawEngineAxis_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label MaxValueLabel;
        private System.Windows.Forms.TextBox MaxValueTextBox;
        private System.Windows.Forms.Label MinLabel;
        private System.Windows.Forms.TextBox MinValueTextBox;
        private System.Windows.Forms.Label CenterLabel;
        private System.Windows.Forms.TextBox CenterValueTextBox;
        private System.Windows.Forms.Label SpanLabel;
        private System.Windows.Forms.TextBox SpanValueTextBox;
        private System.Windows.Forms.Button ResetButton;
    }
}
