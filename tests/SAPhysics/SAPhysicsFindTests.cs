/*
 * Checks that cloning two parameter types gives the copy its own front-end setup, so changing the
 * copy's input power leaves the original at -10, and that the default string on the MMRX gain
 * setting names a declared GainRangeSetting member.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.EMCMonitorSpectrum;
using PelraRel.SAPhysics.MMRXInputDigitizer;
using PelraRel.SAPhysics.PowerAcquisition;
using PelraRel.SAPhysics.PowerRanging;
using Xunit;

namespace Tests.SAPhysics
{
    public class SAPhysicsFindTests
    {
        [Fact]
        public void EMCMonitorSpectrumCloneHasItsOwnFrontEndSetup()
        {
            ManualFrontEndSetup setup = new ManualFrontEndSetup();
            setup.SetInputPower(-10);
            EMCMonitorSpectrumParameters original = new EMCMonitorSpectrumParameters();
            original.FrontEndSetup = setup;

            // Clone is called through the PhysicsParameters type, as code holding only the base
            // reference would call it.
            EMCMonitorSpectrumParameters copy = (EMCMonitorSpectrumParameters)((PhysicsParameters)original).Clone();
            ((ManualFrontEndSetup)copy.FrontEndSetup).SetInputPower(5);

            // Had the copy shared the setup object, the original would read 5 here.
            Assert.Equal(-10, original.FrontEndSetup.InputPower);
        }

        [Fact]
        public void PowerAcquisitionCloneHasItsOwnFrontEndSetup()
        {
            ManualFrontEndSetup setup = new ManualFrontEndSetup();
            setup.SetInputPower(-10);
            PowerAcquisitionParameters original = new PowerAcquisitionParameters();
            original.FrontEndSetup = setup;

            PowerAcquisitionParameters copy = (PowerAcquisitionParameters)original.Clone();
            ((ManualFrontEndSetup)copy.FrontEndSetup).SetInputPower(5);

            Assert.Equal(-10, original.FrontEndSetup.InputPower);
        }

        [Fact]
        public void MMRXGainDefaultNamesADeclaredSetting()
        {
            RequestInitStringAttribute init = (RequestInitStringAttribute)Attribute.GetCustomAttribute(
                typeof(IMMRXInputDigitizerParams).GetProperty("GainSetting"), typeof(RequestInitStringAttribute));
            // Strips the type prefix, so a name "GainRangeSetting.X" leaves "X" for Enum.IsDefined
            // to look up.
            string name = init.Name.Substring("GainRangeSetting.".Length);

            // The attribute's full name is the failure message, showing which default has no
            // matching member.
            Assert.True(Enum.IsDefined(typeof(GainRangeSetting), name), init.Name);
        }
    }
}
