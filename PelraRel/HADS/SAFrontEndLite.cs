/*
 * Drives a signal front end through hardware latches and gain blocks. Properties select electronic
 * attenuation, preamp routing, frequency band, TG or cal input, second LO lock and extended input,
 * and each writes its latch or gain setting when the value changes. Bind must run first: it
 * attaches every latch to the hardware manager, looks up the attenuator, both preamp gains and the
 * cal switch, and subscribes to the band transition calibration files. Init then sets the default
 * selector states through the same properties. A band change reads the old band back from the band
 * latch, records it with a changed flag for consumers and reapplies the preamp gain for the new
 * band's path. Calibration row changes flow through one handler per band pair into a static
 * 49-slot coefficient array that all instances share.
 */
using System;
using System.Collections;
using System.Numerics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;


namespace HADS
{
     /// <summary>
     /// Extends FrontEnd. The route and state fields it reads, such as m_ElecAttenRoute,
     /// m_PreampRoute, m_MixFreqBandRoute, m_ElecAttenValueInDB, m_sync, PreAmpLowFlag and
     /// m_PreampEnabledBandList, are not declared here and come from the base class. Setters reach
     /// hardware only through the latch and gain objects, so Bind has to run before any setter that
     /// touches them, and Init after Bind.
     /// </summary>
     public class SAFrontEndLite : FrontEnd
     {
        // State Group1 definition _________________________
          public enum FETGCalSelectEnum
          {
            /// <summary>
            /// TGInput is the first member, so a fresh m_TGCalRoute starts as TGInput. Without
            /// m_sync, an early assignment of TGInput to CalInputRoute therefore writes nothing to
            /// the latch.
            /// </summary>
            TGInput,
              /// <summary>
              /// The CalInputRoute setter writes 1 to RFCalTGLatch for this member and 0 for
              /// TGInput.
              /// </summary>
              CalInput
          };


          /// <summary>
          /// Unlocked is the first member, so a fresh m_2LOLocked starts as Unlocked. On a new
          /// instance, Init's Locked assignment always differs from it and runs the locking writes.
          /// </summary>
          public enum FE2LOLockedSelectEnum
          {
            Unlocked,
            /// <summary>
            /// The RFSecondLOLocked setter's default case shares this path, so any value other than
            /// Unlocked produces the locking sequence.
            /// </summary>
            Locked,
          };

          /// <summary>
          /// A fresh m_ExtendInput starts as ExtendInputEnabled, the first member, even though
          /// nothing has been written to the latch yet. Init then assigns ExtendInputDisabled,
          /// which differs, so the setter writes 1.
          /// </summary>
          public enum ExtendInputSelectEnum
          {
              ExtendInputEnabled,
              ExtendInputDisabled
          }


        // Hardware component __________________________________
          public Latch RFControlAllLatch;
          /// <summary>
          /// Each latch field must already be assigned when Bind runs, because Bind calls Bind on
          /// every one of them with no null check. After binding, the members here read or write
          /// only RFBandControlLatch, RFLOIFBandControlLatch, RFCalTGLatch, RF2LOLatch and
          /// RFExtendInputSwitchLatch.
          /// </summary>
          public Latch RFInputCalSwitchLatch;
          /// <summary>
          /// The stepped attenuator latches are bound in Bind, but the attenuation set by
          /// ElecAttenValueInDB is applied through the m_ElecAtten gain object, not by writes to
          /// these latches.
          /// </summary>
          public Latch RFATTControl20dBLatch;
          public Latch RFATTControl16dBLatch;
          public Latch RFATTControl8dBLatch;
          public Latch RFATTControl4dBLatch;
          public Latch RFATTControl2dBLatch;
          public Latch RFATTControl1dBLatch;
          public Latch RFATTControlLatch;
          public Latch RFPreampControlLatch;
          /// <summary>
          /// RFBandControlLatch is written by the MixFreqBandRoute setter and read back by its
          /// getter, so its contents decide which band the class reports.
          /// </summary>
          public Latch RFBandControlLatch;
          /// <summary>
          /// Written together with RFBandControlLatch on every real band change and never read back
          /// here.
          /// </summary>
          public Latch RFLOIFBandControlLatch;
          public Latch RFCalTGLatch;
		  /// <summary>
		  /// Written only by RFSecondLOLocked: a single write to unlock and a sequence of three to
		  /// lock.
		  /// </summary>
		  public Latch RF2LOLatch ;
          /// <summary>
          /// Written only by ExtendInput, whose levels are the inverse of the enabled state.
          /// </summary>
          public Latch RFExtendInputSwitchLatch;
          public Latch RFSwitchAllLatch;
		  

          /// <summary>
          /// Public and static, so outside code can read the coefficients and every instance shares
          /// one array. The handlers look up this field each time an event fires, so after a later
          /// instance replaces the array, rows from files subscribed by an earlier Bind go into the
          /// new array.
          /// </summary>
          public static BandTailingCoefficient[] m_BandTailingCoefficientContainer;

        // Parameter Member Variables ______________________
          FETGCalSelectEnum m_TGCalRoute;
          /// <summary>
          /// Cached selector states. The setters compare each request against these to skip latch
          /// writes, so a cached value has to change only together with its hardware write.
          /// </summary>
          FE2LOLockedSelectEnum m_2LOLocked;
          ExtendInputSelectEnum m_ExtendInput;

          /// <summary>
          /// Null until Bind looks them up by name. The attenuator, preamp and cal route setters
          /// dereference them.
          /// </summary>
          Gain m_ElecAtten;
          Gain m_RFPreampGain;
          Gain m_UWPreampGain;
          /// <summary>
          /// Set to Closed by every CalInputRoute write that passes the change check.
          /// </summary>
          RFCalInputSwitch m_RFCalInputSwitch;
          /// <summary>
          /// Starts false. Only the MixFreqBandRoute setter sets it true, and only the
          /// RfBandChangedStatus setter can clear it.
          /// </summary>
          bool m_RfbandChangestatus;
          /// <summary>
          /// Starts as RFBand0, so SaveRfBand reads RFBand0 until the first real band change
          /// records the band that was active before it.
          /// </summary>
          MixFreqBandRouteSelectEnum m_rfband = MixFreqBandRouteSelectEnum.RFBand0;

          /// <summary>
          /// There is one static field per ordered pair of different bands, 6 per source band and
          /// 42 in all, matching the off-diagonal slots of the coefficient array. Bind stores each
          /// new subscription here, and a later Bind on any instance replaces the stored delegate.
          /// </summary>
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient0To1;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient0To2;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient0To3;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient0To4;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient0To5;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient0To6;


          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient1To0;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient1To2;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient1To3;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient1To4;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient1To5;
          static BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient1To6;


          /// <summary>
          /// Same delegate type as the fields above, written with its full namespace.
          /// </summary>
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient2To0;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient2To1;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient2To3;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient2To4;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient2To5;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient2To6;


          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient3To0;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient3To1;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient3To2;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient3To4;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient3To5;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient3To6;


          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient4To0;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient4To1;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient4To2;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient4To3;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient4To5;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient4To6;

          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient5To0;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient5To1;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient5To2;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient5To3;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient5To4;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient5To6;

          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient6To0;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient6To1;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient6To2;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient6To3;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient6To4;
          static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_BandTailingCoefficient6To5;

        // Constructor _________________________________

	    public SAFrontEndLite()
        {
            // The container is static, so all instances share it, and each new instance replaces
            // the array and drops every coefficient received so far. It holds 7 x 7 slots,
            // addressed as from * 7 + to over bands 0 (RFBand0) to 6 (UWBand6).
            m_BandTailingCoefficientContainer = new BandTailingCoefficient[49];

            // Every slot is filled up front so the change handlers never see a null entry.
            for (int i = 0; i < m_BandTailingCoefficientContainer.Length; i++)
            {
                // A slot whose calibration file never reports a row keeps the values set by
                // BandTailingCoefficient's parameterless constructor.
                m_BandTailingCoefficientContainer[i] = new BandTailingCoefficient();
            }

            // The preamp band list depends only on the installed options, so it is built once
            // here.
            SetPreampEnabledBandList();
        }


        //____________________________________________
          public override FESignalRoute.ElecAttenRouteSelectEnum ElecAttenRoute
          {
            get
            {
                // Returns the cached route without reading the hardware.
                return m_ElecAttenRoute;
            }

            set
            {

                // The route is stored before any hardware access. The bypass branch below
                // dereferences m_ElecAtten with no null check, so Bind must have run before bypass
                // is selected.
                m_ElecAttenRoute = value;

                // Bypass forces the attenuator hardware to its minimum, but m_ElecAttenValueInDB
                // keeps its old value. The ElecAttenValueInDB getter can therefore differ from the
                // hardware until it is set again.
                if (value == FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass)
                {
                    // The comparison avoids a redundant write when the attenuator is already at
                    // minimum. Leaving bypass restores nothing, and the attenuator stays at
                    // minimum until ElecAttenValueInDB is assigned again.
                    if (m_ElecAtten.CurrentValueInDB != m_ElecAtten.MinValueInDB)
                        m_ElecAtten.CurrentValueInDB = m_ElecAtten.MinValueInDB;//ElecAttenVlueInDB
                }
            }
          }

        //____________________________________________
          public override double ElecAttenValueInDB
          {
              get
              {
                  // Returns the last accepted request after clamping, not a hardware readback.
                  return m_ElecAttenValueInDB;
              }
              set
              {
                  // Until Bind has supplied m_ElecAtten, a write is silently dropped and the
                  // stored value stays unchanged.
                  if (m_ElecAtten != null)
                  {
                      // The value is clamped into [MinValueInDB, MaxValueInDB] before it is
                      // stored. For example, with a 0 to 30 dB attenuator a request of 45 dB is
                      // stored and applied as 30.
                      if (value > m_ElecAtten.MaxValueInDB)
                      {
                          value = m_ElecAtten.MaxValueInDB;
                      }
                      // The minimum test runs after the maximum test, so a value below the range
                      // is raised to MinValueInDB. For example, -5 dB on a 0 to 30 dB attenuator
                      // becomes 0.
                      if (value < m_ElecAtten.MinValueInDB)
                      {
                          value = m_ElecAtten.MinValueInDB;
                      }
                     
                      m_ElecAttenValueInDB = value;
                      
                      // The hardware is written even when ElecAttenRoute is bypass, so assigning a
                      // value then moves the attenuator off its minimum while the route still
                      // reads as bypass.
                      m_ElecAtten.CurrentValueInDB = m_ElecAttenValueInDB;
                  }
              }
          }


        //____________________________________________
          public override FESignalRoute.PreampRouteSelectEnum PreampRoute
          {
              get 
              {
                  // Returns the cached route. Neither gain block is read back.
                  return m_PreampRoute;
              }
              set 
              {   
                  // The route is stored first so that the MixFreqBandRoute setter can reapply it
                  // on the next band change, even when this call writes only the other path's gain
                  // block.
                  m_PreampRoute = value;
                  // The preamp route maps onto a different gain block depending on the current
                  // band. Only the block for the active band is written, using the cached
                  // m_MixFreqBandRoute and not a latch read.
                  if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0)
                  {
                      // InvalidBand also takes this branch, so after a band readback that matches
                      // no known value, a preamp route change goes to the UW gain block.
                      switch (m_PreampRoute)
                      {
                          case FESignalRoute.PreampRouteSelectEnum.Preamp:
                              // Preamp on a UW band sets the UW gain to its maximum and leaves
                              // m_RFPreampGain unchanged.
                              m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MaxValueInDB; 
                              break;
                          // On the UW path RFPreampOnly behaves the same as PreampBypass, with
                          // minimum UW gain.
                          case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly:
                              m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MinValueInDB;
                              break;
                          case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                              m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MinValueInDB; 
                              break;
                      }
				  }
                  else
                  {
                      // Only RFBand0 reaches this branch, so only m_RFPreampGain is written here.
                      switch (m_PreampRoute)
                      {
                          case FESignalRoute.PreampRouteSelectEnum.Preamp:
                              m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB;
                              break;

                          // On RFBand0 Preamp and RFPreampOnly both give maximum RF preamp gain.
                          case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly:
                              m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB;
                              break;

                          case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                              // Leaving the preamp bypassed also clears PreAmpLowFlag, but only on
                              // the RFBand0 path.
                              if (PreAmpLowFlag)
                              {
                                  // This class never sets PreAmpLowFlag. It only clears it here,
                                  // before the RF gain is dropped to minimum.
                                  PreAmpLowFlag = false;
                              }
                              m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MinValueInDB;
                              break;
                      }
                  }
              }
          }
       
        
        //____________________________________________       
          public override MixFreqBandRouteSelectEnum MixFreqBandRoute
          {
            get 
            {
                // Reads the band back from the latch rather than trusting m_MixFreqBandRoute, so
                // the cached field is refreshed on every get.
                UInt32 aFreqBandRoute=0;
                // Get fills aFreqBandRoute by reference. If it leaves the starting 0 in place,
                // none of the comparisons match and the getter returns InvalidBand.
                RFBandControlLatch.Get(ref aFreqBandRoute);
				// The raw values compared here must match the ones the setter writes to
				// RFBandControlLatch. A value matching none of them reads as InvalidBand instead
				// of throwing.
				if (aFreqBandRoute == 999)              //UWBand1
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand1;
                }
                else if (aFreqBandRoute == 963)         //UWBand2
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand2;
                }
                else if (aFreqBandRoute == 437)         //UWBand3
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand3;
                }
                else if (aFreqBandRoute == 947)         //UWBand4
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand4;
                }
                else if (aFreqBandRoute == 217)         //UWBand5
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand5;
                }
                else if (aFreqBandRoute == 92)          //UWBand6
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand6;
                }
                else if (aFreqBandRoute == 703)         //RFBand0
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
                }
                else
                {
                    // InvalidBand is also stored in m_MixFreqBandRoute, which the PreampRoute and
                    // band setters then treat as a non-RFBand0 band.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.InvalidBand;
                }                          
                // Because the getter rewrites m_MixFreqBandRoute, reading this property can change
                // which gain block a later PreampRoute assignment writes.
                return m_MixFreqBandRoute; 
            }
            // The steps run in this order: read the old band from the hardware, cache the request,
            // write the latches only when the band changed, then always reapply the preamp gain
            // for the new band's path.
            set 
            {
                //Save old RF band data start 2013-10-08
                MixFreqBandRouteSelectEnum aRfband = MixFreqBandRouteSelectEnum.RFBand0;
                
                // This goes through the getter, so the previous band comes from the hardware
                // latch. A latch holding an unknown value gives InvalidBand here, which then
                // counts as a change.
                aRfband = MixFreqBandRoute;
                // The request is cached before any latch write, so the gain tail below follows the
                // requested band and not a fresh hardware readback.
                m_MixFreqBandRoute = value;               
                // The latches are written only when the band actually changes. Setting the same
                // band again skips the hardware writes but still reapplies the preamp gain below.
                if (aRfband != value)
                {
                    // SaveRfBand keeps the band that was active before this change.
                    // RfBandChangedStatus is raised here and is never cleared by this class, so
                    // the consumer has to reset it.
                    SaveRfBand = aRfband;
					// InvalidBand, or any value without a case, writes no latch but still sets
					// RfBandChangedStatus and stores the value in m_MixFreqBandRoute.
					switch (m_MixFreqBandRoute)
                    {
                        // Worked example: the hardware reads back RFBand0 and UWBand3 is requested
                        // with PreampRoute set to Preamp. The two differ, so SaveRfBand becomes
                        // RFBand0, the UWBand3 case writes its band code and LO/IF band 6, and
                        // RfBandChangedStatus turns true. The tail then sets m_UWPreampGain to its
                        // maximum.
                        case MixFreqBandRouteSelectEnum.RFBand0:           //RFBand0
                            RFBandControlLatch.Set(703, false);
                            // RFBand0 selects LO/IF band 1, and every UW band shares LO/IF band 6.
                            RFLOIFBandControlLatch.Set(1, false);
                            break;
                        case MixFreqBandRouteSelectEnum.UWBand1:          //SW-UWBand1
                            RFBandControlLatch.Set(999, false);
                            RFLOIFBandControlLatch.Set(6, false);
                            break;
                        case MixFreqBandRouteSelectEnum.UWBand2:          //SW-UWBand2
                            RFBandControlLatch.Set(963, false);
                            RFLOIFBandControlLatch.Set(6, false);
                            break;
                        case MixFreqBandRouteSelectEnum.UWBand3:          //SW-UWBand3 
                            RFBandControlLatch.Set(437, false);
                            RFLOIFBandControlLatch.Set(6, false);
                            break;
                        case MixFreqBandRouteSelectEnum.UWBand4:          //SW-UWBand4 
                            RFBandControlLatch.Set(947, false);
                            RFLOIFBandControlLatch.Set(6, false);
                            break;
                        case MixFreqBandRouteSelectEnum.UWBand5:          //SW-UWBand5
                            RFBandControlLatch.Set(217, false);
                            RFLOIFBandControlLatch.Set(6, false);
                            break;
                        case MixFreqBandRouteSelectEnum.UWBand6:          //SW-UWBand6 
                            RFBandControlLatch.Set(92, false);
                            RFLOIFBandControlLatch.Set(6, false);
                            break;
                    }
                    // The flag is raised after both latch writes. If the band changes twice before
                    // the consumer resets it, the flag stays true and SaveRfBand holds only the
                    // band before the latest change.
                    RfBandChangedStatus = true;
				}

                // The preamp gain has to be reapplied after a band switch because RFBand0 uses
                // m_RFPreampGain while every other band uses m_UWPreampGain. The gain of the other
                // path is left as it was.
                if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0)
                {
                    // This tail uses the cached m_PreampRoute, so a route chosen earlier through
                    // PreampRoute is carried onto the new band. It also needs both gain blocks
                    // from Bind, and it runs even when the band did not change.
                    switch (m_PreampRoute)
                    {
                        case FESignalRoute.PreampRouteSelectEnum.Preamp:
                            m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MaxValueInDB;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly:
                            m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MinValueInDB;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                            m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MinValueInDB;
                            break;
                    }
                }
                else
                {
                    switch (m_PreampRoute)
                    {
                        case FESignalRoute.PreampRouteSelectEnum.Preamp:
                            m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB;
                            break;
                        // RFPreampOnly gives maximum gain on this path, the same mapping the
                        // PreampRoute setter uses for RFBand0.
                        case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly:
                            m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                            m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MinValueInDB;
                            break;
                    }
				}
            }
          }


        //____________________________________________
          public FETGCalSelectEnum CalInputRoute
          {
            get 
            {
                // Returns the cached route. RFCalTGLatch is not read back.
                return m_TGCalRoute; 
            }

            set 
            {
                // m_sync forces the latch to be rewritten even when the value is unchanged, so
                // hardware and cached state can be brought back into step.
                if(value != m_TGCalRoute || m_sync == true)
                {
	                // A value outside the enum that is cast in takes the default case and writes
	                // 0, but it is still stored in m_TGCalRoute as it stands.
	                switch(value)
	                {
	                      case FETGCalSelectEnum.CalInput:
                              RFCalTGLatch.Set(1,false);
	                          break;
	                      case FETGCalSelectEnum.TGInput:
	                      // Any value other than CalInput is treated as TGInput.
	                      default:
                              RFCalTGLatch.Set(0,false);
	                          break;
	                }
	                // The cache is updated only after the latch write returns. If Set throws,
	                // m_TGCalRoute keeps its old value and the next assignment of the same value
	                // writes the latch again.
	                m_TGCalRoute = value; 
	                // The cal input switch is closed on every write that passes the check,
	                // whichever route was chosen.
	                m_RFCalInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                }
            }
          }




        //____________________________________________ 
          public FE2LOLockedSelectEnum RFSecondLOLocked
          {
            get 
            {
                // Returns the cached state. RF2LOLatch is not read back.
                return m_2LOLocked; 
            }

            set 
            {
                // Like the other selectors, this writes only on change unless m_sync is set.
                if(value != m_2LOLocked || m_sync == true)
                {
	                // A value outside the enum takes the locking path and is stored as it stands,
	                // so the getter can return a value that matches neither member.
	                switch(value)
	                {
	                      case FE2LOLockedSelectEnum.Unlocked:
                              RF2LOLatch.Set(0, false);
	                          break;
	                      case FE2LOLockedSelectEnum.Locked:
	                      // Any value other than Unlocked takes the locking path. That path writes
	                      // the three values to RF2LOLatch in this order, while unlocking writes a
	                      // single 0.
	                      default:
                              RF2LOLatch.Set(147, false);
                              RF2LOLatch.Set(2097457, false);
                              RF2LOLatch.Set(16, false);
	                          break;
	                }
	                // The cached state changes only after every write has returned. An exception
	                // partway through the locking sequence leaves m_2LOLocked at its old value, so
	                // a later assignment repeats the whole sequence.
	                m_2LOLocked = value; 
                }
            }
          }


        //____________________________________________ 
          public ExtendInputSelectEnum ExtendInput
          {
            get
            {
                // Returns the cached state. The latch is not read back.
                return m_ExtendInput;
            }

            set
            {
                // m_sync forces the latch write even when ExtendInput is unchanged.
                if (value != m_ExtendInput || m_sync == true)
                {
                    switch (value)
                    {
                        case ExtendInputSelectEnum.ExtendInputEnabled:
                            RFExtendInputSwitchLatch.Set(0, false);
                            break;
                        case ExtendInputSelectEnum.ExtendInputDisabled:
                        // Enabled writes 0 and everything else writes 1, so the latch level is the
                        // inverse of the enabled state.
                        default:
                            RFExtendInputSwitchLatch.Set(1, false);
                            break;
                    }
                    // The cache is updated after the latch write, so a Set that throws leaves
                    // m_ExtendInput unchanged and the next assignment retries the write.
                    m_ExtendInput = value;
                }
            }
          }


        //_____________________________________________  
          public virtual MixFreqBandRouteSelectEnum SaveRfBand
          {
              get
              {
                  return m_rfband;
              }
              set
              {
                  // Virtual, and the MixFreqBandRoute setter assigns the previous band through
                  // this property, so an override sees every recorded band.
                  m_rfband = value;
              }
          }

          //_______________________________________
          public virtual bool RfBandChangedStatus
          {
              get
              {
                  return m_RfbandChangestatus;
              }
              set
              {
                  // Virtual like SaveRfBand. The band setter raises the flag through this
                  // property, so an override is called on each real band change, and a consumer
                  // resets it through the same property.
                  m_RfbandChangestatus = value;
              }
          }

        // Operation([ _____________________________________
          public override void Bind(HardwareManager hwMgr)    // Hardware re-maping
          {
            // *** Build hardware mapping***
	        RFControlAllLatch.Bind(hwMgr);

			// The latches are bound before the gain lookups and the calibration subscriptions.
			// None of the setters can reach hardware until this method has run.
			RFInputCalSwitchLatch.Bind(hwMgr);
            RFCalTGLatch.Bind(hwMgr);

			RFATTControl20dBLatch.Bind(hwMgr);
			RFATTControl16dBLatch.Bind(hwMgr);
			RFATTControl8dBLatch.Bind(hwMgr);
			RFATTControl4dBLatch.Bind(hwMgr);
			RFATTControl2dBLatch.Bind(hwMgr);
			RFATTControl1dBLatch.Bind(hwMgr);
			RFATTControlLatch.Bind(hwMgr);
			RFPreampControlLatch.Bind(hwMgr);
			// RFBandControlLatch has to be bound before MixFreqBandRoute is used, because the
			// getter, and therefore the setter's change check, read it.
			RFBandControlLatch.Bind(hwMgr);
            RFLOIFBandControlLatch.Bind(hwMgr);

            // RF2LOLatch and RFExtendInputSwitchLatch must be bound before Init, which writes both
            // of them.
            RF2LOLatch.Bind(hwMgr);
            RFExtendInputSwitchLatch.Bind(hwMgr);
            RFSwitchAllLatch.Bind(hwMgr);
	  

  	        // These lookups use "as", so a missing or mistyped hardware entry leaves the field
  	        // null. The preamp and attenuator members above then fail or silently do nothing.
  	        m_ElecAtten = hwMgr.GetHardware("ElecAttenuator") as Gain;
		    // Each string has to match the name under which the HardwareManager holds the object.
		    // The PreampRoute and MixFreqBandRoute setters dereference both preamp gains.
		    m_RFPreampGain = hwMgr.GetHardware("RFPreampGain") as Gain;
			m_UWPreampGain = hwMgr.GetHardware("UWPreampGain") as Gain;
			// The CalInputRoute setter sets this switch to Closed on every write that passes its
			// check, so Bind has to supply it before Init.
			m_RFCalInputSwitch = hwMgr.GetHardware("RFCalInputSwitch") as RFCalInputSwitch;

            
            // Each transition file updates its own slot in m_BandTailingCoefficientContainer when
            // a row changes. A file the factory does not return is skipped, and that slot keeps
            // its default coefficients.
            BasicCalFile fileBand0ToBand1 = AlignDataFactory.Instance.GetCalFile("RFBand0ToUWBand1") as BasicCalFile;
            if (fileBand0ToBand1 != null)
            {
                // The delegate is kept in a static field, but the subscription is made with +=.
                // Calling Bind again adds another handler to the same file.
                fileBand0ToBand1.ItemChanged += (sm_BandTailingCoefficient0To1 = new BasicCalFile.ItemChangedEventHandler(RFBand0ToUWBand1RowChanged));
            }
            // The remaining RFBand0 files follow the same pattern: RFBand0ToUWBandN feeds slot N,
            // giving slots 1 to 6 for row 0.
            BasicCalFile fileBand0ToBand2 = AlignDataFactory.Instance.GetCalFile("RFBand0ToUWBand2") as BasicCalFile;
            if (fileBand0ToBand2 != null)
            {
                // The file's event holds a delegate whose target is this instance, so the instance
                // stays reachable for as long as the file does.
                fileBand0ToBand2.ItemChanged += (sm_BandTailingCoefficient0To2 = new BasicCalFile.ItemChangedEventHandler(RFBand0ToUWBand2RowChanged));
            }
            BasicCalFile fileBand0ToBand3 = AlignDataFactory.Instance.GetCalFile("RFBand0ToUWBand3") as BasicCalFile;
            if (fileBand0ToBand3 != null)
            {
                fileBand0ToBand3.ItemChanged += (sm_BandTailingCoefficient0To3 = new BasicCalFile.ItemChangedEventHandler(RFBand0ToUWBand3RowChanged));
            }
            BasicCalFile fileBand0ToBand4 = AlignDataFactory.Instance.GetCalFile("RFBand0ToUWBand4") as BasicCalFile;
            if (fileBand0ToBand4 != null)
            {
                fileBand0ToBand4.ItemChanged += (sm_BandTailingCoefficient0To4 = new BasicCalFile.ItemChangedEventHandler(RFBand0ToUWBand4RowChanged));
            }
            BasicCalFile fileBand0ToBand5 = AlignDataFactory.Instance.GetCalFile("RFBand0ToUWBand5") as BasicCalFile;
            if (fileBand0ToBand5 != null)
            {
                fileBand0ToBand5.ItemChanged += (sm_BandTailingCoefficient0To5 = new BasicCalFile.ItemChangedEventHandler(RFBand0ToUWBand5RowChanged));
            }
            BasicCalFile fileBand0ToBand6 = AlignDataFactory.Instance.GetCalFile("RFBand0ToUWBand6") as BasicCalFile;
            if (fileBand0ToBand6 != null)
            {
                fileBand0ToBand6.ItemChanged += (sm_BandTailingCoefficient0To6 = new BasicCalFile.ItemChangedEventHandler(RFBand0ToUWBand6RowChanged));
            }


            // Files whose names start with UWBand1 feed row 1 of the array: slots 7 and 9 to 13.
            BasicCalFile fileBand1ToBand0 = AlignDataFactory.Instance.GetCalFile("UWBand1ToRFBand0") as BasicCalFile;
            if (fileBand1ToBand0 != null)
            {
                fileBand1ToBand0.ItemChanged += (sm_BandTailingCoefficient1To0 = new BasicCalFile.ItemChangedEventHandler(UWBand1ToRFBand0RowChanged));
            }
           
            BasicCalFile fileBand1ToBand2 = AlignDataFactory.Instance.GetCalFile("UWBand1ToUWBand2") as BasicCalFile;
            if (fileBand1ToBand2 != null)
            {
                fileBand1ToBand2.ItemChanged += (sm_BandTailingCoefficient1To2 = new BasicCalFile.ItemChangedEventHandler(UWBand1ToUWBand2RowChanged));
            }
            BasicCalFile fileBand1ToBand3 = AlignDataFactory.Instance.GetCalFile("UWBand1ToUWBand3") as BasicCalFile;
            if (fileBand1ToBand3 != null)
            {
                fileBand1ToBand3.ItemChanged += (sm_BandTailingCoefficient1To3 = new BasicCalFile.ItemChangedEventHandler(UWBand1ToUWBand3RowChanged));
            }
            BasicCalFile fileBand1ToBand4 = AlignDataFactory.Instance.GetCalFile("UWBand1ToUWBand4") as BasicCalFile;
            if (fileBand1ToBand4 != null)
            {
                fileBand1ToBand4.ItemChanged += (sm_BandTailingCoefficient1To4 = new BasicCalFile.ItemChangedEventHandler(UWBand1ToUWBand4RowChanged));
            }
            BasicCalFile fileBand1ToBand5 = AlignDataFactory.Instance.GetCalFile("UWBand1ToUWBand5") as BasicCalFile;
            if (fileBand1ToBand5 != null)
            {
                fileBand1ToBand5.ItemChanged += (sm_BandTailingCoefficient1To5 = new BasicCalFile.ItemChangedEventHandler(UWBand1ToUWBand5RowChanged));
            }
            BasicCalFile fileBand1ToBand6 = AlignDataFactory.Instance.GetCalFile("UWBand1ToUWBand6") as BasicCalFile;
            if (fileBand1ToBand6 != null)
            {
                fileBand1ToBand6.ItemChanged += (sm_BandTailingCoefficient1To6 = new BasicCalFile.ItemChangedEventHandler(UWBand1ToUWBand6RowChanged));
            }
            
            // UWBand2 source files feed slots 14, 15 and 17 to 20.
            BasicCalFile fileBand2ToBand0 = AlignDataFactory.Instance.GetCalFile("UWBand2ToRFBand0") as BasicCalFile;
            if (fileBand2ToBand0 != null)
            {
                fileBand2ToBand0.ItemChanged += (sm_BandTailingCoefficient2To0 = new BasicCalFile.ItemChangedEventHandler(UWBand2ToRFBand0RowChanged));
            }
            BasicCalFile fileBand2ToBand1 = AlignDataFactory.Instance.GetCalFile("UWBand2ToUWBand1") as BasicCalFile;
            if (fileBand2ToBand1 != null)
            {
                fileBand2ToBand1.ItemChanged += (sm_BandTailingCoefficient2To1 = new BasicCalFile.ItemChangedEventHandler(UWBand2ToUWBand1RowChanged));
            }
            BasicCalFile fileBand2ToBand3 = AlignDataFactory.Instance.GetCalFile("UWBand2ToUWBand3") as BasicCalFile;
            if (fileBand2ToBand3 != null)
            {
                fileBand2ToBand3.ItemChanged += (sm_BandTailingCoefficient2To3 = new BasicCalFile.ItemChangedEventHandler(UWBand2ToUWBand3RowChanged));
            }
            BasicCalFile fileBand2ToBand4 = AlignDataFactory.Instance.GetCalFile("UWBand2ToUWBand4") as BasicCalFile;
            if (fileBand2ToBand4 != null)
            {
                fileBand2ToBand4.ItemChanged += (sm_BandTailingCoefficient2To4 = new BasicCalFile.ItemChangedEventHandler(UWBand2ToUWBand4RowChanged));
            }
            BasicCalFile fileBand2ToBand5 = AlignDataFactory.Instance.GetCalFile("UWBand2ToUWBand5") as BasicCalFile;
            if (fileBand2ToBand5 != null)
            {
                fileBand2ToBand5.ItemChanged += (sm_BandTailingCoefficient2To5 = new BasicCalFile.ItemChangedEventHandler(UWBand2ToUWBand5RowChanged));
            }
            BasicCalFile fileBand2ToBand6 = AlignDataFactory.Instance.GetCalFile("UWBand2ToUWBand6") as BasicCalFile;
            if (fileBand2ToBand6 != null)
            {
                fileBand2ToBand6.ItemChanged += (sm_BandTailingCoefficient2To6 = new BasicCalFile.ItemChangedEventHandler(UWBand2ToUWBand6RowChanged));
            }

            // UWBand3 source files feed slots 21 to 23 and 25 to 27.
            BasicCalFile fileBand3ToBand0 = AlignDataFactory.Instance.GetCalFile("UWBand3ToRFBand0") as BasicCalFile;
            if (fileBand3ToBand0 != null)
            {
                fileBand3ToBand0.ItemChanged += (sm_BandTailingCoefficient3To0 = new BasicCalFile.ItemChangedEventHandler(UWBand3ToRFBand0RowChanged));
            }
            BasicCalFile fileBand3ToBand1 = AlignDataFactory.Instance.GetCalFile("UWBand3ToUWBand1") as BasicCalFile;
            if (fileBand3ToBand1 != null)
            {
                fileBand3ToBand1.ItemChanged += (sm_BandTailingCoefficient3To1 = new BasicCalFile.ItemChangedEventHandler(UWBand3ToUWBand1RowChanged));
            }
            BasicCalFile fileBand3ToBand2 = AlignDataFactory.Instance.GetCalFile("UWBand3ToUWBand2") as BasicCalFile;
            if (fileBand3ToBand2 != null)
            {
                fileBand3ToBand2.ItemChanged += (sm_BandTailingCoefficient3To2 = new BasicCalFile.ItemChangedEventHandler(UWBand3ToUWBand2RowChanged));
            }
            BasicCalFile fileBand3ToBand4 = AlignDataFactory.Instance.GetCalFile("UWBand3ToUWBand4") as BasicCalFile;
            if (fileBand3ToBand4 != null)
            {
                fileBand3ToBand4.ItemChanged += (sm_BandTailingCoefficient3To4 = new BasicCalFile.ItemChangedEventHandler(UWBand3ToUWBand4RowChanged));
            }
            BasicCalFile fileBand3ToBand5 = AlignDataFactory.Instance.GetCalFile("UWBand3ToUWBand5") as BasicCalFile;
            if (fileBand3ToBand5 != null)
            {
                fileBand3ToBand5.ItemChanged += (sm_BandTailingCoefficient3To5 = new BasicCalFile.ItemChangedEventHandler(UWBand3ToUWBand5RowChanged));
            }
            BasicCalFile fileBand3ToBand6 = AlignDataFactory.Instance.GetCalFile("UWBand3ToUWBand6") as BasicCalFile;
            if (fileBand3ToBand6 != null)
            {
                fileBand3ToBand6.ItemChanged += (sm_BandTailingCoefficient3To6 = new BasicCalFile.ItemChangedEventHandler(UWBand3ToUWBand6RowChanged));
            }

            // UWBand4 source files feed slots 28 to 31, 33 and 34.
            BasicCalFile fileBand4ToBand0 = AlignDataFactory.Instance.GetCalFile("UWBand4ToRFBand0") as BasicCalFile;
            if (fileBand4ToBand0 != null)
            {
                fileBand4ToBand0.ItemChanged += (sm_BandTailingCoefficient4To0 = new BasicCalFile.ItemChangedEventHandler(UWBand4ToRFBand0RowChanged));
            }
            BasicCalFile fileBand4ToBand1 = AlignDataFactory.Instance.GetCalFile("UWBand4ToUWBand1") as BasicCalFile;
            if (fileBand4ToBand1 != null)
            {
                fileBand4ToBand1.ItemChanged += (sm_BandTailingCoefficient4To1 = new BasicCalFile.ItemChangedEventHandler(UWBand4ToUWBand1RowChanged));
            }
            BasicCalFile fileBand4ToBand2 = AlignDataFactory.Instance.GetCalFile("UWBand4ToUWBand2") as BasicCalFile;
            if (fileBand4ToBand2 != null)
            {
                fileBand4ToBand2.ItemChanged += (sm_BandTailingCoefficient4To2 = new BasicCalFile.ItemChangedEventHandler(UWBand4ToUWBand2RowChanged));
            }
            BasicCalFile fileBand4ToBand3 = AlignDataFactory.Instance.GetCalFile("UWBand4ToUWBand3") as BasicCalFile;
            if (fileBand4ToBand3 != null)
            {
                fileBand4ToBand3.ItemChanged += (sm_BandTailingCoefficient4To3 = new BasicCalFile.ItemChangedEventHandler(UWBand4ToUWBand3RowChanged));
            }
            BasicCalFile fileBand4ToBand5 = AlignDataFactory.Instance.GetCalFile("UWBand4ToUWBand5") as BasicCalFile;
            if (fileBand4ToBand5 != null)
            {
                fileBand4ToBand5.ItemChanged += (sm_BandTailingCoefficient4To5 = new BasicCalFile.ItemChangedEventHandler(UWBand4ToUWBand5RowChanged));
            }
            BasicCalFile fileBand4ToBand6 = AlignDataFactory.Instance.GetCalFile("UWBand4ToUWBand6") as BasicCalFile;
            if (fileBand4ToBand6 != null)
            {
                fileBand4ToBand6.ItemChanged += (sm_BandTailingCoefficient4To6 = new BasicCalFile.ItemChangedEventHandler(UWBand4ToUWBand6RowChanged));
            }
            // UWBand5 source files feed slots 35 to 39 and 41.
            BasicCalFile fileBand5ToBand0 = AlignDataFactory.Instance.GetCalFile("UWBand5ToRFBand0") as BasicCalFile;
            if (fileBand5ToBand0 != null)
            {
                fileBand5ToBand0.ItemChanged += (sm_BandTailingCoefficient5To0 = new BasicCalFile.ItemChangedEventHandler(UWBand5ToRFBand0RowChanged));
            }
            BasicCalFile fileBand5ToBand1 = AlignDataFactory.Instance.GetCalFile("UWBand5ToUWBand1") as BasicCalFile;
            if (fileBand5ToBand1 != null)
            {
                fileBand5ToBand1.ItemChanged += (sm_BandTailingCoefficient5To1 = new BasicCalFile.ItemChangedEventHandler(UWBand5ToUWBand1RowChanged));
            }
            BasicCalFile fileBand5ToBand2 = AlignDataFactory.Instance.GetCalFile("UWBand5ToUWBand2") as BasicCalFile;
            if (fileBand5ToBand2 != null)
            {
                fileBand5ToBand2.ItemChanged += (sm_BandTailingCoefficient5To2 = new BasicCalFile.ItemChangedEventHandler(UWBand5ToUWBand2RowChanged));
            }
            BasicCalFile fileBand5ToBand3 = AlignDataFactory.Instance.GetCalFile("UWBand5ToUWBand3") as BasicCalFile;
            if (fileBand5ToBand3 != null)
            {
                fileBand5ToBand3.ItemChanged += (sm_BandTailingCoefficient5To3 = new BasicCalFile.ItemChangedEventHandler(UWBand5ToUWBand3RowChanged));
            }
            BasicCalFile fileBand5ToBand4 = AlignDataFactory.Instance.GetCalFile("UWBand5ToUWBand4") as BasicCalFile;
            if (fileBand5ToBand4 != null)
            {
                fileBand5ToBand4.ItemChanged += (sm_BandTailingCoefficient5To4 = new BasicCalFile.ItemChangedEventHandler(UWBand5ToUWBand4RowChanged));
            }
            BasicCalFile fileBand5ToBand6 = AlignDataFactory.Instance.GetCalFile("UWBand5ToUWBand6") as BasicCalFile;
            if (fileBand5ToBand6 != null)
            {
                fileBand5ToBand6.ItemChanged += (sm_BandTailingCoefficient5To6 = new BasicCalFile.ItemChangedEventHandler(UWBand5ToUWBand6RowChanged));
            }


            // UWBand6 source files feed slots 42 to 47, which completes the 42 subscriptions.
            BasicCalFile fileBand6ToBand0 = AlignDataFactory.Instance.GetCalFile("UWBand6ToRFBand0") as BasicCalFile;
            if (fileBand6ToBand0 != null)
            {
                fileBand6ToBand0.ItemChanged += (sm_BandTailingCoefficient6To0 = new BasicCalFile.ItemChangedEventHandler(UWBand6ToRFBand0RowChanged));
            }
            BasicCalFile fileBand6ToBand1 = AlignDataFactory.Instance.GetCalFile("UWBand6ToUWBand1") as BasicCalFile;
            if (fileBand6ToBand1 != null)
            {
                fileBand6ToBand1.ItemChanged += (sm_BandTailingCoefficient6To1 = new BasicCalFile.ItemChangedEventHandler(UWBand6ToUWBand1RowChanged));
            }
            BasicCalFile fileBand6ToBand2 = AlignDataFactory.Instance.GetCalFile("UWBand6ToUWBand2") as BasicCalFile;
            if (fileBand6ToBand2 != null)
            {
                fileBand6ToBand2.ItemChanged += (sm_BandTailingCoefficient6To2 = new BasicCalFile.ItemChangedEventHandler(UWBand6ToUWBand2RowChanged));
            }
            BasicCalFile fileBand6ToBand3 = AlignDataFactory.Instance.GetCalFile("UWBand6ToUWBand3") as BasicCalFile;
            if (fileBand6ToBand3 != null)
            {
                fileBand6ToBand3.ItemChanged += (sm_BandTailingCoefficient6To3 = new BasicCalFile.ItemChangedEventHandler(UWBand6ToUWBand3RowChanged));
            }
            BasicCalFile fileBand6ToBand4 = AlignDataFactory.Instance.GetCalFile("UWBand6ToUWBand4") as BasicCalFile;
            if (fileBand6ToBand4 != null)
            {
                fileBand6ToBand4.ItemChanged += (sm_BandTailingCoefficient6To4 = new BasicCalFile.ItemChangedEventHandler(UWBand6ToUWBand4RowChanged));
            }
            BasicCalFile fileBand6ToBand5 = AlignDataFactory.Instance.GetCalFile("UWBand6ToUWBand5") as BasicCalFile;
            if (fileBand6ToBand5 != null)
            {
                fileBand6ToBand5.ItemChanged += (sm_BandTailingCoefficient6To5 = new BasicCalFile.ItemChangedEventHandler(UWBand6ToUWBand5RowChanged));
            }
            
		}

        /// <summary>
        /// Bind must run first, because the three setters below write latches and CalInputRoute
        /// also sets m_RFCalInputSwitch.
        /// </summary>
        public override void Init()
        {
            // Init assigns through the properties, so each selector writes its latch only if the
            // value differs from the current field or m_sync is set.
            RFSecondLOLocked = FE2LOLockedSelectEnum.Locked;
            // Trace on a fresh instance: m_2LOLocked was Unlocked, so the line above ran the
            // three-write locking sequence. m_ExtendInput was ExtendInputEnabled, so this line
            // writes 1 to RFExtendInputSwitchLatch.
            ExtendInput = ExtendInputSelectEnum.ExtendInputDisabled;
            // m_TGCalRoute was TGInput, so this writes 1 to RFCalTGLatch and closes the cal input
            // switch. Band, preamp route and attenuation are not set by Init.
            CalInputRoute = FETGCalSelectEnum.CalInput;
        }

          //_________________________________________
          public override void ResetSweep()
          {
          }

          //_______________________________
          public override void ReadCalFile(int fileN, BasicCalFile file)
          {
          }

          //_______________________________
          public override void WriteCalFile(int fileN, BasicCalFile file)
          {
          }

          //_____________________________________________
          public override void SetPreampEnabledBandList()
          {
              // The list is reused and cleared rather than replaced, so callers holding a
              // reference see the rebuilt content.
              if (m_PreampEnabledBandList == null)
              {
                  // The constructor calls this method, so the list exists as soon as the object
                  // does.
                  m_PreampEnabledBandList = new ArrayList();
              }
              else
              {
                  m_PreampEnabledBandList.Clear();
              }

              // The options singleton is read at call time. Calling this method again after the
              // options change rebuilds the list from scratch.
              PathModelOptions pathModelOptions = PathModelOptions.Instance;

              // Without option P07 the list stays empty, so no band is marked as preamp-enabled.
              if (pathModelOptions.IsOption("P07")==true)
              {
                  // UwBands, only have preamp option
                  m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand6);
                  // The bands are added from UWBand6 down to UWBand1, and RFBand0 is never added.
                  m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand5);
                  m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
                  m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
                  m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                  m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
              }
          }
          
        #region "update RUN time data into data coefficient dictionary"
          /// <summary>
          /// Copies one changed calibration row into the coefficient set. Rows 0 to 5 map to Amp1,
          /// Amp2, t1, t2, K1 and K2 in that order, and any other index is ignored.
          /// </summary>
          private void GetBandCoefficientRowChanged(BandTailingCoefficient CoefficientData, CalFileChangedEventArgs e)
          {
              // Each event carries one row: e.Index picks the coefficient and e.Value supplies it.
              // The shared object in the static array is changed in place, so every reader of that
              // slot sees the new value.
              int aIndex = e.Index;
              double aValue = e.Value;

              // The tests are separate ifs, but each index matches at most one of them, so at most
              // one field changes per event. For example, Index 3 with Value 0.25 sets t2 to 0.25
              // and leaves the other five fields unchanged.
              if (aIndex == 0)
              {
                  CoefficientData.Amp1 = aValue;
              }

              if (aIndex == 1)
              {
                  CoefficientData.Amp2 = aValue;
              }

              if (aIndex == 2)
              {
                  CoefficientData.t1 = aValue;
              }

              if (aIndex == 3)
              {
                  CoefficientData.t2 = aValue;
              }

              if (aIndex == 4)
              {
                  CoefficientData.K1 = aValue;
              }

              if (aIndex == 5)
              {
                  CoefficientData.K2 = aValue;
              }
          }

        //_______________________________
          private void RFBand0ToUWBand1RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // Slot index is from * 7 + to. RFBand0 to UWBand1 is 0 * 7 + 1 = 1.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[1], e);
          }

        //_______________________________
          private void RFBand0ToUWBand2RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // RFBand0 to UWBand2 is 0 * 7 + 2 = 2.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[2], e);
          }

        //_______________________________
          private void RFBand0ToUWBand3RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // sender is not used. The slot is fixed by the file Bind attached this handler to.
              // Here it is 0 * 7 + 3 = 3.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[3], e);
          }

          //_______________________________
          private void RFBand0ToUWBand4RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // RFBand0 to UWBand4 is 0 * 7 + 4 = 4.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[4], e);
          }
          //_______________________________
          private void RFBand0ToUWBand5RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // RFBand0 to UWBand5 is 0 * 7 + 5 = 5.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[5], e);
          }

          //_______________________________
          private void RFBand0ToUWBand6RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // RFBand0 to UWBand6 is 0 * 7 + 6 = 6, the last slot of row 0.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[6], e);
          }

          //_______________________________
          private void UWBand1ToRFBand0RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand1 to RFBand0 is 1 * 7 + 0 = 7. Slot 8 (band 1 to itself) is never written,
              // and the same holds for slots 0, 16, 24, 32, 40 and 48.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[7], e);
          }

          //_______________________________
          private void UWBand1ToUWBand2RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand1 to UWBand2 is 1 * 7 + 2 = 9.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[9], e);
          }

          //_______________________________
          private void UWBand1ToUWBand3RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand1 to UWBand3 is 1 * 7 + 3 = 10.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[10], e);
          }

          //_______________________________
          private void UWBand1ToUWBand4RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand1 to UWBand4 is 1 * 7 + 4 = 11.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[11], e);
          }
          //_______________________________
          private void UWBand1ToUWBand5RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand1 to UWBand5 is 1 * 7 + 5 = 12.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[12], e);
          }

          //_______________________________
          private void UWBand1ToUWBand6RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand1 to UWBand6 is 1 * 7 + 6 = 13, the end of row 1.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[13], e);
          }

          //_______________________________
          private void UWBand2ToRFBand0RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand2 to RFBand0 is 2 * 7 + 0 = 14.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[14], e);
          }

          //_______________________________
          private void UWBand2ToUWBand1RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand2 to UWBand1 is 2 * 7 + 1 = 15.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[15], e);
          }

          //_______________________________
          private void UWBand2ToUWBand3RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand2 to UWBand3 is 2 * 7 + 3 = 17, which skips the unused slot 16.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[17], e);
          }

          //_______________________________
          private void UWBand2ToUWBand4RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand2 to UWBand4 is 2 * 7 + 4 = 18.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[18], e);
          }
          //_______________________________
          private void UWBand2ToUWBand5RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand2 to UWBand5 is 2 * 7 + 5 = 19.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[19], e);
          }

          //_______________________________
          private void UWBand2ToUWBand6RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand2 to UWBand6 is 2 * 7 + 6 = 20.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[20], e);
          }

          //_______________________________
          private void UWBand3ToRFBand0RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand3 to RFBand0 is 3 * 7 + 0 = 21, the start of row 3.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[21], e);
          }

          //_______________________________
          private void UWBand3ToUWBand1RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand3 to UWBand1 is 3 * 7 + 1 = 22.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[22], e);
          }

          //_______________________________
          private void UWBand3ToUWBand2RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand3 to UWBand2 is 3 * 7 + 2 = 23.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[23], e);
          }

          //_______________________________
          private void UWBand3ToUWBand4RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand3 to UWBand4 is 3 * 7 + 4 = 25, which skips the unused slot 24.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[25], e);
          }
          //_______________________________
          private void UWBand3ToUWBand5RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand3 to UWBand5 is 3 * 7 + 5 = 26.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[26], e);
          }

          //_______________________________
          private void UWBand3ToUWBand6RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand3 to UWBand6 is 3 * 7 + 6 = 27.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[27], e);
          }

          //_______________________________
          private void UWBand4ToRFBand0RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand4 to RFBand0 is 4 * 7 + 0 = 28.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[28], e);
          }

          //_______________________________
          private void UWBand4ToUWBand1RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand4 to UWBand1 is 4 * 7 + 1 = 29.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[29], e);
          }

          //_______________________________
          private void UWBand4ToUWBand2RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand4 to UWBand2 is 4 * 7 + 2 = 30.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[30], e);
          }

          //_______________________________
          private void UWBand4ToUWBand3RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand4 to UWBand3 is 4 * 7 + 3 = 31.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[31], e);
          }
          //_______________________________
          private void UWBand4ToUWBand5RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand4 to UWBand5 is 4 * 7 + 5 = 33, which skips the unused slot 32.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[33], e);
          }

          //_______________________________
          private void UWBand4ToUWBand6RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand4 to UWBand6 is 4 * 7 + 6 = 34.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[34], e);
          }

          //_______________________________
          private void UWBand5ToRFBand0RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand5 to RFBand0 is 5 * 7 + 0 = 35.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[35], e);
          }

          //_______________________________
          private void UWBand5ToUWBand1RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand5 to UWBand1 is 5 * 7 + 1 = 36.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[36], e);
          }

          //_______________________________
          private void UWBand5ToUWBand2RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand5 to UWBand2 is 5 * 7 + 2 = 37.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[37], e);
          }

          //_______________________________
          private void UWBand5ToUWBand3RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand5 to UWBand3 is 5 * 7 + 3 = 38.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[38], e);
          }

          //_______________________________
          private void UWBand5ToUWBand4RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand5 to UWBand4 is 5 * 7 + 4 = 39.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[39], e);
          }

          //_______________________________
          private void UWBand5ToUWBand6RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand5 to UWBand6 is 5 * 7 + 6 = 41, which skips the unused slot 40.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[41], e);
          }

          //_______________________________
          private void UWBand6ToRFBand0RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand6 to RFBand0 is 6 * 7 + 0 = 42.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[42], e);
          }

          //_______________________________
          private void UWBand6ToUWBand1RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand6 to UWBand1 is 6 * 7 + 1 = 43.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[43], e);
          }

          //_______________________________
          private void UWBand6ToUWBand2RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand6 to UWBand2 is 6 * 7 + 2 = 44.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[44], e);
          }

          //_______________________________
          private void UWBand6ToUWBand3RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand6 to UWBand3 is 6 * 7 + 3 = 45.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[45], e);
          }

          //_______________________________
          private void UWBand6ToUWBand4RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand6 to UWBand4 is 6 * 7 + 4 = 46.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[46], e);
          }
          //_______________________________
          private void UWBand6ToUWBand5RowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
          {
              // UWBand6 to UWBand5 is 6 * 7 + 5 = 47, and slot 48 is the unused band 6 to band 6
              // entry.
              GetBandCoefficientRowChanged(m_BandTailingCoefficientContainer[47], e);
          }
        #endregion
     }
}
