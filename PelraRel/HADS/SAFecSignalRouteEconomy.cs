using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Front-end routing for this model; each call maps one FESignalRouteConfig onto the route,
    /// coupling and attenuator properties of the base class.
    /// </summary>
    public class SAFecSignalRouteEconomy : SAFecSignalRoute
    {
        public override void SetupFESignalRoute( FESignalRouteConfig feConfig )
        {
			switch (feConfig.SignalInput)// Input routed to ECal Calibrator
            {
				case SignalInput.Cal:
				case SignalInput.CalAmplitude:
				case SignalInput.CalFlatness:
                case SignalInput.Phasenoise:
				case SignalInput.FilterShape:
				{
					// Calibration-type inputs keep the front-end input path and feed the internal
					// cal source in through InputRoute.
					ECalRoute = ECalRouteSelectEnum.FEInput;
					InputRoute = InputRouteSelectEnum.Cal;
                    feConfig.IFMuxInput = IFMuxInput.LinearInput;
					break;
				}
				case SignalInput.ElectronicCal: // used for external generator calibration
				{
					// this configuration is also the case for normal Electronic Cal.
					// Export Electronic Calibrator
					ECalRoute = ECalRouteSelectEnum.ECal;
                    feConfig.IFMuxInput = IFMuxInput.LinearInput;
					break;
				}
				case SignalInput.ExternalCalibrator: // used for internal Electronic Calibrator
				{
					// Internal Electronic Calibrator
					ECalRoute = ECalRouteSelectEnum.ECal;
                    feConfig.IFMuxInput = IFMuxInput.LinearInput;
					break;
				}
				case SignalInput.Noise:
				{
                    // Noise only changes the IF mux input; the input, cal and attenuator routes
                    // stay at their previous values.
                    feConfig.IFMuxInput = IFMuxInput.NoiseInput;
					break;
				}
                case SignalInput.FirstFrequency:
                case SignalInput.SecondFrequency:
                case SignalInput.FourthFrequency:
                case SignalInput.CWAccuracy:
				case SignalInput.UserInput:
				default:
				{
					ECalRoute = ECalRouteSelectEnum.FEInput;
					InputRoute = InputRouteSelectEnum.UserInput;
                    feConfig.IFMuxInput = IFMuxInput.LinearInput;
					break;
				}
			}

			// based on the DC coupling enabled setting lets figure out the coupling route
			if(feConfig.DCCoupled)
			{
				CouplingRoute = CouplingRouteSelectEnum.DC;
			}
			else
			{
				CouplingRoute = CouplingRouteSelectEnum.AC;
			}

			// based on the input attenuation and auto input range settings 
			// lets make sure that our attenuator settings are correct

            // do we perform auto attenuator settings
            AutoFEGainEnabled = feConfig.AutoFEGainEnabled;
            AutoFEGainValueInDB = feConfig.AutoFEGain;

			// With auto gain on, the attenuator values are left untouched and the gain control
			// sets them.
			if (!AutoFEGainEnabled)
			{
                MechAttenValueInDB = feConfig.MechAttenSetting;
                FrontEndAttenValueInDB = feConfig.FrontEndAttenSetting;

				// Zero bypasses the electronic attenuator; a negative setting changes neither
				// route nor value.
				if (feConfig.EAttenSetting == 0.0)
				{
					ElecAttenRoute = ElecAttenRouteSelectEnum.ElecAttenBypass;
				}
				else if (feConfig.EAttenSetting > 0.0)
				{
                    ElecAttenValueInDB = feConfig.EAttenSetting;
					ElecAttenRoute = ElecAttenRouteSelectEnum.ElecAtten;
				}
			}
        }
    }
}
