/*
 * Holds flatness calibration data in memory. Each Flatness is one frequency point with its gain
 * value. An RfFlatnessObject ties a list of such points to one channel's preamp, band and
 * attenuation settings. Both classes only store values and do no lookup or interpolation.
 */
using System.Collections.Generic;
using HwMgr.Devices;
using HwMgr.Addresses;
using HwMgr.Addresses.Serial;
using System.IO.Ports;
namespace Cypress_USB
{
  public class Flatness
    {
       //频率；电平值
        public double dFreq;//频率
        public double dCalibration;//频率下的以参考电平为基准的增益值
       public Flatness()
       {
           dFreq = 0;
           dCalibration = 0;
       }
    }
    //内存中对应一个通道的平坦度数据存储
    public class RfFlatnessObject
    {
        private int nPreAmp; //通道的预放状态
        public int PreAmp
        {
            get
            {
                return nPreAmp;
            }
            set
            {
                nPreAmp = value;
            }
        }
        private int nBand;//通道的Band
        public int Band
        {
            get
            {
                return nBand;
            }
            set
            {
                nBand = value;
            }
        }
        private int nAttenValue;//通道的衰减值
        public int AttenValue
        {
            get
            {
                return nAttenValue;
            }
            set
            {
                nAttenValue = value;
            }
        }

        /// <summary>
        /// Neither the order of points nor duplicate frequencies are checked, so callers decide how
        /// the list is sorted and searched.
        /// </summary>
        public List<Flatness> listFlatness = new List<Flatness>();//频率与平坦度数据对列
       public RfFlatnessObject()
        {
            nPreAmp = 0;
            nBand = 0;
            nAttenValue = 0;
        }
    }
}
