using System;

namespace PelraRel.Physics
{
   //
   // For a remoting type object we have to expose it's interface
   // for the clients to use, and not the actual object from the
   // host DLL.  This is what we are doing here.
   //
   /// <summary>
   /// Parameters which can include numerous items.
   /// </summary>
   public interface IPhysicsParameters : ICloneable
   {
      /// <summary>
      /// GUID used to track individual parameters in a batch of
      /// parameters.
      /// </summary>
      Guid Guid
      {
         // Settable so a batch can hand each parameter set its own Guid, which events and handler
         // registration use to match results.
         get;
         set;
      }
    /// <summary>
    /// When true we will immediately halt execution of any algorithms
    /// using these parameters.
    /// </summary>
    bool AbortRequested
    {
      // Settable while work is running; algorithms that use these parameters are expected to check
      // it.
      get;
      set;
    }

      /// <summary>
      /// What algorithm these parameters are aimed at..
      /// </summary>
      IPhysicsAlgorithm Algorithm
      {
         get;
         set;
      }

      /// <summary>
      /// Current count in the batch of parameters.
      /// </summary>
      int CurrentIndex
      {
         // Together with TotalCount this gives batch progress, for example 3 of 10.
         get;
         set;
      }

      /// <summary>
      /// Total number of parameters sets identified with this object.
      /// </summary>
      int TotalCount
      {
         get;
         set;
      }

      /// <summary>
      /// Read only; the server sees the client's version but cannot change it.
      /// </summary>
      IVersion ClientVersion
      {
         get;
      }

   };
}
