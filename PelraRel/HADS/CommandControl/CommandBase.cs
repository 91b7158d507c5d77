namespace HADS.CommandControl
{
    /// <summary>
    /// Command layer lookups shared by the hardware objects.
    /// </summary>
    public class CommandBase
    {
        private static CommandBase sm_Instance;

        public static CommandBase Instance()
        {
            if (sm_Instance == null)
                sm_Instance = new CommandBase();
            return sm_Instance;
        }

        /// <summary>
        /// Returns the latch that carries the command value latchName of the hardware object
        /// objectName, named "objectName_latchName" (naming chosen), bound on the hardware
        /// manager. An absent latch is returned unbound. defaultValue is the command's value
        /// before any is set; the caller's value object writes its own, so it is not written here.
        /// </summary>
        public Latch GetLatchDefinition(string objectName, string latchName, double defaultValue, HardwareManager hardwareManager)
        {
            Latch latch = new Latch(objectName + "_" + latchName);
            latch.Bind(hardwareManager);
            return latch;
        }
    }
}
