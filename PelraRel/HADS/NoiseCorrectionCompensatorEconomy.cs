using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Model for systems that have only ELO and PRESEL cal sets
    /// </summary>
    public class NoiseCorrectionCompensatorEconomy : NoiseCorrectionCompensator
    {
        /// <summary>
        /// Bind the parameters for model.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // Bind to get band stop frequencies
            BasicCalFile DoubleVCOMixingBandStopsCal = AlignDataFactory.Instance.GetCalFile("DoubleVCOMixingBandBreaks") as BasicCalFile;
            if (DoubleVCOMixingBandStopsCal != null)
            {
                DoubleVCOMixingBandStopsCal.ItemChanged += new BasicCalFile.ItemChangedEventHandler(DoubleVCOMixingBandBreaksRowChanged);
            }
        }

        /// <summary>
        /// When the break frequencies change then we need to update the BandStopFrequencies
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        private void DoubleVCOMixingBandBreaksRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            // Only rows 1 to 25 in steps of 3 are used, mapping to stop frequency slots 0 to 8.
            int index = e.Index;
            int newIndex;
            switch (index)
            {
                case 1:
                case 4:
                case 7:
                case 10:
                case 13:
                case 16:
                case 19:
                case 22:
                case 25:

                    double calValue = e.Value;
                    newIndex = index / 3;
                    // Unlike the base handler, the stop frequency is keyed by slot number with no
                    // RF band remapping.
                    m_BandStopFrequencies[newIndex] = (double)calValue;

                    break;
                default:
                    break;
            }
        }
    }
}
