/*
 * Makes edits to the DDSInitInfos and DDSConfigOptions calibration files reach the synthesizer at
 * run time. Bind first detaches any handler kept from an earlier Bind, then attaches a new one, so
 * repeated binding leaves one subscription per file. DDSInitInfos rows are forwarded to
 * m_DDSControl. DDSConfigOptions rows 0–3 set X-mode attenuation bits, and rows 8 and 9 rewrite
 * the static reference limits and R-value bounds.
 */
using System;

namespace HADS
{
    public class DDSSynthesizerRev1 : DDSSynthesizerRev0
    {
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // Disconnect GriffinInfos column change handler
            if (null != m_GriffinInfoHandler)
            {
                (PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("DDSInitInfos") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile).ItemChanged -= m_GriffinInfoHandler;
                m_GriffinInfoHandler = null;
            }

            // Connect GriffinInfos column change handler
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("DDSInitInfos") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (null != calFile)
            {
                // The new handler is kept in the field so the next Bind can unsubscribe it.
                calFile.ItemChanged += m_GriffinInfoHandler = new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(GriffinInfosRowChanged);
            }

            // Disconnect DDSConfigOptions column change handler
            if (null != m_ConfigOptionHandler)
            {
                (PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("DDSConfigOptions") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile).ItemChanged -= m_ConfigOptionHandler;
                m_ConfigOptionHandler = null;
            }

            // Connect DDSConfigOptions column change handler
            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("DDSConfigOptions") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (null != calFile)
            {
                calFile.ItemChanged += m_ConfigOptionHandler = new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(DDSConfigRowChanged);
            }
        }

        private void GriffinInfosRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int i = e.Index;
            double value = e.Value;
            m_DDSControl.DDSInitInfosRowChanged(i, value);
        }

        private void DDSConfigRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int i = e.Index;
            double value = e.Value;

            switch (i)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    // Values are clamped to 4 bits, so 20 becomes 15.
                    uint n = (uint)value;
                    if (n > 0xF)
                        n = 0xF;
                    m_XModeAttenBits[i] = n;
                    break;

                case 8:
                    // R bound follows the new minimum: 2.2e9 / 100e6 truncates to 22.
                    DDSSynthesizer.sm_MinRefFreq = value;
                    DDSSynthesizer.sm_MaxRValue = (int)(2.2e9 / DDSSynthesizer.sm_MinRefFreq);
                    break;

                case 9:
                    DDSSynthesizer.sm_MaxRefFreq = value;
                    // Rounded to nearest: 0.85e9 / 300e6 = 2.83, plus 0.5 truncates to 3.
                    DDSSynthesizer.sm_MinRValue = (int)(0.85e9 / DDSSynthesizer.sm_MaxRefFreq + 0.5);
                    break;

                default:
                    break;
            }
        }
    }
}
