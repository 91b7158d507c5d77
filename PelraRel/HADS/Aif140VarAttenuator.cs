/*
 * Init only sets a 3 ms settling time while Sync is raised, and unlike the base Init it writes no
 * attenuation value.
 */
namespace HADS
{
    using PelraRel.Physics;
    

    public class Aif140VarAttenuator : AifVarAttenuator
    {
        public Aif140VarAttenuator()
            : base()
        {
        }

        public override void Init()
        {
            Sync = true;
            SettlingInMilliSecs = 3;
            Sync = false;
        }
    }
}
