/*
 * Runs physics requests against an IPhysicsAlgorithm4 that is a RealProxy recording every call,
 * then inspects the recorded calls. It covers how a batch sends its children's parameters to
 * Schedule, how scheduling failures are retried, and how an abort-complete handler is registered
 * with the algorithm.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using PelraRel.Physics;
using PelraRel.Physics.Batch;
using PelraRel.Physics.RequestTypesList;
using Xunit;

namespace Tests.Physics
{
    // Records the calls made on an algorithm interface; Schedule can be made to fail.
    internal class RecordingAlgorithm : RealProxy
    {
        public readonly List<IMethodCallMessage> Calls = new List<IMethodCallMessage>();
        public Exception ScheduleFailure;

        public RecordingAlgorithm() : base(typeof(IPhysicsAlgorithm4)) { }

        public IPhysicsAlgorithm4 Algorithm { get { return (IPhysicsAlgorithm4)GetTransparentProxy(); } }

        /// <summary>
        /// Each call is stored before it is answered. Schedule throws ScheduleFailure when that is
        /// set, and a method returning IVersion gets a fixed Version. Other value types get their
        /// default and everything else gets null.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Calls.Add(call);
            if (call.MethodName == "Schedule" && ScheduleFailure != null)
                return new ReturnMessage(ScheduleFailure, call);
            var returnType = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
            object result = returnType == typeof(IVersion) ? new PelraRel.Physics.Version("2.1.0.0")
                : returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    public class PhysicsRequestTests
    {
        [Fact]
        public void BatchSchedulesClonedChildParametersFollowedByItsOwn()
        {
            var stub = new RecordingAlgorithm();
            var batch = new BatchRequest(stub.Algorithm);
            var first = new BatchRequest(stub.Algorithm);
            var second = new BatchRequest(stub.Algorithm);
            batch.Requests.Add(first);
            batch.Requests.Add(second);

            // Process(true) is expected to pass true as Schedule's second argument and the
            // parameter list as its first.
            batch.Process(true);

            var schedule = stub.Calls.Find(c => c.MethodName == "Schedule");
            var sent = (ArrayList)schedule.Args[0];
            Assert.True((bool)schedule.Args[1]);
            // The list has three entries: clones of the two children's parameters in order, then
            // the batch's own parameters object itself.
            Assert.Equal(3, sent.Count);
            var sentFirst = (PhysicsParameters)sent[0];
            Assert.NotSame(first.PhysicsParameters, sentFirst);
            Assert.Equal(first.PhysicsParameters.Guid, sentFirst.Guid);
            // The second child's copy is numbered index 1 of a total of 2.
            Assert.Equal(1, ((PhysicsParameters)sent[1]).CurrentIndex);
            Assert.Equal(2, ((PhysicsParameters)sent[1]).TotalCount);
            Assert.Same(batch.PhysicsParameters, sent[2]);
        }

        [Fact]
        public void ProcessRetriesSchedulingAndPassesOnTheLastFailure()
        {
            var stub = new RecordingAlgorithm { ScheduleFailure = new InvalidOperationException("server busy") };
            var request = new RequestTypesListRequest(stub.Algorithm);

            var thrown = Assert.Throws<InvalidOperationException>(() => request.Process());

            Assert.Equal("server busy", thrown.Message);
            // Six Schedule calls are expected before the last failure escapes with its message
            // unchanged.
            Assert.Equal(6, stub.Calls.FindAll(c => c.MethodName == "Schedule").Count);
        }

        [Fact]
        public void AbortCompleteRegistersAShimWithTheAlgorithmUnderTheParametersGuid()
        {
            var stub = new RecordingAlgorithm();
            var request = new RequestTypesListRequest(stub.Algorithm);
            object seenSender = null, seenArgs = null;
            AbortCompleteEventHandler shim = PhysicsResultShim.Create((AbortCompleteEventHandler)((s, e) => { seenSender = s; seenArgs = e; }));

            // Subscribing forwards the handler to the algorithm through AddAbortCompleteHandler,
            // together with the parameters' Guid.
            request.AbortComplete += shim;
            // Setting RequestID after subscribing is expected to copy the value into the
            // PhysicsParameters too.
            request.RequestID = new Guid("11111111-2222-3333-4444-555555555555");

            var add = stub.Calls.Find(c => c.MethodName == "AddAbortCompleteHandler");
            Assert.Same(shim, add.Args[0]);
            Assert.Equal(request.PhysicsParameters.Guid, add.Args[1]);
            Assert.Equal(request.RequestID, ((PhysicsParameters)request.PhysicsParameters).RequestID);
            // The registered delegate is called with these args and must reach the original lambda
            // with the same sender and arguments.
            var args = new PhysicsResultEventArgs();
            ((AbortCompleteEventHandler)add.Args[0])(request, args);
            Assert.Same(request, seenSender);
            Assert.Same(args, seenArgs);
        }
    }
}
