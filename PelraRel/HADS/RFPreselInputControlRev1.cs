using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;

namespace HADS
{
}
