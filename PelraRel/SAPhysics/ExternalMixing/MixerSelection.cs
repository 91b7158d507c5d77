namespace PelraRel.SAPhysics.ExternalMixing
{
    /// <summary>
    /// Which external mixer is set up. NONE (0) means no mixer; OTHER_SETUP is a mixer the
    /// user programmed band by band. The integer value indexes the defaulted mixer table
    /// names (ExternalMixerDefaultedTableNames). The Mixer_ values are the USB mixer models
    /// ExternalMixerUSB reports; NoMixer is the same as NONE.
    /// </summary>
    public enum MixerSelection
    {
        NONE = 0,
        NoMixer = NONE,
        MixerA,
        A90_XZ,
        KBandSinger,
        A11713_USB,
        A11713_LAN,
        A11713_GPB,
        Mixer_V90_150230,
        Mixer_V90_010050,
        Mixer_V90_050050,
        Mixer_W90_170150,
        Mixer_DC90,
        Mixer_E90,
        Mixer_EW190,
        Mixer_E1_DC190,
        Mixer_V1_DC190,
        Mixer_W1_DC190,
        OTHER_SETUP
    }
}
