using System;
using System.Collections;

using PelraRel.Physics;

namespace PelraRel.Physics
{
   /// <summary>
   /// A delegate to handle events in the interface.
   /// </summary>
   public delegate void BaseCompleteEventHandler (object sender, object e);

   /// <summary>
   /// A delegate to handle events in the interface.
   /// </summary>
   public delegate void WaitForTriggerEventHandler (object sender, object e);

   /// <summary>
   /// The interface exposed by every algorithm that the server runs.
   /// </summary>
   public interface IPhysicsAlgorithm
   {
      /// <summary>
      /// Schedule the algorithm to be performed on this data..
      /// </summary>
      /// <param name="parameters">The tests to be performed paired
      /// with the data to be used in that test.</param>
      /// <param name="ASAP">As Soon As Possible the scheduled items will
      /// be run.</param>
      void Schedule (
                      IPhysicsParameters parameters,
                      bool ASAP);

      /// <summary>
      /// Schedule the algorithm to be performed on this data..
      /// </summary>
      /// <param name="parameters">The tests to be performed paired
      /// with the data to be used in that test.</param>
      /// <param name="ASAP">As Soon As Possible the scheduled items will
      /// be run.</param>
      void Schedule (
                      ArrayList parameters,
                      bool ASAP);

      /// <summary>
      /// Execute the algorithm on this data set.
      /// </summary>
      void Execute (IPhysicsParameters parameters);

      /// <summary>
      /// Optionally can be used to verify parameters prior to
      /// executing the algorithm.
      /// </summary>
      bool PreExecute (IPhysicsParameters parameters);

      /// <summary>
      /// Optionally can be used to verify results after the completion
      /// of the algorithm.
      /// </summary>
      void PostExecute (IPhysicsParameters parameters);

      /// <summary>
      /// Listed here so callers holding only this interface can reach the lifetime call of the
      /// remoted object.
      /// </summary>
      object InitializeLifetimeService ();

      /// <summary>
      /// Resets error state kept by the algorithm; the interface says nothing about whether results
      /// are kept.
      /// </summary>
      void ClearErrors ();

      /// <summary>
      /// When processing is marked as complete, we also raise an event
      /// informing any calling object that might be interested.
      /// </summary>
      void FireComplete ();

      /// <summary>
      /// Provides a way for the clients to process minimal amounts of
      /// data in an effort to determine what the resulting graph will
      /// look like.
      /// </summary>
      /// <param name="parameters">The tests to be performed paired
      /// with the data to be used in that test.</param>
      /// <returns>Basic information such as peek, min, and max.</returns>
      EventArgs PreviewSettings (IPhysicsParameters parameters);

      /// <summary>
      /// Quick halting of all processing.
      /// </summary>
      void Abort (IPhysicsParameters parameters);

      /// <summary>
      /// When processing is marked as complete, we also raise an event
      /// informing any calling object that might be interested.
      /// </summary>
      void AddBaseCompleteHandler(BaseCompleteEventHandler handler,
                                  Guid guid);
      /// <summary>
      /// Takes the same handler and Guid that were given to AddBaseCompleteHandler.
      /// </summary>
      void RemoveBaseCompleteHandler(BaseCompleteEventHandler handler,
                                  Guid guid);

      /// <summary>
      /// Disconnect from the server..
      /// </summary>
      void Disconnect();

      /// <summary>
      /// Remote call to get data..
      /// </summary>
      /// <param name="startIndex">Where to start reading the data.</param>
      /// <param name="pointsToRead">How many points to read.</param>
      /// <returns>max ChunkSize number of doubles.</returns>
      double[] GetNextChunk (int startIndex, int pointsToRead);

      /// <summary>
      /// Largest number of doubles that one GetNextChunk call returns.
      /// </summary>
      int ChunkSize
      {
         get;
      }

      /// <summary>
      /// Returns the server version...
      /// </summary>
      IVersion ServerVersion
      {
         get;
      }

      /// <summary>
      /// Both type names are passed as strings, so the check happens on the server without loading
      /// the client type.
      /// </summary>
      bool TypeInterfaceSupported (string strType, string strInterfaceType);

      /// <summary>
      /// Used to update parameters that have already been performed.
      /// Allow the user to play with the result and ask questions.
      /// </summary>
      void ChangeParameters (IPhysicsParameters parameters);

      /// <summary>
      /// Read and write, so a client can set whether the algorithm must sync with the hardware
      /// before it runs.
      /// </summary>
      bool SyncWithHWRequired
      {
         set;
         get;
      }
   };
}
