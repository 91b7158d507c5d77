/*
 * Reads power, voltage, temperature and fan readings from several boards through the I2CAccess and
 * SerialAccess objects, scales the raw counts into values, and writes them into the designer's
 * text boxes. Each refresh button runs on its own: it selects a device or multiplexer with a
 * create… or writeSb2Address call, reads raw values, and converts them with fixed scale factors.
 * The shared access object holds the current address state, so every handler sets that address
 * itself before it reads or writes. The fan buttons write the numeric box value, a typed status
 * byte or an on/off byte, and read speed back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Cypress_USB
{
    public partial class MeasureDisplay : UserControl
    {
        /// <summary>
        /// Shared I2C accessor used by most handlers; it stays null if its constructor throws in
        /// the constructor below.
        /// </summary>
        public I2CAccess access;
        List<TextBox> lstTextBox;
        public MeasureDisplay()
        {
            InitializeComponent();
            numericUpDown_xiangdui_speed.Minimum = 0;
            numericUpDown_xiangdui_speed.Maximum = 255;
            // Index i in this list maps to the text box for AIN(i+1); button_value_Refrush_click
            // relies on this order when it fills channels 0 to 7.
            lstTextBox = new List<TextBox>();
            lstTextBox.Add(textBoxAIN1);
            lstTextBox.Add(textBoxAIN2);
            lstTextBox.Add(textBoxAIN3);
            lstTextBox.Add(textBoxAIN4);
            lstTextBox.Add(textBoxAIN5);
            lstTextBox.Add(textBoxAIN6);
            lstTextBox.Add(textBoxAIN7);
            lstTextBox.Add(textBoxAIN8);
            // A failure to create the accessor is only reported in a message box, so the control
            // still loads.
            try
            {
                access = new I2CAccess();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Splits one packed reading into voltage and current. Voltage is (value &gt;&gt; 16)
        /// shifted left 4 plus bits 4–7; current is bits 8–15 shifted left 4 plus bits 0–3. Each
        /// sum is taken as a fraction of 4096. Example: 0x00800000 gives 2048/4096*26.35 = 13.175 V
        /// and 0 A. 0x00008000 gives 0 V and 2048/4096*105.84/0.02 = 2646.
        /// </summary>
        public void AnalysisRet(out float fvTemp, out float fATemp, uint value)
        {
            fvTemp = (float)((value >> 16 << 4) + (value >> 4 & 0xf)) / 4096 * 26.35f;
            fATemp = (float)(((value >> 8 & 0xff) << 4) + (value & 0xf)) / 4096 * 105.84f / (2e-2f);
        }
        private void button_Power_Refrush_Click(object sender, EventArgs e)
        {
            uint readvalue = 0;
            float voltage = 0;
            float current = 0;
            //ADM1178_1_12V
            access.createADM1178Address(1, 0, 0, 0x14, 0x15);
            access.readValue(out readvalue);
            AnalysisRet(out voltage, out current, readvalue);
            textBox12V_dianya.Text = voltage.ToString();
            textBox12V_dianliu.Text = current.ToString();
            //ADM1178_4_5.5V
            access.createADM1178Address(1, 0, 3, 0x14, 0x15);
            access.readValue(out readvalue);
            AnalysisRet(out voltage, out current, readvalue);
            textBox55V_dianya.Text = voltage.ToString();
            textBox55V_dianliu.Text = current.ToString();
            //ADM1178_2_3.7v
            access.createADM1178Address(1, 0, 1, 0x14, 0x15);
            access.readValue(out readvalue);
            AnalysisRet(out voltage, out current, readvalue);
            textBox37V_dianya.Text = voltage.ToString();
            textBox37V_dianliu.Text = current.ToString();
            //ADM1178_3_8v
            access.createADM1178Address(1, 0, 2, 0x14, 0x15);
            access.readValue(out readvalue);
            AnalysisRet(out voltage, out current, readvalue);
            textBox80V_dianya.Text = voltage.ToString();
            textBox80V_dianliu.Text = current.ToString();
        }

        private void button_value_Refrush_click(object sender, EventArgs e)
        {
            uint readvalue = 0;
            float voltage = 0;
            float current = 0;
            //ADM1178_1
            access.createADM1178Address(1, 0, 0, 0x0a, 0x0b);
            access.readValue(out readvalue);
            AnalysisRet(out voltage, out current, readvalue);
            textBox_Value_12dianliu.Text = current.ToString();
            textBox_Value_12dianya.Text = voltage.ToString();

            //TLA2024
            for (int i = 0; i < 8; i++)
            {
                SerialAccess serialAccess = new SerialAccess(1, 0, 3, i);
                uint value = 0;
                serialAccess.readValue(out value);
                // Scales against 3.3 over 4096 counts, so 2048 shows as 1.65.
                lstTextBox.ElementAt(i).Text = Convert.ToString(value * 3.3f / 4096);
            }
        }

        private void button_FS_SPEED_READ_Click(object sender, EventArgs e)
        {
            byte readvalue = 0;
            //LTC1840_2,0x05
            access.createLTC1840Address(1, 0, 2, 20, 21, 0x05);
            access.readLTC1840(out readvalue);
            // This works out to 3125 / readvalue, so 125 shows 25. A zero reading divides by zero
            // in float and shows Infinity.
            float fspeed = 1f / (readvalue / (float)3125);
            textBox_real_speed.Text = fspeed.ToString();
        }

        private void button_FS_SPEED_WR_Click(object sender, EventArgs e)
        {
            //LTC1840_0,0x03
            access.createLTC1840Address(1, 0, 0, 0x14, 0x15, 0x03);
            // The numeric box is limited to 0–255 in the constructor, so the cast to byte keeps
            // the value.
            access.writeLTC1840((byte)this.numericUpDown_xiangdui_speed.Value);
        }

        private void button_FS_SPEED_RD_Click(object sender, EventArgs e)
        {
            byte readvalue = 0;
            //LTC1840_2,0x03
            access.createLTC1840Address(1, 0, 2, 20, 21, 0x03);
            access.readLTC1840(out readvalue);
            // A byte is always inside the 0–255 range set on the box, so this assignment cannot go
            // out of range.
            this.numericUpDown_xiangdui_speed.Value = readvalue;
        }

        private void button_fengshan_switch_Click(object sender, EventArgs e)
        {
            access.createLTC1840Address(1, 0, 2, 0x14, 0x15, 0x06);
            // The button caption is the only record of the fan state. If the caption matches
            // neither string, the address is set but nothing is written.
            if (button_fengshan_switch.Text == "打开风扇")
            {

                access.writeLTC1840(0x08);
                button_fengshan_switch.Text = "关闭风扇";
            }
            else if (button_fengshan_switch.Text == "关闭风扇")
            {
                access.writeLTC1840(0x00);
                button_fengshan_switch.Text = "打开风扇";

            }
        }

        private void button_Write_STATUS_Click(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToByte throws on text that is not a number or is above 255. In that case
                // the address and write are skipped and the message is shown.
                byte writevalue = Convert.ToByte(this.textBox_STATUS_WRITE.Text);
                //LTC1840_4,0x01
                access.createLTC1840Address(1, 0, 4, 0x14, 0x15, 0x01);
                access.writeLTC1840(writevalue);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        private void button_Temp_Refrush_Click(object sender, EventArgs e)
        {
            //数字板RF_TEMP
            SerialAccess ad5316access = new SerialAccess(3, 0, 7, 6);
            uint readvalue = 0;
            float fTemp;
            float fDtemp;
            //RF_TEMP
            ad5316access.readValue(out readvalue);
            // A raw 2048 gives 2.75 scaled by 100, which shows as 275.
            fTemp = readvalue * 5.5f / 4096;
            fDtemp = fTemp * 100f;
            textBoxRFAIN7.Text = fDtemp.ToString();

            //LO_TEMP
            SerialAccess tlaaccess = new SerialAccess(2, 0, 7, 6);
            tlaaccess.readValue(out readvalue);
            // This uses 5 as the full-scale value instead of 5.5, so 2048 shows as 250.
            fTemp = readvalue * 5f / 4096;
            fDtemp = fTemp * 100f;
            textBox2.Text = fDtemp.ToString();

            //tca6424_读取数字板AIF温度
            SerialAccess aifaccess = new SerialAccess(3, 0, 7, 7);
            access.createSb2Address(3, 1, 7);
            // The multiplexer selector must be written before readValue, because the read goes
            // through the shared channel 7.
            access.writeSb2Address(2);
            aifaccess.readValue(out readvalue);
            // Example: a raw 4096 gives 5500/24 ≈ 229.17.
            fTemp = (float)readvalue * 5500 / 4096 / 24;
            textBoxAIFAIN2.Text = fTemp.ToString();

            //tca6424_读取数字板MUL_POWER温度
            access.createSb2Address(2, 1, 9);
            // Selector 7 is written directly, matching the MUL loop encoding, and the value is read
            // through the multiplexer output channel, as in the MUL loop.
            access.writeSb2Address(7);
            SerialAccess mulaccess = new SerialAccess(2, 0, 7, 7);
            mulaccess.readValue(out readvalue);
            fTemp = readvalue * 550f / 4096;
            textBox5.Text = fTemp.ToString();

            //数字板tmp102读取Power板温度
            access.createTMP102Address(1, 0, 0, 0x14, 0x15);
            access.readTMP102Value(out readvalue);
            // Drops the low 4 bits and counts 0.0625 per step, so 0x1900 becomes 400 * 0.0625 =
            // 25.
            double fPowerTemp = (readvalue >> 4) * 0.0625;
            textBox4.Text = fPowerTemp.ToString();
        }

        private void button_RF_Sensor_Click(object sender, EventArgs e)
        {
            float maxvalue = 5.5f;
            float[] fSencorValue = new float[7];
            // Reads channels 0–5, one SerialAccess per channel. The multipliers below undo the
            // divider on each line, and AIN6 is negated: a raw 2048 on channel 3 gives 2.75 * 4 =
            // 11.
            for (int i = 0; i < 6; i++) 
            {
                // P7 PORT0
                SerialAccess ad5316access = new SerialAccess(3, 0, 7, i);
                uint readvalue = 0;
                ad5316access.readValue(out readvalue);
                fSencorValue[i] = readvalue * maxvalue / 4096;
            }
            textBoxRFAIN1.Text = fSencorValue[0].ToString();//LO_det
            textBoxRFAIN3.Text = fSencorValue[2].ToString();//P3.7v
            textBoxRFAIN4.Text = (fSencorValue[3]*4).ToString();//P8v
            textBoxRFAIN5.Text = (fSencorValue[4]*2).ToString();//P5.5V
            textBoxRFAIN6.Text = (fSencorValue[5]*(-4)).ToString();//N3.3V  
        }

        private void button_AIF_Sensor_Click(object sender, EventArgs e)
        {
            float maxvalue = 5.5f;
            float[] fSencorValue = new float[7];
            SerialAccess tlaaccess = new SerialAccess(3, 0, 7, 7);
            access.createSb2Address(3, 1, 7);
            // One reader on channel 7 is reused while the selector changes. Selector values are i
            // << 1, so entries 2–6 come from 4, 6, 8, 10 and 12.
            for (int i = 2; i < 7; i++) 
            {
                access.writeSb2Address((byte)(i<<1));
                uint readvalue = 0;
                tlaaccess.readValue(out readvalue);
                fSencorValue[i] = readvalue * maxvalue / 4096;
            }
            textBoxAIFAIN3.Text = fSencorValue[2].ToString();//3LO_LDO
            textBoxAIFAIN4.Text = (fSencorValue[3]*4).ToString();//P8v
            textBoxAIFAIN5.Text = (fSencorValue[4]*4).ToString();//P5.5V
            textBoxAIFAIN6.Text = (fSencorValue[5]*4).ToString();//P3.7V
            textBoxAIFAIN7.Text = (fSencorValue[6]*(-4)).ToString();//N6V  
        }

        private void button_MUL_Refrush_Click(object sender, EventArgs e)
        {
            float maxvalue = 5.0f;
            float[] fSencorValue = new float[8];
            SerialAccess tlaaccess = new SerialAccess(2, 0, 7, 7);
            access.createSb2Address(2, 1, 9);
            // Selector values are written as i (2–7), without the shift used on the AIF board.
            for (int i = 2; i < 8; i++)
            {
                access.writeSb2Address((byte)i);
                uint readvalue = 0;
                tlaaccess.readValue(out readvalue);
                fSencorValue[i] = readvalue * maxvalue / 4096;
            }
            // Entry 2 is negated and doubled, and entry 6 is shown unscaled. The others are
            // multiplied by 2 or 4.
            textBoxMULAIN3.Text = (-fSencorValue[2]*2).ToString();//N5V
            textBoxMULAIN4.Text = (fSencorValue[3] * 2).ToString();//P5V
            textBoxMULAIN5.Text = (fSencorValue[4] * 2).ToString();//P5V_704
            textBoxMULAIN6.Text = (fSencorValue[5]*4).ToString();//P12V_CRO  
            textBoxMULAIN7.Text = (fSencorValue[6]).ToString();//P3.3V_DIG
            textBoxMULAIN8.Text = (fSencorValue[7]*4).ToString();//P8V
        }

        private void button_LO_Refrush_Click(object sender, EventArgs e)
        {
            float maxvalue = 5.0f;
            float[] fSencorValue = new float[7];
            // Each channel 0–5 gets its own SerialAccess at 5 V full scale, and the displayed
            // values use a multiplier of 1.
            for (int i = 0; i < 6; i++)
            {
                SerialAccess tlaaccess = new SerialAccess(2, 0, 7, i);
                uint readvalue = 0;
                tlaaccess.readValue(out readvalue);
                fSencorValue[i] = readvalue * maxvalue / 4096;
            }
            textBoxLOAIN1.Text = (fSencorValue[0]*1).ToString();//EXT_REF
            textBoxLOAIN2.Text = (fSencorValue[1]*1).ToString();//100M_DET
            textBoxLOAIN4.Text = (fSencorValue[3]*1).ToString();//50M_DET
            textBoxLOAIN5.Text = (fSencorValue[4]*1).ToString();//V_INT
            textBoxLOAIN6.Text = (fSencorValue[5]*1).ToString();//REF_PLL_LOCK  

        }
    }
}
