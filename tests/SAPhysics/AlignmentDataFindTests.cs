using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignmentData;
using Xunit;

namespace Tests.SAPhysics
{
    public class AlignmentDataFindTests
    {
        // The constructor asks a remote physics server for the request, so the access object is
        // built without it, over a request with no algorithm: Process then schedules nothing and
        // the completion given beforehand is the answer the read waits for.
        static AlignmentDataAccess AccessWithoutServer()
        {
            AlignmentDataAccess access = (AlignmentDataAccess)FormatterServices.GetUninitializedObject(typeof(AlignmentDataAccess));
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(AlignmentDataAccess).GetField("m_AlignmentDataRequest", flags).SetValue(access, new AlignmentDataRequest(null));
            typeof(AlignmentDataAccess).GetField("m_AutoReset", flags).SetValue(access, new AutoResetEvent(false));
            return access;
        }

        [Fact]
        public void ReadValueReportsAnErrorTheServerAnswersWith()
        {
            AlignmentDataAccess access = AccessWithoutServer();
            CompleteEventArgs answer = new CompleteEventArgs();
            answer.setInformation(new PhysicsInformation[] {
                new PhysicsInformation(1, "Error", "Alignment file 3 not found", "", InformationType.Error) });
            access.completed(null, answer);

            Exception e = Assert.ThrowsAny<Exception>(() => access.ReadValue(3, 7));
            Assert.Contains("Alignment file 3 not found", e.Message);
        }
    }
}
