using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Array view over a BasicCalFile. The base reads every value straight from the cal file;
    /// derived arrays cache values and keep them current through the file's ItemChanged event.
    /// </summary>
    public abstract class CalFileBasicArray
    {
        protected BasicCalFile _calFile;

        protected CalFileBasicArray(BasicCalFile calFileIn)
        {
            _calFile = calFileIn;
        }

        public BasicCalFile CalFile
        {
            get { return _calFile; }
        }

        public double this[int index]
        {
            get { return GetValue(index); }
        }

        public virtual double GetValue(int index)
        {
            return _calFile.GetValue(index);
        }

        /// <summary>
        /// Stops listening to the cal file's change events.
        /// </summary>
        public abstract void DisconnectCalFile();
    }
}
