/*
 * Read-only four-part version number, as returned by the server, client parameters and event data.
 */
namespace PelraRel.Physics
{
   public interface IVersion
   {
      int Major
      {
         get;
      }

      int Minor
      {
         get;
      }
      
      int Build
      {
         get;
      }

      int Revision
      {
         get;
      }

   };
}
