using System;

namespace PelraRel.Physics
{
   /// <summary>
   /// Time and Temperature set.
   /// </summary>
   public interface ITimeTemperatureStamp
   {
      /// <summary>
      /// The time a particular data set is defined.
      /// </summary>
      DateTime Time
      {
         get;
         set;
      }

      /// <summary>
      /// The temperatures for all the hardware supported within the server..
      /// </summary>
      Double [] Temperature
      {
         // One entry per hardware item; the index order must match between stamps that are
         // compared.
         get;
         set;
      }
   };
}
