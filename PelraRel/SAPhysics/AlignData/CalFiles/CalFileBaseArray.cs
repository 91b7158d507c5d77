using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Array view over a CheckSumCalFile, whose rows are read by index.
    /// </summary>
    public abstract class CalFileBaseArray
    {
        protected CheckSumCalFile _calFile;

        protected CalFileBaseArray(CheckSumCalFile calFileIn)
        {
            _calFile = calFileIn;
        }

        public CheckSumCalFile CalFile
        {
            get { return _calFile; }
        }

        /// <summary>
        /// Stops listening to the cal file's change events.
        /// </summary>
        public abstract void DisconnectCalFile();
    }
}
