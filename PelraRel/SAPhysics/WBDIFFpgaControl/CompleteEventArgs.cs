/*
 * Event result carrying an FPGA list, a current image number and an instance count, exposed
 * through two interface views that each return the object itself. Values are set through the Set
 * methods and written under "CompleteEventArgs+..." keys after the base class data. On reading,
 * the fields come back in two independent groups. A group whose read fails clears its view to
 * null, so callers can test CompleteEventArgs1 and CompleteEventArgs2 to learn which data arrived.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Security.Permissions;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.WBDIFFpgaControl
{
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs2, ICompleteEventArgs1, ISerializable
    {
        private ICompleteEventArgs1 m_CompleteEventArgs1;

        private ICompleteEventArgs2 m_CompleteEventArgs2;

        private System.Collections.ArrayList m_FpgaList;

        private int m_CurrentFpgaImage;

        private int m_NumberOfInstances;

        public ICompleteEventArgs1 CompleteEventArgs1
        {
            get
            {
                return this.m_CompleteEventArgs1;
            }
        }

        public ICompleteEventArgs2 CompleteEventArgs2
        {
            get
            {
                return this.m_CompleteEventArgs2;
            }
        }

        public System.Collections.ArrayList FpgaList
        {
            get
            {
                return this.m_FpgaList;
            }
        }

        /// <summary>
        /// Stores the caller's list reference without copying, so later changes to that list show
        /// through FpgaList.
        /// </summary>
        public void SetFpgaList(System.Collections.ArrayList arg)
        {
            this.m_FpgaList = arg;
        }

        public int CurrentFpgaImage
        {
            get
            {
                return this.m_CurrentFpgaImage;
            }
        }

        public void SetCurrentFpgaImage(int arg)
        {
            this.m_CurrentFpgaImage = arg;
        }

        public int NumberOfInstances
        {
            get
            {
                return this.m_NumberOfInstances;
            }
        }

        public void SetNumberOfInstances(int arg)
        {
            this.m_NumberOfInstances = arg;
        }

        public CompleteEventArgs()
        {
            this.m_CompleteEventArgs1 = this;

            this.m_CompleteEventArgs2 = this;

        }

        public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // First group: list and current image. If either read throws, CompleteEventArgs1
            // becomes null, while a value read before the failure stays set.
            try
            {
                this.m_CompleteEventArgs1 = this;

                this.m_FpgaList = (System.Collections.ArrayList)info
                    .GetValue("CompleteEventArgs+m_FpgaList", 
                    typeof(System.Collections.ArrayList));

                // A missing key throws SerializationException; the bare catch takes that and any
                // cast failure, so neither escapes from these reads.
                this.m_CurrentFpgaImage = (int)info
                    .GetValue("CompleteEventArgs+m_CurrentFpgaImage", 
                    typeof(int));

            }
            catch
            {
                this.m_CompleteEventArgs1 = null;

            }
            // Example: a stream holding only the first group's keys still loads, with
            // CompleteEventArgs2 null and NumberOfInstances left at 0.
            try
            {
                this.m_CompleteEventArgs2 = this;

                this.m_NumberOfInstances = (int)info
                    .GetValue("CompleteEventArgs+m_NumberOfInstances", 
                    typeof(int));

            }
            catch
            {
                this.m_CompleteEventArgs2 = null;

            }
        }

        [SecurityPermission(SecurityAction.Demand, 
            SerializationFormatter=true)]
        public new void GetObjectData(SerializationInfo info, 
            StreamingContext context)
        {
            // All three keys are written every time, so data written here fills both groups when
            // read back.
            base.GetObjectData(info, context);

            info.AddValue("CompleteEventArgs+m_FpgaList", this.m_FpgaList);

            info.AddValue("CompleteEventArgs+m_CurrentFpgaImage", 
                this.m_CurrentFpgaImage);

            info.AddValue("CompleteEventArgs+m_NumberOfInstances", 
                this.m_NumberOfInstances);

        }
    }
}
