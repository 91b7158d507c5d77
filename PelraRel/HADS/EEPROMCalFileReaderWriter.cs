/*
 * A shared instance routes calibration-file reads and writes, selected by file number, to a
 * hardware assembly's own ReadCalFile and WriteCalFile overloads. There are overloads for
 * DataTable, BasicCalFile, IntegerCalFile and FlatnessCalFile. A null assembly makes a call do
 * nothing. Any exception is caught and reported to HadsErrorBuilder as a GeneralError carrying
 * only its message, so callers get no throw and no success flag.
 */
namespace HADS 
{
    using System.Data;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;

    public class EEPROMCalFileReaderWriter
    {
        /// <summary>
        /// Created once by the static constructor, and Instance returns it. The public constructor
        /// can still create separate instances.
        /// </summary>
        private static EEPROMCalFileReaderWriter m_instance;
        private AlignDataFactory m_AlignDataFactory;

        public EEPROMCalFileReaderWriter()
        {
            m_AlignDataFactory = AlignDataFactory.Instance;
        }

        static EEPROMCalFileReaderWriter()
        {
            m_instance = new EEPROMCalFileReaderWriter();
        }

        public static EEPROMCalFileReaderWriter Instance
        {
            get
            {
                return (m_instance);
            }
        }

        #region writing a cal file to eeprom
        /// <summary>
        /// C# picks among these overloads at compile time from the declared type of the third
        /// argument, so which assy overload runs depends on how the caller typed the file.
        /// </summary>
        public void WriteFileForAssy(LogicalMeasHW assy, int calFileNum, DataTable daT)
        {
            if (assy != null)
            {
                try
                {
                    // calFileNum is passed on unchanged; this class does not check its range.
                    assy.WriteCalFile(calFileNum, daT);
                }
                catch( System.Exception excep )
                {
					// Only the exception message reaches the report, and the method then returns
					// normally as if it had succeeded.
					HadsErrorBuilder.Instance.insertReport( ReportEnumType.GeneralError, excep.Message );
                }
            }
        }


        /// <summary>
        /// Same guard and error handling as the DataTable overload, but it forwards a BasicCalFile.
        /// </summary>
        public void WriteFileForAssy(LogicalMeasHW assy, int calFileNum, BasicCalFile file)
        {
            if (assy != null)
            {
                try
                {
                    assy.WriteCalFile(calFileNum, file);
                }
                catch (System.Exception excep)
                {
                    HadsErrorBuilder.Instance.insertReport(ReportEnumType.GeneralError, excep.Message);
                }

            }

        }

        /// <summary>
        /// Forwards an IntegerCalFile, with the same null guard and reporting.
        /// </summary>
        public void WriteFileForAssy(LogicalMeasHW assy, int calFileNum, IntegerCalFile file)
        {
            if (assy != null)
            {
                try
                {
                    assy.WriteCalFile(calFileNum, file);
                }
                catch (System.Exception excep)
                {
                    HadsErrorBuilder.Instance.insertReport(ReportEnumType.GeneralError, excep.Message);
                }

            }

        }

        /// <summary>
        /// Forwards a FlatnessCalFile, with the same null guard and reporting.
        /// </summary>
        public void WriteFileForAssy(LogicalMeasHW assy, int calFileNum, FlatnessCalFile file)
        {
            if (assy != null)
            {
                try
                {
                    assy.WriteCalFile(calFileNum, file);
                }
                catch (System.Exception excep)
                {
                    HadsErrorBuilder.Instance.insertReport(ReportEnumType.GeneralError, excep.Message);
                }

            }

        }
        #endregion

        #region reading a cal file from eeprom
        /// <summary>
        /// The read fills the caller's object. Because failures are only reported, callers must
        /// check the error reports rather than the return to know whether the data arrived.
        /// </summary>
        public void ReadFileForAssy(LogicalMeasHW assy, int calFileNum, DataTable daT)
        {
            if (assy != null)
            {
                try
                {
                    // The DataTable is handed to the assembly as is, and the assembly decides how
                    // it is filled.
                    assy.ReadCalFile(calFileNum, daT);
                }
                catch (System.Exception excep)
                {
                    HadsErrorBuilder.Instance.insertReport(ReportEnumType.GeneralError, excep.Message);
                }

            }

        }

        /// <summary>
        /// BasicCalFile read, with the same guard and reporting as the other read overloads.
        /// </summary>
        public void ReadFileForAssy(LogicalMeasHW assy, int calFileNum, BasicCalFile file)
        {
            if (assy != null)
            {
                try
                {
                    assy.ReadCalFile(calFileNum, file);
                }
                catch (System.Exception excep)
                {
                    HadsErrorBuilder.Instance.insertReport(ReportEnumType.GeneralError, excep.Message);
                }
            }
        }

        /// <summary>
        /// IntegerCalFile read. A null assy leaves the file object untouched.
        /// </summary>
        public void ReadFileForAssy(LogicalMeasHW assy, int calFileNum, IntegerCalFile file)
        {
            if (assy != null)
            {
                try
                {
                    assy.ReadCalFile(calFileNum, file);
                }
                catch (System.Exception excep)
                {
                    HadsErrorBuilder.Instance.insertReport(ReportEnumType.GeneralError, excep.Message);
                }
            }
        }

        /// <summary>
        /// FlatnessCalFile read. A failure leaves the object in whatever state the assembly's read
        /// left it.
        /// </summary>
        public void ReadFileForAssy(LogicalMeasHW assy, int calFileNum, FlatnessCalFile file)
        {
            if (assy != null)
            {
                try
                {
                    assy.ReadCalFile(calFileNum, file);
                }
                catch (System.Exception excep)
                {
                    HadsErrorBuilder.Instance.insertReport(ReportEnumType.GeneralError, excep.Message);
                }
            }
        }
        #endregion
    }
}
