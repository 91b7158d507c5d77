/*
 * Extends the calibration table base with a NoDirectAccess flag that, like the other
 * configuration, can be set only before initialization.
 */
using PelraRel.Physics.Logging;
using LinqToDB;
using LinqToDB.Data;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public abstract class BaseEfCalFile : BaseCalFile
    {
        protected bool                              m_NoDirectAccess;
        


        #region properties

        /// <summary>
        /// This is virtual, so subclasses may replace the guard. The base setter throws
        /// AlreadyInitializedException once m_Initialized is true.
        /// </summary>
        public virtual bool NoDirectAccess
        {
            get 
            { 
                return m_NoDirectAccess; 
            }
            set 
            {
                if (!m_Initialized)
                    m_NoDirectAccess = value; 
                else
                    throw new AlreadyInitializedException("Can't set NoDirectAccess"); 
            }
        }
        #endregion
    }
}
