/*
 * Holds the instrument's identity and installed option codes in one process-wide instance, and
 * uses them to raise the limits in the hardware-capabilities calibration row. Build records the
 * path, model, options and serial number, derives the product family and creates an empty option
 * table. Bind fetches the OptionMap hardware object. Init then fills the table with a value per
 * known option code from that map, walks the installed options and writes raised frequency,
 * bandwidth, preamp, attenuator and reference limits back to the calibration file. The calls must
 * run in that order: Init does nothing before Build and reads the map set by Bind.
 */
using System;
using System.Collections;

using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
   public class PathModelOptions
   {
      /// <summary>
      /// Created lazily by the Instance getter and shared by every caller after that.
      /// </summary>
      static PathModelOptions m_Instance;

	   /// <summary>
	   /// Private so that Instance is the only way to obtain an object.
	   /// </summary>
	   private PathModelOptions()
      {
      }

      /// <summary>
      /// Lock object for the creation in Instance.
      /// </summary>
      static object m_SyncRoot = new Object();
      public static PathModelOptions Instance
      {
         get
         {
            // Double-checked creation: the outer test skips the lock once the instance exists, and
            // the inner test under the lock stops two threads that both saw null from each
            // creating an instance.
            if (m_Instance == null)
            {
               System.Threading.Monitor.Enter(m_SyncRoot);
               if (m_Instance == null)
                  m_Instance = new PathModelOptions();
               System.Threading.Monitor.Exit(m_SyncRoot);
            }

            return m_Instance;
         }
      }

      public string Path
      {
         get { return m_HadsPath; }
      }

      string m_HadsPath;
      /// <summary>
      /// Family derived by the converter from m_FamilyModel, which holds the raw family argument
      /// given to Build.
      /// </summary>
      string m_ProductFamily;
      string m_FamilyModel;
      string m_Model;
      string[] m_Options;
      /// <summary>
      /// Maps each known option code to its value from m_OptionMap; null until Build runs, and
      /// empty until Init fills it.
      /// </summary>
      Hashtable m_OptionKeys;
      OptionMap m_OptionMap;
      string m_SerialNumber;

      public void Build(string hadsPath, string family, string model, string[] options, string serialnumber)
      {
         m_HadsPath = hadsPath;
         m_FamilyModel = family;
         m_Model = model;
         m_Options = options;
         m_SerialNumber = serialnumber;

			// Sets the shared physics path only when none is set yet, so an earlier path is kept
			// over later Build calls.
			if(PhysicsPath.Instance.Path == null)
			{
				PhysicsPath.Instance.Path = hadsPath;
			}

			m_ProductFamily = PhysicsModelFamilyConverter.Instance.GetFamilyFromModel(m_FamilyModel);

         // Each Build discards any filled table, so Init must run again afterwards to refill it.
         m_OptionKeys = new Hashtable();
      }

      public string ProductFamilyModel
      {
         get { return m_FamilyModel; }
      }

      public string ProductFamily
      {
         get { return m_ProductFamily; }
      }

      public string Model
      {
         get { return m_Model; }
      }

      public string[] Options
      {
         get { return m_Options; }
      }

      public string SerialNumber
      {
         get { return m_SerialNumber; }
      }

      public void Bind(HardwareManager hwMgr)
      {
         // The as cast leaves m_OptionMap null when the object registered under this name is not
         // an OptionMap, and FillHashTable then fails on its first Add.
         m_OptionMap = hwMgr.GetHardware("OptionMap") as OptionMap;
      }

      public void Init()
      {
         // Does nothing if Build has not run, and the null check below then ends Init with no
         // change.
         FillHashTable();

         if (m_OptionKeys != null && m_Options != null)
         {
            HwCapabilitiesCalFile calFile = AlignDataFactory.Instance.GetCalFile("HWCapabilities") as HwCapabilitiesCalFile;
            HwCapabilitiesCalFile.HwCapabilitiesRow row = null;

            // A row is taken only when the file exists and reports RowFound; otherwise Init
            // returns and the calibration data is left untouched.
            if (calFile != null)
            {
               if (calFile.GetRow().RowFound)
               {
                  row = calFile.GetRow();
               }
            }

            if (row == null)
            {
               return;
            }

            // Each installed option that has a table entry is handled by the first predicate it
            // matches; codes absent from the table are ignored. Most branches only raise a limit,
            // so with 503 and 526 installed MaxFreq ends at the larger of their two map values,
            // whatever their order.
            for (int i = 0; i < m_Options.Length; i++)
            {
               if (m_OptionKeys.ContainsKey(m_Options[i].ToString()))
               {
                  if (IsFrequencyBreakOption(m_Options[i].ToString()))
                  {
                     if (row.MaxFreq < Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]))
                     {
                        row.MaxFreq = Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]);
                     }
                  }
                  else if (IsIFBwOption(m_Options[i].ToString()))
                  {
                     if (row.MaxIFBW < Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]))
                     {
                        row.MaxIFBW = Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]);
                     }
                     if (row.MaxBBIQ1ChBW < Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]))
                     {
                        row.MaxBBIQ1ChBW = Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]);
                     }
                  }
                  else if (IsBBIQBwOption(m_Options[i].ToString()))
                  {
                     if (row.MaxBBIQ1ChBW < Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]))
                     {
                        row.MaxBBIQ1ChBW = Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]);
                     }
                     // S40 also lifts MaxIFBW to at least the B25 value; FillHashTable always adds
                     // a B25 entry, so this lookup has a key.
                     if (row.MaxIFBW < Convert.ToDouble(m_OptionKeys["B25"]))
                     {
                        row.MaxIFBW = Convert.ToDouble(m_OptionKeys["B25"]);
                     }
                  }
                  else if (IsRFPreampOption(m_Options[i].ToString()))
                  {
                     row.RFPreamp = true;
                     if (row.RFPreampMaxFreq < Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]))
                     {
                        row.RFPreampMaxFreq = Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]);
                     }
                  }
                  else if (IsUWPreampOption(m_Options[i].ToString()))
                  {
                     row.RFPreamp = true;
                     row.UWPreamp = true;

                     // A microwave preamp option also turns on the RF preamp. If no RF preamp
                     // frequency has been set yet, it takes the P03 value; a P03 later in the list
                     // can still raise it in the branch above.
                     if (row.RFPreampMaxFreq == 0)
                     {
                        row.RFPreampMaxFreq = Convert.ToDouble(m_OptionKeys["P03"]);
                     }
                     // On EXA, P07 sets the limit straight to P08's value with no comparison, so
                     // it can also lower a larger value set by an earlier option.
                     if (ProductFamily.CompareTo("EXA") == 0 && m_Options[i].ToString().CompareTo("P07") == 0)
                     {
                        row.UWPreampMaxFreq = Convert.ToDouble(m_OptionKeys["P08"]);
                     }
                     else
                     {
                        if (row.UWPreampMaxFreq < Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]))
                        {
                           row.UWPreampMaxFreq = Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]);
                        }
                     }
                  }
                  else if (IsElecAttenOption(m_Options[i].ToString()))
                  {
                     row.EAtten = true;
                     if (row.EAttenMaxFreq < Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]))
                     {
                        row.EAttenMaxFreq = Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]);
                     }
                  }
                  else if (IsFineStepAttenuator(m_Options[i].ToString()))
                  {
                     // Fine-step attenuator: step 2.0 for every family except CXA_m, which gets
                     // 10.0.
                     if (ProductFamily.CompareTo("CXA_m") != 0)
                     {
                        row.MechAttenStep = 2.0;
                     }
                     else
                     {
                        row.MechAttenStep = 10.0;
                     }
                  }
                  else if (IsBbiqOption(m_Options[i].ToString()))
                  {
                     row.BBIQHwEnabled = true;
                  }
                  else if (IsExtFreqRefOption(m_Options[i].ToString()))
                  {
                     // Assigned outright rather than raised. This branch is reached only for R13
                     // on EXA, because IsExtFreqRefOption checks the family; R13 on other families
                     // matches no branch.
                     row.MaxExtRefFreq = Convert.ToDouble(m_OptionKeys[m_Options[i].ToString()]);
                  }
                  else if (IsLowNoisePathOption(m_Options[i].ToString()))
                  {
                     // LNP's map value is converted to a bool and overwrites the bypass flag.
                     row.LowBandSwitchBypass = Convert.ToBoolean(m_OptionKeys[m_Options[i].ToString()]);
                  }
               }                            
            }
            // Written back once, after every option has been applied; reached only when a row was
            // found.
            calFile.SetRow(row);
         }
      }
		
		/// <summary>
		/// Exact, case-sensitive match against the list given to Build; a null query gives false.
		/// The foreach walks m_Options directly, so Build must have supplied the array.
		/// </summary>
		public bool IsOption(string queryOption)
		{
			bool result = false;

			if(queryOption != null)
			{
				foreach(string option in m_Options)
				{
					if(queryOption.Equals(option))
					{
						result = true;
						break;
					}
				}
			}

			return result;
		}

      public bool LongChassis()
      {
         bool result = false;

         // True only when the derived family is exactly "PXA"; Build must have run so that the
         // family is set.
         if(m_ProductFamily.CompareTo("PXA") == 0)
         {
            result = true;
         }

         return result;
      }

      public bool HasmmWaveOption()
      {         
         // All eight codes also appear in IsFrequencyBreakOption, so any of them installed also
         // raises MaxFreq in Init.
         if (IsOption("5CX") || IsOption("590") || IsOption("HCX") || IsOption("550") || IsOption("544") || IsOption("543") || IsOption("540") || IsOption("532"))
         {
            return true;
         }

         return false;
      }

		/// <summary>
		/// Codes whose map value Init uses as a maximum frequency. Each code here also needs an
		/// entry in FillHashTable, or Init skips it.
		/// </summary>
		bool IsFrequencyBreakOption(string option)
		{
			bool result = false;

			if(option != null)
			{
				if( option.Equals("503") || option.Equals("504") || option.Equals("506") || option.Equals("507") || option.Equals("508") || option.Equals("513")
					|| option.Equals("514") || option.Equals("526") || option.Equals("532") || option.Equals("540") || option.Equals("543")
                || option.Equals("544") || option.Equals("550") || option.Equals("590") || option.Equals("5CX") || option.Equals("HCX"))
            {
               result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// B25 and B40 raise both MaxIFBW and MaxBBIQ1ChBW in Init.
		/// </summary>
		bool IsIFBwOption(string option)
		{
			bool result = false;

			if(option != null)
			{
				if(option.Equals("B25") || option.Equals("B40"))
				{
					result = true;
				}
			}

			return result;
		}

      bool IsBBIQBwOption(string option)
      {
         bool result = false;

         if (option != null)
         {
            if (option.Equals("S40"))
            {
               result = true;
            }
         }

         return result;
      }

		bool IsRFPreampOption(string option)
		{
			bool result = false;

			if(option != null)
			{
				if(option.Equals("P03"))
				{
					result = true;
				}
			}

			return result;
		}

      /// <summary>
      /// In Init, P07 on EXA takes P08's value instead of its own.
      /// </summary>
      bool IsUWPreampOption(string option)
      {
         bool result = false;

         if (option != null)
         {
				if(option.Equals("P06") || option.Equals("P07") || option.Equals("P08") || option.Equals("P13") || option.Equals("P26") || option.Equals("P32") || option.Equals("P40") || option.Equals("P43") || option.Equals("P44") || option.Equals("P50"))
				{
               result = true;
            }
         }

         return result;
      }

		bool IsElecAttenOption(string option)
		{
			bool result = false;

			if(option != null)
			{
				if(option.Equals("EA3"))
				{
					result = true;
				}
			}

			return result;
		}

        bool IsFineStepAttenuator(string option)
        {
            bool result = false;

            if (option != null)
            {
                if (option.Equals("FSA"))
                {
                    result = true;
                }
            }

            return result;
        }

		bool IsBbiqOption(string option)
		{
			bool result = false;

			if(option != null)
			{
				if(option.Equals("BBA"))
				{
					result = true;
				}
			}

			return result;
		}

      bool IsExtFreqRefOption(string option)
      {
         bool result = false;

         if (option != null)
         {
            // Family-dependent: R13 counts only for EXA.
            if (option.Equals("R13") && ProductFamily.Equals("EXA"))
            {
               result = true;
            }
         }

         return result;
      }

		bool IsLowNoisePathOption(string option)
		{
			bool result = false;

			if(option != null)
			{
				if(option.Equals("LNP"))
				{
					result = true;
				}
			}

			return result;
		}
		
		/// <summary>
		/// Cleared first because Hashtable.Add throws on a duplicate key, so a second Init would
		/// otherwise fail. Keys must match the codes tested by the predicates, and every value is
		/// read from m_OptionMap, so Bind must run first.
		/// </summary>
		void FillHashTable()
		{
			if (m_OptionKeys != null)
			{
				m_OptionKeys.Clear();
				m_OptionKeys.Add("503", m_OptionMap.Max503);
				m_OptionKeys.Add("504", m_OptionMap.Max504);
				m_OptionKeys.Add("506", m_OptionMap.Max506);
				m_OptionKeys.Add("507", m_OptionMap.Max507);
				m_OptionKeys.Add("508", m_OptionMap.Max508);
				m_OptionKeys.Add("513", m_OptionMap.Max513);
				m_OptionKeys.Add("514", m_OptionMap.Max513);
				m_OptionKeys.Add("526", m_OptionMap.Max526);
				m_OptionKeys.Add("532", m_OptionMap.Max532);
				m_OptionKeys.Add("540", m_OptionMap.Max540);
				m_OptionKeys.Add("543", m_OptionMap.Max543);
				m_OptionKeys.Add("544", m_OptionMap.Max544);
				m_OptionKeys.Add("550", m_OptionMap.Max550);
				m_OptionKeys.Add("590", m_OptionMap.Max590);
                m_OptionKeys.Add("5CX", m_OptionMap.Max5CX);
                m_OptionKeys.Add("HCX", m_OptionMap.MaxHCX);   
				m_OptionKeys.Add("B25", m_OptionMap.MaxB25);
				m_OptionKeys.Add("B40", m_OptionMap.MaxB40);
                m_OptionKeys.Add("S40", m_OptionMap.MaxS40);
				m_OptionKeys.Add("P03", m_OptionMap.MaxP03);
				m_OptionKeys.Add("P06", m_OptionMap.MaxP06);
				m_OptionKeys.Add("P07", m_OptionMap.MaxP07);
				m_OptionKeys.Add("P08", m_OptionMap.MaxP08);
				m_OptionKeys.Add("P13", m_OptionMap.MaxP13);
				m_OptionKeys.Add("P26", m_OptionMap.MaxP26);
				m_OptionKeys.Add("P32", m_OptionMap.MaxP32);
				m_OptionKeys.Add("P40", m_OptionMap.MaxP40);
				m_OptionKeys.Add("P43", m_OptionMap.MaxP43);
				m_OptionKeys.Add("P44", m_OptionMap.MaxP44);
				m_OptionKeys.Add("P50", m_OptionMap.MaxP50);
				m_OptionKeys.Add("EA3", m_OptionMap.MaxEA3);
                m_OptionKeys.Add("FSA", m_OptionMap.FSA);
				m_OptionKeys.Add("BBA", m_OptionMap.BBA);
               m_OptionKeys.Add("R13", m_OptionMap.MaxR13);
				m_OptionKeys.Add("LNP", m_OptionMap.LNP);
			}
		}
   }
}
