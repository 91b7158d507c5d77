namespace Cypress_USB
{
    partial class MeasureDisplay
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.button_Write_STATUS = new System.Windows.Forms.Button();
            this.textBox_STATUS_WRITE = new System.Windows.Forms.TextBox();
            this.numericUpDown_xiangdui_speed = new System.Windows.Forms.NumericUpDown();
            this.button_fengshan_switch = new System.Windows.Forms.Button();
            this.button_FS_SPEED_READ = new System.Windows.Forms.Button();
            this.button_FS_SPEED_RD = new System.Windows.Forms.Button();
            this.button_FS_SPEED_WR = new System.Windows.Forms.Button();
            this.textBox_real_speed = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox80V_dianya = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox80V_dianliu = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox55V_dianya = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox55V_dianliu = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox37V_dianya = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox37V_dianliu = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox12V_dianya = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox12V_dianliu = new System.Windows.Forms.TextBox();
            this.button_Power_Refrush = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBoxAIN8 = new System.Windows.Forms.TextBox();
            this.textBoxAIN6 = new System.Windows.Forms.TextBox();
            this.textBoxAIN4 = new System.Windows.Forms.TextBox();
            this.textBoxAIN7 = new System.Windows.Forms.TextBox();
            this.textBoxAIN5 = new System.Windows.Forms.TextBox();
            this.textBoxAIN3 = new System.Windows.Forms.TextBox();
            this.textBoxAIN2 = new System.Windows.Forms.TextBox();
            this.textBoxAIN1 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.textBox_Value_12dianya = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox_Value_12dianliu = new System.Windows.Forms.TextBox();
            this.button_value_Refrush = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBoxRFAIN7 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.button_Temp_Refrush = new System.Windows.Forms.Button();
            this.textBoxAIFAIN2 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.RF板 = new System.Windows.Forms.GroupBox();
            this.button_RF_Sensor = new System.Windows.Forms.Button();
            this.textBoxRFAIN6 = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBoxRFAIN5 = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.textBoxRFAIN4 = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxRFAIN3 = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBoxRFAIN1 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.button_AIF_Sensor = new System.Windows.Forms.Button();
            this.textBoxAIFAIN7 = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textBoxAIFAIN6 = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.textBoxAIFAIN5 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.textBoxAIFAIN4 = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.textBoxAIFAIN3 = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.textBoxMULAIN8 = new System.Windows.Forms.TextBox();
            this.textBoxMULAIN7 = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.button_MUL_Refrush = new System.Windows.Forms.Button();
            this.textBoxMULAIN6 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxMULAIN5 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxMULAIN4 = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.textBoxMULAIN3 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.textBoxMULAIN2 = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.button_LO_Refrush = new System.Windows.Forms.Button();
            this.textBoxLOAIN6 = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.textBoxLOAIN5 = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.textBoxLOAIN4 = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.textBoxLOAIN2 = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.textBoxLOAIN1 = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_xiangdui_speed)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.RF板.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.button_Power_Refrush);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1146, 192);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Power板";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.button_Write_STATUS);
            this.groupBox.Controls.Add(this.textBox_STATUS_WRITE);
            this.groupBox.Controls.Add(this.numericUpDown_xiangdui_speed);
            this.groupBox.Controls.Add(this.button_fengshan_switch);
            this.groupBox.Controls.Add(this.button_FS_SPEED_READ);
            this.groupBox.Controls.Add(this.button_FS_SPEED_RD);
            this.groupBox.Controls.Add(this.button_FS_SPEED_WR);
            this.groupBox.Controls.Add(this.textBox_real_speed);
            this.groupBox.Controls.Add(this.label21);
            this.groupBox.Controls.Add(this.label20);
            this.groupBox.Controls.Add(this.label19);
            this.groupBox.Location = new System.Drawing.Point(24, 106);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(1116, 79);
            this.groupBox.TabIndex = 4;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "风扇";
            // 
            // button_Write_STATUS
            // 
            this.button_Write_STATUS.Location = new System.Drawing.Point(711, 50);
            this.button_Write_STATUS.Name = "button_Write_STATUS";
            this.button_Write_STATUS.Size = new System.Drawing.Size(75, 23);
            this.button_Write_STATUS.TabIndex = 6;
            this.button_Write_STATUS.Text = "写入";
            this.button_Write_STATUS.UseVisualStyleBackColor = true;
            this.button_Write_STATUS.Click += new System.EventHandler(this.button_Write_STATUS_Click);
            // 
            // textBox_STATUS_WRITE
            // 
            this.textBox_STATUS_WRITE.Location = new System.Drawing.Point(686, 20);
            this.textBox_STATUS_WRITE.Name = "textBox_STATUS_WRITE";
            this.textBox_STATUS_WRITE.Size = new System.Drawing.Size(100, 21);
            this.textBox_STATUS_WRITE.TabIndex = 5;
            // 
            // numericUpDown_xiangdui_speed
            // 
            this.numericUpDown_xiangdui_speed.Location = new System.Drawing.Point(297, 20);
            this.numericUpDown_xiangdui_speed.Name = "numericUpDown_xiangdui_speed";
            this.numericUpDown_xiangdui_speed.Size = new System.Drawing.Size(100, 21);
            this.numericUpDown_xiangdui_speed.TabIndex = 4;
            // 
            // button_fengshan_switch
            // 
            this.button_fengshan_switch.Location = new System.Drawing.Point(58, 50);
            this.button_fengshan_switch.Name = "button_fengshan_switch";
            this.button_fengshan_switch.Size = new System.Drawing.Size(94, 23);
            this.button_fengshan_switch.TabIndex = 3;
            this.button_fengshan_switch.Text = "打开风扇";
            this.button_fengshan_switch.UseVisualStyleBackColor = true;
            this.button_fengshan_switch.Click += new System.EventHandler(this.button_fengshan_switch_Click);
            // 
            // button_FS_SPEED_READ
            // 
            this.button_FS_SPEED_READ.Location = new System.Drawing.Point(509, 50);
            this.button_FS_SPEED_READ.Name = "button_FS_SPEED_READ";
            this.button_FS_SPEED_READ.Size = new System.Drawing.Size(75, 23);
            this.button_FS_SPEED_READ.TabIndex = 2;
            this.button_FS_SPEED_READ.Text = "读取";
            this.button_FS_SPEED_READ.UseVisualStyleBackColor = true;
            this.button_FS_SPEED_READ.Click += new System.EventHandler(this.button_FS_SPEED_READ_Click);
            // 
            // button_FS_SPEED_RD
            // 
            this.button_FS_SPEED_RD.Location = new System.Drawing.Point(351, 56);
            this.button_FS_SPEED_RD.Name = "button_FS_SPEED_RD";
            this.button_FS_SPEED_RD.Size = new System.Drawing.Size(75, 23);
            this.button_FS_SPEED_RD.TabIndex = 2;
            this.button_FS_SPEED_RD.Text = "读取";
            this.button_FS_SPEED_RD.UseVisualStyleBackColor = true;
            this.button_FS_SPEED_RD.Click += new System.EventHandler(this.button_FS_SPEED_RD_Click);
            // 
            // button_FS_SPEED_WR
            // 
            this.button_FS_SPEED_WR.Location = new System.Drawing.Point(242, 56);
            this.button_FS_SPEED_WR.Name = "button_FS_SPEED_WR";
            this.button_FS_SPEED_WR.Size = new System.Drawing.Size(75, 23);
            this.button_FS_SPEED_WR.TabIndex = 2;
            this.button_FS_SPEED_WR.Text = "写入";
            this.button_FS_SPEED_WR.UseVisualStyleBackColor = true;
            this.button_FS_SPEED_WR.Click += new System.EventHandler(this.button_FS_SPEED_WR_Click);
            // 
            // textBox_real_speed
            // 
            this.textBox_real_speed.Location = new System.Drawing.Point(499, 20);
            this.textBox_real_speed.Name = "textBox_real_speed";
            this.textBox_real_speed.Size = new System.Drawing.Size(100, 21);
            this.textBox_real_speed.TabIndex = 1;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(649, 26);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(29, 12);
            this.label21.TabIndex = 0;
            this.label21.Text = "状态";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(439, 23);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 0;
            this.label20.Text = "实际速度";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(238, 26);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 0;
            this.label19.Text = "相对速度";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBox80V_dianya);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.textBox80V_dianliu);
            this.groupBox5.Location = new System.Drawing.Point(662, 20);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(154, 80);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "8.0V";
            // 
            // textBox80V_dianya
            // 
            this.textBox80V_dianya.Location = new System.Drawing.Point(48, 50);
            this.textBox80V_dianya.Name = "textBox80V_dianya";
            this.textBox80V_dianya.Size = new System.Drawing.Size(100, 21);
            this.textBox80V_dianya.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "电压";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "电流";
            // 
            // textBox80V_dianliu
            // 
            this.textBox80V_dianliu.Location = new System.Drawing.Point(48, 20);
            this.textBox80V_dianliu.Name = "textBox80V_dianliu";
            this.textBox80V_dianliu.Size = new System.Drawing.Size(100, 21);
            this.textBox80V_dianliu.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBox55V_dianya);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBox55V_dianliu);
            this.groupBox3.Location = new System.Drawing.Point(273, 20);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(162, 80);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "5.5V";
            // 
            // textBox55V_dianya
            // 
            this.textBox55V_dianya.Location = new System.Drawing.Point(48, 47);
            this.textBox55V_dianya.Name = "textBox55V_dianya";
            this.textBox55V_dianya.Size = new System.Drawing.Size(100, 21);
            this.textBox55V_dianya.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "电压";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "电流";
            // 
            // textBox55V_dianliu
            // 
            this.textBox55V_dianliu.Location = new System.Drawing.Point(48, 20);
            this.textBox55V_dianliu.Name = "textBox55V_dianliu";
            this.textBox55V_dianliu.Size = new System.Drawing.Size(100, 21);
            this.textBox55V_dianliu.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox37V_dianya);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.textBox37V_dianliu);
            this.groupBox4.Location = new System.Drawing.Point(475, 20);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(162, 80);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "3.7V";
            // 
            // textBox37V_dianya
            // 
            this.textBox37V_dianya.Location = new System.Drawing.Point(48, 47);
            this.textBox37V_dianya.Name = "textBox37V_dianya";
            this.textBox37V_dianya.Size = new System.Drawing.Size(100, 21);
            this.textBox37V_dianya.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "电压";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "电流";
            // 
            // textBox37V_dianliu
            // 
            this.textBox37V_dianliu.Location = new System.Drawing.Point(48, 20);
            this.textBox37V_dianliu.Name = "textBox37V_dianliu";
            this.textBox37V_dianliu.Size = new System.Drawing.Size(100, 21);
            this.textBox37V_dianliu.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.textBox12V_dianya);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBox12V_dianliu);
            this.groupBox2.Location = new System.Drawing.Point(24, 20);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(169, 80);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "12V";
            // 
            // textBox12V_dianya
            // 
            this.textBox12V_dianya.Location = new System.Drawing.Point(58, 47);
            this.textBox12V_dianya.Name = "textBox12V_dianya";
            this.textBox12V_dianya.Size = new System.Drawing.Size(100, 21);
            this.textBox12V_dianya.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "电压";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "电流";
            // 
            // textBox12V_dianliu
            // 
            this.textBox12V_dianliu.Location = new System.Drawing.Point(58, 20);
            this.textBox12V_dianliu.Name = "textBox12V_dianliu";
            this.textBox12V_dianliu.Size = new System.Drawing.Size(100, 21);
            this.textBox12V_dianliu.TabIndex = 1;
            // 
            // button_Power_Refrush
            // 
            this.button_Power_Refrush.Location = new System.Drawing.Point(1036, 49);
            this.button_Power_Refrush.Name = "button_Power_Refrush";
            this.button_Power_Refrush.Size = new System.Drawing.Size(75, 23);
            this.button_Power_Refrush.TabIndex = 0;
            this.button_Power_Refrush.Text = "刷新";
            this.button_Power_Refrush.UseVisualStyleBackColor = true;
            this.button_Power_Refrush.Click += new System.EventHandler(this.button_Power_Refrush_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textBoxAIN8);
            this.groupBox6.Controls.Add(this.textBoxAIN6);
            this.groupBox6.Controls.Add(this.textBoxAIN4);
            this.groupBox6.Controls.Add(this.textBoxAIN7);
            this.groupBox6.Controls.Add(this.textBoxAIN5);
            this.groupBox6.Controls.Add(this.textBoxAIN3);
            this.groupBox6.Controls.Add(this.textBoxAIN2);
            this.groupBox6.Controls.Add(this.textBoxAIN1);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.groupBox7);
            this.groupBox6.Controls.Add(this.button_value_Refrush);
            this.groupBox6.Location = new System.Drawing.Point(6, 201);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(1146, 86);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "数字板";
            // 
            // textBoxAIN8
            // 
            this.textBoxAIN8.Location = new System.Drawing.Point(906, 40);
            this.textBoxAIN8.Name = "textBoxAIN8";
            this.textBoxAIN8.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIN8.TabIndex = 5;
            // 
            // textBoxAIN6
            // 
            this.textBoxAIN6.Location = new System.Drawing.Point(519, 45);
            this.textBoxAIN6.Name = "textBoxAIN6";
            this.textBoxAIN6.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIN6.TabIndex = 5;
            // 
            // textBoxAIN4
            // 
            this.textBoxAIN4.Location = new System.Drawing.Point(906, 13);
            this.textBoxAIN4.Name = "textBoxAIN4";
            this.textBoxAIN4.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIN4.TabIndex = 5;
            // 
            // textBoxAIN7
            // 
            this.textBoxAIN7.Location = new System.Drawing.Point(699, 44);
            this.textBoxAIN7.Name = "textBoxAIN7";
            this.textBoxAIN7.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIN7.TabIndex = 5;
            // 
            // textBoxAIN5
            // 
            this.textBoxAIN5.Location = new System.Drawing.Point(312, 51);
            this.textBoxAIN5.Name = "textBoxAIN5";
            this.textBoxAIN5.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIN5.TabIndex = 5;
            // 
            // textBoxAIN3
            // 
            this.textBoxAIN3.Location = new System.Drawing.Point(699, 13);
            this.textBoxAIN3.Name = "textBoxAIN3";
            this.textBoxAIN3.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIN3.TabIndex = 5;
            // 
            // textBoxAIN2
            // 
            this.textBoxAIN2.Location = new System.Drawing.Point(519, 13);
            this.textBoxAIN2.Name = "textBoxAIN2";
            this.textBoxAIN2.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIN2.TabIndex = 5;
            // 
            // textBoxAIN1
            // 
            this.textBoxAIN1.Location = new System.Drawing.Point(312, 13);
            this.textBoxAIN1.Name = "textBoxAIN1";
            this.textBoxAIN1.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIN1.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(451, 53);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 4;
            this.label18.Text = "3.3V(AIN6)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(835, 49);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 4;
            this.label15.Text = "2.5V(AIN8)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(634, 54);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 4;
            this.label17.Text = "1.5V(AIN7)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(243, 60);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "1.2V(AIN5)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(451, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 4;
            this.label14.Text = "1.0V(AIN2)";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(839, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 4;
            this.label16.Text = "2.0V(AIN4)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(634, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 4;
            this.label12.Text = "1.0V(AIN3)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(246, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 4;
            this.label11.Text = "1.8v(AIN1)";
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox7.Controls.Add(this.textBox_Value_12dianya);
            this.groupBox7.Controls.Add(this.label9);
            this.groupBox7.Controls.Add(this.label10);
            this.groupBox7.Controls.Add(this.textBox_Value_12dianliu);
            this.groupBox7.Location = new System.Drawing.Point(27, 13);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(210, 67);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "12V";
            // 
            // textBox_Value_12dianya
            // 
            this.textBox_Value_12dianya.Location = new System.Drawing.Point(63, 38);
            this.textBox_Value_12dianya.Name = "textBox_Value_12dianya";
            this.textBox_Value_12dianya.Size = new System.Drawing.Size(100, 21);
            this.textBox_Value_12dianya.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 41);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "电压";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "电流";
            // 
            // textBox_Value_12dianliu
            // 
            this.textBox_Value_12dianliu.Location = new System.Drawing.Point(63, 11);
            this.textBox_Value_12dianliu.Name = "textBox_Value_12dianliu";
            this.textBox_Value_12dianliu.Size = new System.Drawing.Size(100, 21);
            this.textBox_Value_12dianliu.TabIndex = 1;
            // 
            // button_value_Refrush
            // 
            this.button_value_Refrush.Location = new System.Drawing.Point(1033, 28);
            this.button_value_Refrush.Name = "button_value_Refrush";
            this.button_value_Refrush.Size = new System.Drawing.Size(75, 23);
            this.button_value_Refrush.TabIndex = 0;
            this.button_value_Refrush.Text = "刷新";
            this.button_value_Refrush.UseVisualStyleBackColor = true;
            this.button_value_Refrush.Click += new System.EventHandler(this.button_value_Refrush_click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label26);
            this.groupBox8.Controls.Add(this.textBox5);
            this.groupBox8.Controls.Add(this.label25);
            this.groupBox8.Controls.Add(this.textBox4);
            this.groupBox8.Controls.Add(this.label24);
            this.groupBox8.Controls.Add(this.textBox3);
            this.groupBox8.Controls.Add(this.label23);
            this.groupBox8.Controls.Add(this.textBox2);
            this.groupBox8.Controls.Add(this.textBoxRFAIN7);
            this.groupBox8.Controls.Add(this.label33);
            this.groupBox8.Controls.Add(this.button_Temp_Refrush);
            this.groupBox8.Controls.Add(this.textBoxAIFAIN2);
            this.groupBox8.Controls.Add(this.label39);
            this.groupBox8.Location = new System.Drawing.Point(3, 629);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(1146, 140);
            this.groupBox8.TabIndex = 2;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "温度测量";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(474, 44);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(23, 12);
            this.label26.TabIndex = 0;
            this.label26.Text = "MUL";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(519, 41);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(100, 21);
            this.textBox5.TabIndex = 1;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(865, 46);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 12);
            this.label25.TabIndex = 0;
            this.label25.Text = "Power";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(906, 37);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(100, 21);
            this.textBox4.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(34, 89);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(23, 12);
            this.label24.TabIndex = 0;
            this.label24.Text = "DIF";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(90, 86);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(100, 21);
            this.textBox3.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(257, 46);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 0;
            this.label23.Text = "LOTemp";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(312, 37);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 21);
            this.textBox2.TabIndex = 1;
            // 
            // textBoxRFAIN7
            // 
            this.textBoxRFAIN7.Location = new System.Drawing.Point(90, 41);
            this.textBoxRFAIN7.Name = "textBoxRFAIN7";
            this.textBoxRFAIN7.Size = new System.Drawing.Size(100, 21);
            this.textBoxRFAIN7.TabIndex = 11;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(8, 44);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(77, 12);
            this.label33.TabIndex = 10;
            this.label33.Text = "RFTemp(AIN7)";
            // 
            // button_Temp_Refrush
            // 
            this.button_Temp_Refrush.Location = new System.Drawing.Point(1036, 37);
            this.button_Temp_Refrush.Name = "button_Temp_Refrush";
            this.button_Temp_Refrush.Size = new System.Drawing.Size(75, 23);
            this.button_Temp_Refrush.TabIndex = 3;
            this.button_Temp_Refrush.Text = "刷新";
            this.button_Temp_Refrush.UseVisualStyleBackColor = true;
            this.button_Temp_Refrush.Click += new System.EventHandler(this.button_Temp_Refrush_Click);
            // 
            // textBoxAIFAIN2
            // 
            this.textBoxAIFAIN2.Location = new System.Drawing.Point(699, 43);
            this.textBoxAIFAIN2.Name = "textBoxAIFAIN2";
            this.textBoxAIFAIN2.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIFAIN2.TabIndex = 1;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(675, 46);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(23, 12);
            this.label39.TabIndex = 0;
            this.label39.Text = "AIF";
            // 
            // RF板
            // 
            this.RF板.Controls.Add(this.button_RF_Sensor);
            this.RF板.Controls.Add(this.textBoxRFAIN6);
            this.RF板.Controls.Add(this.label32);
            this.RF板.Controls.Add(this.textBoxRFAIN5);
            this.RF板.Controls.Add(this.label31);
            this.RF板.Controls.Add(this.textBoxRFAIN4);
            this.RF板.Controls.Add(this.label30);
            this.RF板.Controls.Add(this.textBoxRFAIN3);
            this.RF板.Controls.Add(this.label29);
            this.RF板.Controls.Add(this.textBoxRFAIN1);
            this.RF板.Controls.Add(this.label28);
            this.RF板.Location = new System.Drawing.Point(3, 303);
            this.RF板.Name = "RF板";
            this.RF板.Size = new System.Drawing.Size(1146, 58);
            this.RF板.TabIndex = 3;
            this.RF板.TabStop = false;
            this.RF板.Text = "RF板";
            // 
            // button_RF_Sensor
            // 
            this.button_RF_Sensor.Location = new System.Drawing.Point(1036, 24);
            this.button_RF_Sensor.Name = "button_RF_Sensor";
            this.button_RF_Sensor.Size = new System.Drawing.Size(75, 23);
            this.button_RF_Sensor.TabIndex = 12;
            this.button_RF_Sensor.Text = "刷新";
            this.button_RF_Sensor.UseVisualStyleBackColor = true;
            this.button_RF_Sensor.Click += new System.EventHandler(this.button_RF_Sensor_Click);
            // 
            // textBoxRFAIN6
            // 
            this.textBoxRFAIN6.Location = new System.Drawing.Point(906, 23);
            this.textBoxRFAIN6.Name = "textBoxRFAIN6";
            this.textBoxRFAIN6.Size = new System.Drawing.Size(100, 21);
            this.textBoxRFAIN6.TabIndex = 9;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(830, 29);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(65, 12);
            this.label32.TabIndex = 8;
            this.label32.Text = "N3V3(AIN6)";
            // 
            // textBoxRFAIN5
            // 
            this.textBoxRFAIN5.Location = new System.Drawing.Point(699, 17);
            this.textBoxRFAIN5.Name = "textBoxRFAIN5";
            this.textBoxRFAIN5.Size = new System.Drawing.Size(100, 21);
            this.textBoxRFAIN5.TabIndex = 7;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(628, 24);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(71, 12);
            this.label31.TabIndex = 6;
            this.label31.Text = "P5.5V(AIN5)";
            // 
            // textBoxRFAIN4
            // 
            this.textBoxRFAIN4.Location = new System.Drawing.Point(519, 21);
            this.textBoxRFAIN4.Name = "textBoxRFAIN4";
            this.textBoxRFAIN4.Size = new System.Drawing.Size(100, 21);
            this.textBoxRFAIN4.TabIndex = 5;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(445, 23);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(59, 12);
            this.label30.TabIndex = 4;
            this.label30.Text = "P8V(AIN4)";
            // 
            // textBoxRFAIN3
            // 
            this.textBoxRFAIN3.Location = new System.Drawing.Point(312, 17);
            this.textBoxRFAIN3.Name = "textBoxRFAIN3";
            this.textBoxRFAIN3.Size = new System.Drawing.Size(100, 21);
            this.textBoxRFAIN3.TabIndex = 3;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(214, 19);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(71, 12);
            this.label29.TabIndex = 2;
            this.label29.Text = "P3.7V(AIN3)";
            // 
            // textBoxRFAIN1
            // 
            this.textBoxRFAIN1.Location = new System.Drawing.Point(90, 14);
            this.textBoxRFAIN1.Name = "textBoxRFAIN1";
            this.textBoxRFAIN1.Size = new System.Drawing.Size(100, 21);
            this.textBoxRFAIN1.TabIndex = 1;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(7, 20);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(77, 12);
            this.label28.TabIndex = 0;
            this.label28.Text = "LO_det(AIN1)";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.button_AIF_Sensor);
            this.groupBox15.Controls.Add(this.textBoxAIFAIN7);
            this.groupBox15.Controls.Add(this.label34);
            this.groupBox15.Controls.Add(this.textBoxAIFAIN6);
            this.groupBox15.Controls.Add(this.label35);
            this.groupBox15.Controls.Add(this.textBoxAIFAIN5);
            this.groupBox15.Controls.Add(this.label36);
            this.groupBox15.Controls.Add(this.textBoxAIFAIN4);
            this.groupBox15.Controls.Add(this.label37);
            this.groupBox15.Controls.Add(this.textBoxAIFAIN3);
            this.groupBox15.Controls.Add(this.label38);
            this.groupBox15.Location = new System.Drawing.Point(6, 377);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(1149, 48);
            this.groupBox15.TabIndex = 4;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "AIF 板";
            // 
            // button_AIF_Sensor
            // 
            this.button_AIF_Sensor.Location = new System.Drawing.Point(1033, 15);
            this.button_AIF_Sensor.Name = "button_AIF_Sensor";
            this.button_AIF_Sensor.Size = new System.Drawing.Size(75, 23);
            this.button_AIF_Sensor.TabIndex = 12;
            this.button_AIF_Sensor.Text = "刷新";
            this.button_AIF_Sensor.UseVisualStyleBackColor = true;
            this.button_AIF_Sensor.Click += new System.EventHandler(this.button_AIF_Sensor_Click);
            // 
            // textBoxAIFAIN7
            // 
            this.textBoxAIFAIN7.Location = new System.Drawing.Point(903, 11);
            this.textBoxAIFAIN7.Name = "textBoxAIFAIN7";
            this.textBoxAIFAIN7.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIFAIN7.TabIndex = 11;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(839, 18);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(59, 12);
            this.label34.TabIndex = 10;
            this.label34.Text = "N6V(AIN7)";
            // 
            // textBoxAIFAIN6
            // 
            this.textBoxAIFAIN6.Location = new System.Drawing.Point(696, 14);
            this.textBoxAIFAIN6.Name = "textBoxAIFAIN6";
            this.textBoxAIFAIN6.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIFAIN6.TabIndex = 9;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(631, 20);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(71, 12);
            this.label35.TabIndex = 8;
            this.label35.Text = "P3.7V(AIN6)";
            // 
            // textBoxAIFAIN5
            // 
            this.textBoxAIFAIN5.Location = new System.Drawing.Point(516, 14);
            this.textBoxAIFAIN5.Name = "textBoxAIFAIN5";
            this.textBoxAIFAIN5.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIFAIN5.TabIndex = 7;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(436, 20);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(71, 12);
            this.label36.TabIndex = 6;
            this.label36.Text = "P5.5V(AIN5)";
            // 
            // textBoxAIFAIN4
            // 
            this.textBoxAIFAIN4.Location = new System.Drawing.Point(309, 17);
            this.textBoxAIFAIN4.Name = "textBoxAIFAIN4";
            this.textBoxAIFAIN4.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIFAIN4.TabIndex = 5;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(241, 23);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(59, 12);
            this.label37.TabIndex = 4;
            this.label37.Text = "P8V(AIN4)";
            // 
            // textBoxAIFAIN3
            // 
            this.textBoxAIFAIN3.Location = new System.Drawing.Point(87, 14);
            this.textBoxAIFAIN3.Name = "textBoxAIFAIN3";
            this.textBoxAIFAIN3.Size = new System.Drawing.Size(100, 21);
            this.textBoxAIFAIN3.TabIndex = 3;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(10, 23);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(83, 12);
            this.label38.TabIndex = 2;
            this.label38.Text = "3LO_LDO(AIN3)";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.textBoxMULAIN8);
            this.groupBox9.Controls.Add(this.textBoxMULAIN7);
            this.groupBox9.Controls.Add(this.label49);
            this.groupBox9.Controls.Add(this.label48);
            this.groupBox9.Controls.Add(this.button_MUL_Refrush);
            this.groupBox9.Controls.Add(this.textBoxMULAIN6);
            this.groupBox9.Controls.Add(this.label22);
            this.groupBox9.Controls.Add(this.textBoxMULAIN5);
            this.groupBox9.Controls.Add(this.label27);
            this.groupBox9.Controls.Add(this.textBoxMULAIN4);
            this.groupBox9.Controls.Add(this.label40);
            this.groupBox9.Controls.Add(this.textBoxMULAIN3);
            this.groupBox9.Controls.Add(this.label41);
            this.groupBox9.Controls.Add(this.textBoxMULAIN2);
            this.groupBox9.Controls.Add(this.label42);
            this.groupBox9.Location = new System.Drawing.Point(6, 444);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(1149, 96);
            this.groupBox9.TabIndex = 5;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "MUL 板";
            // 
            // textBoxMULAIN8
            // 
            this.textBoxMULAIN8.Location = new System.Drawing.Point(309, 59);
            this.textBoxMULAIN8.Name = "textBoxMULAIN8";
            this.textBoxMULAIN8.Size = new System.Drawing.Size(100, 21);
            this.textBoxMULAIN8.TabIndex = 16;
            // 
            // textBoxMULAIN7
            // 
            this.textBoxMULAIN7.Location = new System.Drawing.Point(87, 59);
            this.textBoxMULAIN7.Name = "textBoxMULAIN7";
            this.textBoxMULAIN7.Size = new System.Drawing.Size(100, 21);
            this.textBoxMULAIN7.TabIndex = 15;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(232, 59);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(59, 12);
            this.label49.TabIndex = 14;
            this.label49.Text = "P8V(AIN8)";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(-1, 59);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(95, 12);
            this.label48.TabIndex = 13;
            this.label48.Text = "P3.3V_DIG(AIN7)";
            // 
            // button_MUL_Refrush
            // 
            this.button_MUL_Refrush.Location = new System.Drawing.Point(1033, 57);
            this.button_MUL_Refrush.Name = "button_MUL_Refrush";
            this.button_MUL_Refrush.Size = new System.Drawing.Size(75, 23);
            this.button_MUL_Refrush.TabIndex = 12;
            this.button_MUL_Refrush.Text = "刷新";
            this.button_MUL_Refrush.UseVisualStyleBackColor = true;
            this.button_MUL_Refrush.Click += new System.EventHandler(this.button_MUL_Refrush_Click);
            // 
            // textBoxMULAIN6
            // 
            this.textBoxMULAIN6.Location = new System.Drawing.Point(903, 17);
            this.textBoxMULAIN6.Name = "textBoxMULAIN6";
            this.textBoxMULAIN6.Size = new System.Drawing.Size(100, 21);
            this.textBoxMULAIN6.TabIndex = 11;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(811, 26);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(89, 12);
            this.label22.TabIndex = 10;
            this.label22.Text = "P12V_CRO(AIN6)";
            // 
            // textBoxMULAIN5
            // 
            this.textBoxMULAIN5.Location = new System.Drawing.Point(696, 17);
            this.textBoxMULAIN5.Name = "textBoxMULAIN5";
            this.textBoxMULAIN5.Size = new System.Drawing.Size(100, 21);
            this.textBoxMULAIN5.TabIndex = 9;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(616, 26);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(83, 12);
            this.label27.TabIndex = 8;
            this.label27.Text = "P5V_704(AIN5)";
            // 
            // textBoxMULAIN4
            // 
            this.textBoxMULAIN4.Location = new System.Drawing.Point(516, 14);
            this.textBoxMULAIN4.Name = "textBoxMULAIN4";
            this.textBoxMULAIN4.Size = new System.Drawing.Size(100, 21);
            this.textBoxMULAIN4.TabIndex = 7;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(436, 20);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(59, 12);
            this.label40.TabIndex = 6;
            this.label40.Text = "P5V(AIN4)";
            // 
            // textBoxMULAIN3
            // 
            this.textBoxMULAIN3.Location = new System.Drawing.Point(309, 17);
            this.textBoxMULAIN3.Name = "textBoxMULAIN3";
            this.textBoxMULAIN3.Size = new System.Drawing.Size(100, 21);
            this.textBoxMULAIN3.TabIndex = 5;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(241, 23);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(59, 12);
            this.label41.TabIndex = 4;
            this.label41.Text = "N5V(AIN3)";
            // 
            // textBoxMULAIN2
            // 
            this.textBoxMULAIN2.Location = new System.Drawing.Point(87, 17);
            this.textBoxMULAIN2.Name = "textBoxMULAIN2";
            this.textBoxMULAIN2.Size = new System.Drawing.Size(100, 21);
            this.textBoxMULAIN2.TabIndex = 3;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(-3, 23);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(107, 12);
            this.label42.TabIndex = 2;
            this.label42.Text = "Temp_xx1000(AIN2)";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.button_LO_Refrush);
            this.groupBox10.Controls.Add(this.textBoxLOAIN6);
            this.groupBox10.Controls.Add(this.label43);
            this.groupBox10.Controls.Add(this.textBoxLOAIN5);
            this.groupBox10.Controls.Add(this.label44);
            this.groupBox10.Controls.Add(this.textBoxLOAIN4);
            this.groupBox10.Controls.Add(this.label45);
            this.groupBox10.Controls.Add(this.textBoxLOAIN2);
            this.groupBox10.Controls.Add(this.label46);
            this.groupBox10.Controls.Add(this.textBoxLOAIN1);
            this.groupBox10.Controls.Add(this.label47);
            this.groupBox10.Location = new System.Drawing.Point(6, 546);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(1149, 61);
            this.groupBox10.TabIndex = 6;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "LO 板";
            // 
            // button_LO_Refrush
            // 
            this.button_LO_Refrush.Location = new System.Drawing.Point(1033, 15);
            this.button_LO_Refrush.Name = "button_LO_Refrush";
            this.button_LO_Refrush.Size = new System.Drawing.Size(75, 23);
            this.button_LO_Refrush.TabIndex = 12;
            this.button_LO_Refrush.Text = "刷新";
            this.button_LO_Refrush.UseVisualStyleBackColor = true;
            this.button_LO_Refrush.Click += new System.EventHandler(this.button_LO_Refrush_Click);
            // 
            // textBoxLOAIN6
            // 
            this.textBoxLOAIN6.Location = new System.Drawing.Point(903, 15);
            this.textBoxLOAIN6.Name = "textBoxLOAIN6";
            this.textBoxLOAIN6.Size = new System.Drawing.Size(100, 21);
            this.textBoxLOAIN6.TabIndex = 11;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(808, 20);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(113, 12);
            this.label43.TabIndex = 10;
            this.label43.Text = "REF_PLL_LOCK(AIN6)";
            // 
            // textBoxLOAIN5
            // 
            this.textBoxLOAIN5.Location = new System.Drawing.Point(696, 11);
            this.textBoxLOAIN5.Name = "textBoxLOAIN5";
            this.textBoxLOAIN5.Size = new System.Drawing.Size(100, 21);
            this.textBoxLOAIN5.TabIndex = 9;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(631, 20);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(71, 12);
            this.label44.TabIndex = 8;
            this.label44.Text = "V_INT(AIN5)";
            // 
            // textBoxLOAIN4
            // 
            this.textBoxLOAIN4.Location = new System.Drawing.Point(516, 11);
            this.textBoxLOAIN4.Name = "textBoxLOAIN4";
            this.textBoxLOAIN4.Size = new System.Drawing.Size(100, 21);
            this.textBoxLOAIN4.TabIndex = 7;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(436, 20);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(83, 12);
            this.label45.TabIndex = 6;
            this.label45.Text = "50M_DET(AIN4)";
            // 
            // textBoxLOAIN2
            // 
            this.textBoxLOAIN2.Location = new System.Drawing.Point(309, 14);
            this.textBoxLOAIN2.Name = "textBoxLOAIN2";
            this.textBoxLOAIN2.Size = new System.Drawing.Size(100, 21);
            this.textBoxLOAIN2.TabIndex = 5;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(229, 23);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(89, 12);
            this.label46.TabIndex = 4;
            this.label46.Text = "100M_DET(AIN2)";
            // 
            // textBoxLOAIN1
            // 
            this.textBoxLOAIN1.Location = new System.Drawing.Point(87, 15);
            this.textBoxLOAIN1.Name = "textBoxLOAIN1";
            this.textBoxLOAIN1.Size = new System.Drawing.Size(100, 21);
            this.textBoxLOAIN1.TabIndex = 3;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(10, 23);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(83, 12);
            this.label47.TabIndex = 2;
            this.label47.Text = "EXT_REF(AIN1)";
            // 
            // MeasureDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.RF板);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox1);
            this.Name = "MeasureDisplay";
            this.Size = new System.Drawing.Size(1187, 916);
            this.groupBox1.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_xiangdui_speed)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.RF板.ResumeLayout(false);
            this.RF板.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBox80V_dianya;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox80V_dianliu;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBox55V_dianya;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox55V_dianliu;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBox37V_dianya;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox37V_dianliu;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox12V_dianya;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox12V_dianliu;
        private System.Windows.Forms.Button button_Power_Refrush;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox textBox_Value_12dianya;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox_Value_12dianliu;
        private System.Windows.Forms.Button button_value_Refrush;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxAIN8;
        private System.Windows.Forms.TextBox textBoxAIN6;
        private System.Windows.Forms.TextBox textBoxAIN4;
        private System.Windows.Forms.TextBox textBoxAIN7;
        private System.Windows.Forms.TextBox textBoxAIN5;
        private System.Windows.Forms.TextBox textBoxAIN3;
        private System.Windows.Forms.TextBox textBoxAIN2;
        private System.Windows.Forms.TextBox textBoxAIN1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Button button_FS_SPEED_READ;
        private System.Windows.Forms.Button button_FS_SPEED_RD;
        private System.Windows.Forms.Button button_FS_SPEED_WR;
        private System.Windows.Forms.TextBox textBox_real_speed;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button button_fengshan_switch;
        private System.Windows.Forms.NumericUpDown numericUpDown_xiangdui_speed;
        private System.Windows.Forms.Button button_Write_STATUS;
        private System.Windows.Forms.TextBox textBox_STATUS_WRITE;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button button_Temp_Refrush;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox RF板;
        private System.Windows.Forms.TextBox textBoxRFAIN6;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox textBoxRFAIN5;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox textBoxRFAIN4;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox textBoxRFAIN3;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBoxRFAIN1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Button button_RF_Sensor;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Button button_AIF_Sensor;
        private System.Windows.Forms.TextBox textBoxAIFAIN7;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBoxAIFAIN6;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox textBoxAIFAIN5;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox textBoxAIFAIN4;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox textBoxAIFAIN3;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox textBoxRFAIN7;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox textBoxAIFAIN2;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox textBoxMULAIN8;
        private System.Windows.Forms.TextBox textBoxMULAIN7;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Button button_MUL_Refrush;
        private System.Windows.Forms.TextBox textBoxMULAIN6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBoxMULAIN5;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxMULAIN4;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBoxMULAIN3;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox textBoxMULAIN2;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button button_LO_Refrush;
        private System.Windows.Forms.TextBox textBoxLOAIN6;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox textBoxLOAIN5;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox textBoxLOAIN4;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox textBoxLOAIN2;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox textBoxLOAIN1;
        private System.Windows.Forms.Label label47;
    }
}
