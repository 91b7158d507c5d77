namespace PelraRel.Physics
{
    /// <summary>
    /// The handler called when the hardware starts or stops waiting to arm its trigger
    /// </summary>
    /// <param name="sender">the source of the event</param>
    /// <param name="e">the event arguments, a WaitingToArmTriggerEventArgs</param>
    public delegate void WaitingToArmTriggerEventHandler(object sender, object e);

}
