/*
 * Connects a tracking generator object to the rest of the instrument when a HardwareManager binds
 * it. Bind first has each register latch member bind itself against the same manager. It then
 * fetches peer hardware objects by fixed string keys, takes the bus controller chosen by Suffix,
 * and hooks that controller's SRQ interrupt to StatusInterrupt. Last, guarded by
 * sm_DataTableEventsConnecter, it looks up calibration files by name from AlignDataFactory and
 * attaches a row-changed handler to each one it finds, keeping every handler delegate in a
 * matching sm_ field. Lookups that come back empty are skipped rather than reported.
 */
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;


using System;


using DataKey = System.String;

namespace HADS
{
    public partial class TrackingGeneratorLiteRev0 : TrackingGeneratorLite
    {
        /// <summary>
        /// Runs a fixed sequence: latch binding, peer lookups, interrupt hookup, then the guarded
        /// calibration subscriptions. Nothing is returned; results live in the m_ and sm_ fields.
        /// The peer fields are assigned unconditionally, so any lookup that fails sets its field to
        /// null, and code that reads m_TrackingGeneratorCheck or the others after Bind has to allow
        /// for null.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // All 22 latch members are bound one after another against the same manager, before
            // any other lookup. Each latch does its own resolution, so this method only fixes the
            // order. A latch added to the class needs its own Bind call in this list, or its Bind
            // is not called from here.
            Status1Latch.Bind(hwMgr);
            Status2Latch.Bind(hwMgr);
            SafeStateLatch.Bind(hwMgr);
            TGPowerLatch.Bind(hwMgr);
            ALCLevelLatch.Bind(hwMgr);
            // The latches are bound in the order they are listed here. Status, power, level,
            // temperature, ALC and clock latches come first, and the segment latches follow.
            TemperatureSensorLatch.Bind(hwMgr);
            ALCStartLatch.Bind(hwMgr);
            DACConfigFlagLatch.Bind(hwMgr);
            ALCStepLatch.Bind(hwMgr);
            ClockNumberLatch.Bind(hwMgr);
            ClockStepLatch.Bind(hwMgr);
            ClockTotalLatch.Bind(hwMgr);
            SegmentCounterLatch.Bind(hwMgr);
            SegmentClockTotalLatch.Bind(hwMgr);
            // The interrupt-related latches are bound here: status, SRQ status, the enables for
            // interrupts, SRQ, PLL unlock and PLL lock, and clear. All of them have had Bind
            // called before StatusInterrupt is subscribed to the controller further down.
            InterruptsStatusLatch.Bind(hwMgr);
            SRQ_StatusLatch.Bind(hwMgr);
            InterruptsEnableLatch.Bind(hwMgr);
            SRQ_EnableLatch.Bind(hwMgr);
            PLLUnlock_EnableLatch.Bind(hwMgr);
            PLLLock_EnableLatch.Bind(hwMgr);
            InterruptsClearLatch.Bind(hwMgr);
            // TGSweepEnableLatch is the last latch bound. The fields below are filled only after
            // every latch Bind call has returned.
            TGSweepEnableLatch.Bind(hwMgr);
            // The as cast turns a null return, or any returned object that is not a BasicMux, into
            // null without throwing. So m_OutputSwitchLatch ends up either a BasicMux or null.
            // Unlike the latch members above, this switch is stored in a field instead of being
            // bound through its own Bind.
            m_OutputSwitchLatch = hwMgr.GetHardware("OutputSwitchLatch") as BasicMux;
            // The four tracking generator peers are looked up by keys spelled the same as their
            // type names. Each assignment overwrites the field, so a later Bind whose manager
            // returns nothing for one of these keys clears a reference that an earlier call had
            // set.
            m_TrackingGeneratorCheck = hwMgr.GetHardware("TrackingGeneratorCheck") as TrackingGeneratorCheck;
            m_TrackingGeneratorBridge = hwMgr.GetHardware("TrackingGeneratorBridge") as TrackingGeneratorBridge;
            m_TrackingGeneratorAmplitude = hwMgr.GetHardware("TrackingGeneratorAmplitude") as TrackingGeneratorAmplitude;
            m_TrackingGeneratorFrequency = hwMgr.GetHardware("TrackingGeneratorFrequency") as TrackingGeneratorFrequency;
            // The key string is HWCapabilitiesContainer as written, while the field is named
            // m_HwCapabilities. Searches for where this object is registered need the key, not the
            // field name.
            m_HwCapabilities = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
            // The bus controller is chosen by Suffix instead of a fixed key, so objects with
            // different Suffix values get different controllers. The result is cast to ILBControl
            // and may be null.
            m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;
            // When a controller is found, the handler is attached with a chained assignment.
            // StatusInterrupt is converted to a delegate, stored in m_EventHandler, and that same
            // delegate instance is added to SRQnInterrupt, so the stored instance matches what a
            // later -= needs. With no controller, m_EventHandler is not assigned and no SRQ events
            // reach this object. Each Bind call that finds a controller adds one more
            // subscription.
            if (m_BusCtrl != null)
                m_BusCtrl.SRQnInterrupt += m_EventHandler = this.StatusInterrupt;
            // Calibration subscriptions are made only while sm_DataTableEventsConnecter is null.
            // Once an object has claimed it, any later Bind call that sees it set skips the whole
            // block, so the cal-file handlers are attached once and not on every Bind.
            if (sm_DataTableEventsConnecter == null)
            {
                // The field is set before any subscription is made. It is therefore non-null even
                // if every GetCalFile lookup below returns nothing, and a later Bind skips the
                // block no matter how many files were found.
                sm_DataTableEventsConnecter = this;
                // Attenuator Breaks
                BasicCalFile file = AlignDataFactory.Instance.GetCalFile("TrackingGeneratorAttenuatorBreaks") as BasicCalFile;
                // Every cal file follows this pattern: fetch by name, cast to BasicCalFile, and if
                // non-null attach a handler to ItemChanged. The method group is converted once,
                // stored in the sm_ field named after the file, and that same delegate is added to
                // the event, so the field and the subscription share one instance. If the file is
                // absent or is not a BasicCalFile, nothing is attached and the sm_ field is not
                // assigned. The local file is reassigned on each lookup, so each null check tests
                // only the latest result.
                if (file != null) file.ItemChanged += sm_TrackingGeneratorAttenuatorBreaks = AttenuatorBreaksRowChanged;
                // Range 1 Amp Cor
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand0UpperLimit") as BasicCalFile;
                // Range 1 uses RF band 0. Each attenuator band from 0 to 9 has an UpperLimit file
                // followed by a LowerLimit file, giving 20 lookups here. For example, AttBand3
                // resolves TGCalDataOfRFBand0AttBand3UpperLimit and then
                // TGCalDataOfRFBand0AttBand3LowerLimit; each is wired to the sm_ field of the same
                // name and to a handler with RowChanged appended.
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand0UpperLimit = TGCalDataOfRFBand0AttBand0UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand0LowerLimit") as BasicCalFile;
                // Upper and lower files are independent. A missing UpperLimit file does not stop
                // its LowerLimit partner from being subscribed, because each lookup has its own
                // null check.
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand0LowerLimit = TGCalDataOfRFBand0AttBand0LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand1UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand1UpperLimit = TGCalDataOfRFBand0AttBand1UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand1LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand1LowerLimit = TGCalDataOfRFBand0AttBand1LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand2UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand2UpperLimit = TGCalDataOfRFBand0AttBand2UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand2LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand2LowerLimit = TGCalDataOfRFBand0AttBand2LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand3UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand3UpperLimit = TGCalDataOfRFBand0AttBand3UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand3LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand3LowerLimit = TGCalDataOfRFBand0AttBand3LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand4UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand4UpperLimit = TGCalDataOfRFBand0AttBand4UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand4LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand4LowerLimit = TGCalDataOfRFBand0AttBand4LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand5UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand5UpperLimit = TGCalDataOfRFBand0AttBand5UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand5LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand5LowerLimit = TGCalDataOfRFBand0AttBand5LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand6UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand6UpperLimit = TGCalDataOfRFBand0AttBand6UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand6LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand6LowerLimit = TGCalDataOfRFBand0AttBand6LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand7UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand7UpperLimit = TGCalDataOfRFBand0AttBand7UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand7LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand7LowerLimit = TGCalDataOfRFBand0AttBand7LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand8UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand8UpperLimit = TGCalDataOfRFBand0AttBand8UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand8LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand8LowerLimit = TGCalDataOfRFBand0AttBand8LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand9UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand9UpperLimit = TGCalDataOfRFBand0AttBand9UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfRFBand0AttBand9LowerLimit") as BasicCalFile;
                // This is the last of the 20 RF band 0 entries. AttBand9 is the highest attenuator
                // band index in every range block of this method.
                if (file != null) file.ItemChanged += sm_TGCalDataOfRFBand0AttBand9LowerLimit = TGCalDataOfRFBand0AttBand9LowerLimitRowChanged;
                // Range 2 Amp Cor
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand0UpperLimit") as BasicCalFile;
                // Ranges 2 through 5 switch the file prefix from RFBand0 to UWBand1 through
                // UWBand4, so range n maps to UWBand(n-1); range 2 here is UWBand1. Each of these
                // blocks repeats the 20-file layout, attenuator band 0 to 9 with upper before
                // lower, so the four blocks add 80 subscriptions.
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand0UpperLimit = TGCalDataOfUWBand1AttBand0UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand0LowerLimit") as BasicCalFile;
                // As with RF band 0, a UW band lookup that comes back null is skipped silently.
                // Nothing here counts or logs how many subscriptions succeeded.
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand0LowerLimit = TGCalDataOfUWBand1AttBand0LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand1UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand1UpperLimit = TGCalDataOfUWBand1AttBand1UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand1LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand1LowerLimit = TGCalDataOfUWBand1AttBand1LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand2UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand2UpperLimit = TGCalDataOfUWBand1AttBand2UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand2LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand2LowerLimit = TGCalDataOfUWBand1AttBand2LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand3UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand3UpperLimit = TGCalDataOfUWBand1AttBand3UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand3LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand3LowerLimit = TGCalDataOfUWBand1AttBand3LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand4UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand4UpperLimit = TGCalDataOfUWBand1AttBand4UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand4LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand4LowerLimit = TGCalDataOfUWBand1AttBand4LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand5UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand5UpperLimit = TGCalDataOfUWBand1AttBand5UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand5LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand5LowerLimit = TGCalDataOfUWBand1AttBand5LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand6UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand6UpperLimit = TGCalDataOfUWBand1AttBand6UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand6LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand6LowerLimit = TGCalDataOfUWBand1AttBand6LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand7UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand7UpperLimit = TGCalDataOfUWBand1AttBand7UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand7LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand7LowerLimit = TGCalDataOfUWBand1AttBand7LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand8UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand8UpperLimit = TGCalDataOfUWBand1AttBand8UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand8LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand8LowerLimit = TGCalDataOfUWBand1AttBand8LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand9UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand9UpperLimit = TGCalDataOfUWBand1AttBand9UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand1AttBand9LowerLimit") as BasicCalFile;
                // This closes the UWBand1 block. When an entry is edited, its file name, handler
                // and field must change together; otherwise a handler wired under another file's
                // name would receive that file's changes.
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand1AttBand9LowerLimit = TGCalDataOfUWBand1AttBand9LowerLimitRowChanged;
                // Range 3 Amp Cor
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand0UpperLimit") as BasicCalFile;
                // Range 3 repeats the layout with UWBand2. For example, the fifth pair, AttBand4,
                // uses the file names TGCalDataOfUWBand2AttBand4UpperLimit and
                // TGCalDataOfUWBand2AttBand4LowerLimit.
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand0UpperLimit = TGCalDataOfUWBand2AttBand0UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand0LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand0LowerLimit = TGCalDataOfUWBand2AttBand0LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand1UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand1UpperLimit = TGCalDataOfUWBand2AttBand1UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand1LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand1LowerLimit = TGCalDataOfUWBand2AttBand1LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand2UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand2UpperLimit = TGCalDataOfUWBand2AttBand2UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand2LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand2LowerLimit = TGCalDataOfUWBand2AttBand2LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand3UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand3UpperLimit = TGCalDataOfUWBand2AttBand3UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand3LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand3LowerLimit = TGCalDataOfUWBand2AttBand3LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand4UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand4UpperLimit = TGCalDataOfUWBand2AttBand4UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand4LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand4LowerLimit = TGCalDataOfUWBand2AttBand4LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand5UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand5UpperLimit = TGCalDataOfUWBand2AttBand5UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand5LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand5LowerLimit = TGCalDataOfUWBand2AttBand5LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand6UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand6UpperLimit = TGCalDataOfUWBand2AttBand6UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand6LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand6LowerLimit = TGCalDataOfUWBand2AttBand6LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand7UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand7UpperLimit = TGCalDataOfUWBand2AttBand7UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand7LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand7LowerLimit = TGCalDataOfUWBand2AttBand7LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand8UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand8UpperLimit = TGCalDataOfUWBand2AttBand8UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand8LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand8LowerLimit = TGCalDataOfUWBand2AttBand8LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand9UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand9UpperLimit = TGCalDataOfUWBand2AttBand9UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand2AttBand9LowerLimit") as BasicCalFile;
                // This is the last UWBand2 entry. The order of lookups inside a block does not
                // change the result, since each entry reads only its own file and writes only its
                // own field.
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand2AttBand9LowerLimit = TGCalDataOfUWBand2AttBand9LowerLimitRowChanged;
                // Range 4 Amp Cor
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand0UpperLimit") as BasicCalFile;
                // Range 4 uses UWBand3 with the same 20 upper and lower limit files.
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand0UpperLimit = TGCalDataOfUWBand3AttBand0UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand0LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand0LowerLimit = TGCalDataOfUWBand3AttBand0LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand1UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand1UpperLimit = TGCalDataOfUWBand3AttBand1UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand1LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand1LowerLimit = TGCalDataOfUWBand3AttBand1LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand2UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand2UpperLimit = TGCalDataOfUWBand3AttBand2UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand2LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand2LowerLimit = TGCalDataOfUWBand3AttBand2LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand3UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand3UpperLimit = TGCalDataOfUWBand3AttBand3UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand3LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand3LowerLimit = TGCalDataOfUWBand3AttBand3LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand4UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand4UpperLimit = TGCalDataOfUWBand3AttBand4UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand4LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand4LowerLimit = TGCalDataOfUWBand3AttBand4LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand5UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand5UpperLimit = TGCalDataOfUWBand3AttBand5UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand5LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand5LowerLimit = TGCalDataOfUWBand3AttBand5LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand6UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand6UpperLimit = TGCalDataOfUWBand3AttBand6UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand6LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand6LowerLimit = TGCalDataOfUWBand3AttBand6LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand7UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand7UpperLimit = TGCalDataOfUWBand3AttBand7UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand7LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand7LowerLimit = TGCalDataOfUWBand3AttBand7LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand8UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand8UpperLimit = TGCalDataOfUWBand3AttBand8UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand8LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand8LowerLimit = TGCalDataOfUWBand3AttBand8LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand9UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand9UpperLimit = TGCalDataOfUWBand3AttBand9UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand3AttBand9LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand3AttBand9LowerLimit = TGCalDataOfUWBand3AttBand9LowerLimitRowChanged;
                // Range 5 Amp Cor
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand0UpperLimit") as BasicCalFile;
                // Range 5, UWBand4, is the last amplitude correction block. When it ends, the
                // method has requested 101 files: the attenuator breaks file plus 5 ranges times
                // 10 attenuator bands times 2 limits.
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand0UpperLimit = TGCalDataOfUWBand4AttBand0UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand0LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand0LowerLimit = TGCalDataOfUWBand4AttBand0LowerLimitRowChanged;
                // Within UWBand4, the attenuator band index in the file name, the handler name and
                // the sm_ field all carry the same digit, here 1.
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand1UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand1UpperLimit = TGCalDataOfUWBand4AttBand1UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand1LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand1LowerLimit = TGCalDataOfUWBand4AttBand1LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand2UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand2UpperLimit = TGCalDataOfUWBand4AttBand2UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand2LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand2LowerLimit = TGCalDataOfUWBand4AttBand2LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand3UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand3UpperLimit = TGCalDataOfUWBand4AttBand3UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand3LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand3LowerLimit = TGCalDataOfUWBand4AttBand3LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand4UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand4UpperLimit = TGCalDataOfUWBand4AttBand4UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand4LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand4LowerLimit = TGCalDataOfUWBand4AttBand4LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand5UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand5UpperLimit = TGCalDataOfUWBand4AttBand5UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand5LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand5LowerLimit = TGCalDataOfUWBand4AttBand5LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand6UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand6UpperLimit = TGCalDataOfUWBand4AttBand6UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand6LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand6LowerLimit = TGCalDataOfUWBand4AttBand6LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand7UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand7UpperLimit = TGCalDataOfUWBand4AttBand7UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand7LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand7LowerLimit = TGCalDataOfUWBand4AttBand7LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand8UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand8UpperLimit = TGCalDataOfUWBand4AttBand8UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand8LowerLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand8LowerLimit = TGCalDataOfUWBand4AttBand8LowerLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand9UpperLimit") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand9UpperLimit = TGCalDataOfUWBand4AttBand9UpperLimitRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGCalDataOfUWBand4AttBand9LowerLimit") as BasicCalFile;
                // This is the final amplitude correction entry, the UWBand4 AttBand9 lower limit.
                if (file != null) file.ItemChanged += sm_TGCalDataOfUWBand4AttBand9LowerLimit = TGCalDataOfUWBand4AttBand9LowerLimitRowChanged;
                // Temperature Coefficient
                file = AlignDataFactory.Instance.GetCalFile("TGTemperatureCoefficientsOfLowTemperature") as BasicCalFile;
                // Temperature coefficient data come from four files: one each for low, normal and
                // high temperature, plus a separate TGTemperatureCoefficient file. Each has its
                // own handler and field.
                if (file != null) file.ItemChanged += sm_TGTemperatureCoefficientsOfLowTemperature = TGTemperatureCoefficientsOfLowTemperatureRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGTemperatureCoefficientsOfNormalTemperature") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGTemperatureCoefficientsOfNormalTemperature = TGTemperatureCoefficientsOfNormalTemperatureRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGTemperatureCoefficientsOfHighTemperature") as BasicCalFile;
                if (file != null) file.ItemChanged += sm_TGTemperatureCoefficientsOfHighTemperature = TGTemperatureCoefficientsOfHighTemperatureRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGTemperatureCoefficient") as BasicCalFile;
                // TGTemperatureCoefficient is handled apart from the three per-temperature files,
                // so a change to it goes only to TGTemperatureCoefficientRowChanged.
                if (file != null) file.ItemChanged += sm_TGTemperatureCoefficient = TGTemperatureCoefficientRowChanged;
                // Settle Time
                file = AlignDataFactory.Instance.GetCalFile("TGSettleTime") as BasicCalFile;
                // The timing block adds the last two files, TGSettleTime and TGMinSweepTime. That
                // brings the total requested inside the guarded block to 107.
                if (file != null) file.ItemChanged += sm_TGSettleTime = TGSettleTimeRowChanged;
                file = AlignDataFactory.Instance.GetCalFile("TGMinSweepTime") as BasicCalFile;
                // This is the last subscription. The block has no else branch, so an object that
                // reaches Bind after the connecter is set leaves every sm_ field as it was.
                if (file != null) file.ItemChanged += sm_TGMinSweepTime = TGMinSweepTimeRowChanged;
            }
        }
    }
}
