namespace Cypress_USB
{
    partial class FlashTest
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox_data_r = new System.Windows.Forms.TextBox();
            this.textBox_Addr_r = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button_SingleRead = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox_data_w = new System.Windows.Forms.TextBox();
            this.textBox_Addr_w = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button_SingleWrite = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.text_Time = new System.Windows.Forms.TextBox();
            this.label_Time = new System.Windows.Forms.Label();
            this.text_Model = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.text_SN = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.progressBarRead = new System.Windows.Forms.ProgressBar();
            this.progressBarWrite = new System.Windows.Forms.ProgressBar();
            this.buttonReadFlash = new System.Windows.Forms.Button();
            this.buttonBrower = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.readTimeLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_ReadTime = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_WriteTime = new System.Windows.Forms.TextBox();
            this.textBox_wr_Speed = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button_TestAll = new System.Windows.Forms.Button();
            this.textBox_wr_Num = new System.Windows.Forms.TextBox();
            this.buttonZip = new System.Windows.Forms.Button();
            this.buttonUnZip = new System.Windows.Forms.Button();
            this.buttonReadExcel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.text_Time_Read = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.text_Model_Read = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.text_SN_Read = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(17, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(995, 264);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "单地址测试";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBox_data_r);
            this.groupBox3.Controls.Add(this.textBox_Addr_r);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.button_SingleRead);
            this.groupBox3.Location = new System.Drawing.Point(524, 22);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(401, 202);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Read";
            // 
            // textBox_data_r
            // 
            this.textBox_data_r.Location = new System.Drawing.Point(165, 76);
            this.textBox_data_r.Name = "textBox_data_r";
            this.textBox_data_r.Size = new System.Drawing.Size(141, 23);
            this.textBox_data_r.TabIndex = 6;
            // 
            // textBox_Addr_r
            // 
            this.textBox_Addr_r.Location = new System.Drawing.Point(165, 21);
            this.textBox_Addr_r.Name = "textBox_Addr_r";
            this.textBox_Addr_r.Size = new System.Drawing.Size(141, 23);
            this.textBox_Addr_r.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(41, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "Data(hex);";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(41, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "Address(hex):";
            // 
            // button_SingleRead
            // 
            this.button_SingleRead.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_SingleRead.Location = new System.Drawing.Point(165, 152);
            this.button_SingleRead.Name = "button_SingleRead";
            this.button_SingleRead.Size = new System.Drawing.Size(75, 23);
            this.button_SingleRead.TabIndex = 1;
            this.button_SingleRead.Text = "读出";
            this.button_SingleRead.UseVisualStyleBackColor = true;
            this.button_SingleRead.Click += new System.EventHandler(this.button_SingleRead_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox_data_w);
            this.groupBox2.Controls.Add(this.textBox_Addr_w);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.button_SingleWrite);
            this.groupBox2.Location = new System.Drawing.Point(36, 20);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(351, 204);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Write";
            // 
            // textBox_data_w
            // 
            this.textBox_data_w.Location = new System.Drawing.Point(153, 88);
            this.textBox_data_w.Name = "textBox_data_w";
            this.textBox_data_w.Size = new System.Drawing.Size(141, 23);
            this.textBox_data_w.TabIndex = 4;
            // 
            // textBox_Addr_w
            // 
            this.textBox_Addr_w.Location = new System.Drawing.Point(153, 33);
            this.textBox_Addr_w.Name = "textBox_Addr_w";
            this.textBox_Addr_w.Size = new System.Drawing.Size(141, 23);
            this.textBox_Addr_w.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data(hex);";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Address(hex):";
            // 
            // button_SingleWrite
            // 
            this.button_SingleWrite.Location = new System.Drawing.Point(153, 144);
            this.button_SingleWrite.Name = "button_SingleWrite";
            this.button_SingleWrite.Size = new System.Drawing.Size(75, 23);
            this.button_SingleWrite.TabIndex = 0;
            this.button_SingleWrite.Text = "写入";
            this.button_SingleWrite.UseVisualStyleBackColor = true;
            this.button_SingleWrite.Click += new System.EventHandler(this.button_SingleWrite_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.readTimeLabel);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.textBox_ReadTime);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.textBox_WriteTime);
            this.groupBox4.Controls.Add(this.textBox_wr_Speed);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.button_TestAll);
            this.groupBox4.Controls.Add(this.textBox_wr_Num);
            this.groupBox4.Location = new System.Drawing.Point(17, 299);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(995, 303);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "整体读写测试";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.text_Time_Read);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.text_Model_Read);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.text_SN_Read);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.text_Time);
            this.groupBox5.Controls.Add(this.label_Time);
            this.groupBox5.Controls.Add(this.text_Model);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.text_SN);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.progressBarRead);
            this.groupBox5.Controls.Add(this.progressBarWrite);
            this.groupBox5.Controls.Add(this.buttonReadFlash);
            this.groupBox5.Controls.Add(this.buttonBrower);
            this.groupBox5.Controls.Add(this.textBox1);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Location = new System.Drawing.Point(36, 129);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(889, 168);
            this.groupBox5.TabIndex = 12;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "文件操作";
            // 
            // text_Time
            // 
            this.text_Time.Location = new System.Drawing.Point(671, 29);
            this.text_Time.Name = "text_Time";
            this.text_Time.Size = new System.Drawing.Size(187, 21);
            this.text_Time.TabIndex = 10;
            this.text_Time.Text = "1721723788510";
            // 
            // label_Time
            // 
            this.label_Time.AutoSize = true;
            this.label_Time.Location = new System.Drawing.Point(624, 32);
            this.label_Time.Name = "label_Time";
            this.label_Time.Size = new System.Drawing.Size(35, 12);
            this.label_Time.TabIndex = 9;
            this.label_Time.Text = "Time:";
            // 
            // text_Model
            // 
            this.text_Model.Location = new System.Drawing.Point(428, 29);
            this.text_Model.Name = "text_Model";
            this.text_Model.Size = new System.Drawing.Size(187, 21);
            this.text_Model.TabIndex = 8;
            this.text_Model.Text = "A1000";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(385, 33);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 7;
            this.label11.Text = "Model:";
            // 
            // text_SN
            // 
            this.text_SN.Location = new System.Drawing.Point(170, 28);
            this.text_SN.Name = "text_SN";
            this.text_SN.Size = new System.Drawing.Size(187, 21);
            this.text_SN.TabIndex = 6;
            this.text_SN.Text = "2426A1000018G";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(141, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 12);
            this.label10.TabIndex = 5;
            this.label10.Text = "SN:";
            // 
            // progressBarRead
            // 
            this.progressBarRead.Location = new System.Drawing.Point(676, 135);
            this.progressBarRead.Name = "progressBarRead";
            this.progressBarRead.Size = new System.Drawing.Size(182, 23);
            this.progressBarRead.TabIndex = 4;
            // 
            // progressBarWrite
            // 
            this.progressBarWrite.Location = new System.Drawing.Point(676, 97);
            this.progressBarWrite.Name = "progressBarWrite";
            this.progressBarWrite.Size = new System.Drawing.Size(182, 23);
            this.progressBarWrite.TabIndex = 4;
            // 
            // buttonReadFlash
            // 
            this.buttonReadFlash.Location = new System.Drawing.Point(533, 135);
            this.buttonReadFlash.Name = "buttonReadFlash";
            this.buttonReadFlash.Size = new System.Drawing.Size(137, 23);
            this.buttonReadFlash.TabIndex = 2;
            this.buttonReadFlash.Text = "从Flash读取校准数据";
            this.buttonReadFlash.UseVisualStyleBackColor = true;
            this.buttonReadFlash.Click += new System.EventHandler(this.ButtonReadFlash_Click);
            // 
            // buttonBrower
            // 
            this.buttonBrower.Location = new System.Drawing.Point(533, 99);
            this.buttonBrower.Name = "buttonBrower";
            this.buttonBrower.Size = new System.Drawing.Size(137, 23);
            this.buttonBrower.TabIndex = 2;
            this.buttonBrower.Text = "往Flash写入校准数据";
            this.buttonBrower.UseVisualStyleBackColor = true;
            this.buttonBrower.Click += new System.EventHandler(this.ButtonBrower_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(85, 99);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(431, 21);
            this.textBox1.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(38, 137);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "读操作";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(38, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "写操作";
            // 
            // readTimeLabel
            // 
            this.readTimeLabel.AutoSize = true;
            this.readTimeLabel.Location = new System.Drawing.Point(615, 98);
            this.readTimeLabel.Name = "readTimeLabel";
            this.readTimeLabel.Size = new System.Drawing.Size(53, 12);
            this.readTimeLabel.TabIndex = 11;
            this.readTimeLabel.Text = "ReadTime";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(314, 98);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "WriteTime";
            // 
            // textBox_ReadTime
            // 
            this.textBox_ReadTime.Location = new System.Drawing.Point(731, 89);
            this.textBox_ReadTime.Name = "textBox_ReadTime";
            this.textBox_ReadTime.Size = new System.Drawing.Size(141, 21);
            this.textBox_ReadTime.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(314, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "Speed";
            // 
            // textBox_WriteTime
            // 
            this.textBox_WriteTime.Location = new System.Drawing.Point(429, 90);
            this.textBox_WriteTime.Name = "textBox_WriteTime";
            this.textBox_WriteTime.Size = new System.Drawing.Size(141, 21);
            this.textBox_WriteTime.TabIndex = 10;
            // 
            // textBox_wr_Speed
            // 
            this.textBox_wr_Speed.Location = new System.Drawing.Point(430, 19);
            this.textBox_wr_Speed.Name = "textBox_wr_Speed";
            this.textBox_wr_Speed.Size = new System.Drawing.Size(141, 21);
            this.textBox_wr_Speed.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(33, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "LoopNum";
            // 
            // button_TestAll
            // 
            this.button_TestAll.Location = new System.Drawing.Point(149, 87);
            this.button_TestAll.Name = "button_TestAll";
            this.button_TestAll.Size = new System.Drawing.Size(75, 23);
            this.button_TestAll.TabIndex = 8;
            this.button_TestAll.Text = "读写开始";
            this.button_TestAll.UseVisualStyleBackColor = true;
            this.button_TestAll.Click += new System.EventHandler(this.Button_TestAll_Click);
            // 
            // textBox_wr_Num
            // 
            this.textBox_wr_Num.Location = new System.Drawing.Point(149, 25);
            this.textBox_wr_Num.Name = "textBox_wr_Num";
            this.textBox_wr_Num.Size = new System.Drawing.Size(141, 21);
            this.textBox_wr_Num.TabIndex = 7;
            // 
            // buttonZip
            // 
            this.buttonZip.Location = new System.Drawing.Point(446, 608);
            this.buttonZip.Name = "buttonZip";
            this.buttonZip.Size = new System.Drawing.Size(75, 23);
            this.buttonZip.TabIndex = 2;
            this.buttonZip.Text = "压缩";
            this.buttonZip.UseVisualStyleBackColor = true;
            this.buttonZip.Click += new System.EventHandler(this.ButtonZip_Click);
            // 
            // buttonUnZip
            // 
            this.buttonUnZip.Location = new System.Drawing.Point(523, 608);
            this.buttonUnZip.Name = "buttonUnZip";
            this.buttonUnZip.Size = new System.Drawing.Size(75, 23);
            this.buttonUnZip.TabIndex = 2;
            this.buttonUnZip.Text = "解压";
            this.buttonUnZip.UseVisualStyleBackColor = true;
            this.buttonUnZip.Click += new System.EventHandler(this.ButtonUnZip_Click);
            // 
            // buttonReadExcel
            // 
            this.buttonReadExcel.Location = new System.Drawing.Point(776, 608);
            this.buttonReadExcel.Name = "buttonReadExcel";
            this.buttonReadExcel.Size = new System.Drawing.Size(166, 23);
            this.buttonReadExcel.TabIndex = 3;
            this.buttonReadExcel.Text = "测试读取excel";
            this.buttonReadExcel.UseVisualStyleBackColor = true;
            this.buttonReadExcel.Click += new System.EventHandler(this.ButtonReadExcel_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(604, 608);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(166, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "测试调用EiTest";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // text_Time_Read
            // 
            this.text_Time_Read.Enabled = false;
            this.text_Time_Read.Location = new System.Drawing.Point(671, 61);
            this.text_Time_Read.Name = "text_Time_Read";
            this.text_Time_Read.Size = new System.Drawing.Size(187, 21);
            this.text_Time_Read.TabIndex = 16;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(624, 65);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 15;
            this.label12.Text = "Time:";
            // 
            // text_Model_Read
            // 
            this.text_Model_Read.Enabled = false;
            this.text_Model_Read.Location = new System.Drawing.Point(428, 62);
            this.text_Model_Read.Name = "text_Model_Read";
            this.text_Model_Read.Size = new System.Drawing.Size(187, 21);
            this.text_Model_Read.TabIndex = 14;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(385, 66);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 13;
            this.label13.Text = "Model:";
            // 
            // text_SN_Read
            // 
            this.text_SN_Read.Enabled = false;
            this.text_SN_Read.Location = new System.Drawing.Point(170, 61);
            this.text_SN_Read.Name = "text_SN_Read";
            this.text_SN_Read.Size = new System.Drawing.Size(187, 21);
            this.text_SN_Read.TabIndex = 12;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(141, 64);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(23, 12);
            this.label14.TabIndex = 11;
            this.label14.Text = "SN:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(38, 32);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 17;
            this.label15.Text = "写入：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(38, 61);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 18;
            this.label16.Text = "读取：";
            // 
            // FlashTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonReadExcel);
            this.Controls.Add(this.buttonUnZip);
            this.Controls.Add(this.buttonZip);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Name = "FlashTest";
            this.Size = new System.Drawing.Size(1052, 656);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button_SingleRead;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_SingleWrite;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_data_r;
        private System.Windows.Forms.TextBox textBox_Addr_r;
        private System.Windows.Forms.TextBox textBox_data_w;
        private System.Windows.Forms.TextBox textBox_Addr_w;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_wr_Speed;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button_TestAll;
        private System.Windows.Forms.TextBox textBox_wr_Num;
        private System.Windows.Forms.Label readTimeLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_ReadTime;
        private System.Windows.Forms.TextBox textBox_WriteTime;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonReadFlash;
        private System.Windows.Forms.Button buttonBrower;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ProgressBar progressBarRead;
        private System.Windows.Forms.ProgressBar progressBarWrite;
        private System.Windows.Forms.Button buttonZip;
        private System.Windows.Forms.Button buttonUnZip;
        private System.Windows.Forms.Button buttonReadExcel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox text_SN;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox text_Model;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox text_Time;
        private System.Windows.Forms.Label label_Time;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox text_Time_Read;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox text_Model_Read;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox text_SN_Read;
        private System.Windows.Forms.Label label14;
    }
}
