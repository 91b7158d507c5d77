namespace PelraRel.Physics
{
   /// <summary>
   /// Describes how an alignment is grouped, named and when it must run; this interface is separate
   /// from IPhysicsAlgorithm.
   /// </summary>
   public interface IPhysicsAlignmentAlgorithm
   {
      /// <summary>
      /// Group a selected number of alignments.
      /// </summary>
      string AlignmentGroup();

      /// <summary>
      /// Name of this alignment.
      /// </summary>
      string AlignmentName();

      /// <summary>
      /// Returns true if we should do this alignment right now.
      /// </summary>
      bool IsAlignAllNow();

      /// <summary>
      /// Returns true if this is our Power up alignment.
      /// </summary>
      bool IsPowerUpAlign();

      /// <summary>
      /// Returns true if this is one of our scheduled alignments do
      /// on an ongoing basis.
      /// </summary>
      bool IsScheduledAlignment();

      /// <summary>
      /// Returns true of this alignment is requried based upon
      /// time and temp.
      /// </summary>
      bool AlignmentRequired (ITimeTemperatureStamp stamp);

      /// <summary>
      /// Power up alignments coupled by walking down the chain of
      /// dependent alignments. Scheduled alignments (LO flatness,
      /// Phase switch) come built in with their correction file
      /// settings.
      /// </summary>
      string CoupledAlignments ();

   };
}
