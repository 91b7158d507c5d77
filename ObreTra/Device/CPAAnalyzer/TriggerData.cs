/*
 * Holds trigger settings in four groups: basic edge triggering, frame triggering, TV triggering
 * and gating. Init sets all 28 properties to fixed defaults, and SetParam copies all 28 from
 * another TriggerData. Both override members of CPAAnalyzerBaseEntity. The JsonProperty attributes
 * give Newtonsoft.Json shorter names than the C# properties, so the JSON form and the code names
 * differ.
 */
using Newtonsoft.Json;

namespace ObreTra.Device.CPAAnalyzer
{
    public class TriggerData : CPAAnalyzerBaseEntity
    {
        /// <summary>
        /// Newtonsoft.Json reads and writes this property as "Source". Renaming the C# property
        /// leaves the JSON unchanged, but editing the attribute string changes the wire name.
        /// </summary>
        [JsonProperty("Source")]
        public int TriggerSource { get; set; }     // 0：Immediate触发,1:External触发

        [JsonProperty("Level")]
        public double TriggerLevel { get; set; }   // 触发级别

        [JsonProperty("Slope")]
        public int TriggerSlope { get; set; }      // 0：上升沿，1:下降沿

        /// <summary>
        /// Being bool, this is written by Newtonsoft.Json as true or false rather than as the 0 or
        /// 1 in the note beside it. The same applies to the other bool mode flags.
        /// </summary>
        [JsonProperty("DelayMode")]
        public bool TriggerDelayMode { get; set; }   // 触发延迟模式 0:Off 1：ON

        [JsonProperty("Delay")]
        public double TriggerDelay { get; set; }   // 触发延迟时间

        [JsonProperty("HoldoffMode")]
        public bool TriggerHoldoffMode { get; set; }   // 触发保持模式 0:Off 1：ON

        [JsonProperty("Holdoff")]
        public double TriggerHoldoff { get; set; }  // 触发保持时间

        [JsonProperty("AutoMode")]
        public bool AutoTriggerMode { get; set; }  //自动触发模式 0:Off 1：ON

        [JsonProperty("AutoTime")]
        public double AutoTriggerTime { get; set; } //自动触发等待时间

        [JsonProperty("Period")]
        public double FrameTrigPeriod { get; set; }

        [JsonProperty("Offset")]
        public double FrameTrigOffsetOnce { get; set; }

        /// <summary>
        /// Uses the same 0/1 coding as TriggerSource, but under the JSON name "SyncSource".
        /// </summary>
        [JsonProperty("SyncSource")]
        public int FrameTrigSync { get; set; }    // 0：Immediate触发,1:External触发

        [JsonProperty("TVLine")]
        public int TVTriggerLine { get; set; }

        [JsonProperty("Field")]
        public int TVTriggerField { get; set; }

        [JsonProperty("Standard")]
        public int TVTriggerStandard { get; set; }

        [JsonProperty("TVSource")]
        public int TVTriggerSource { get; set; }   // 0：Immediate触发,1:External触发

        /// <summary>
        /// The Gate properties have no JsonProperty attribute, so Newtonsoft.Json uses their C#
        /// names unchanged, and renaming one changes its JSON name.
        /// </summary>
        public int GateMethod { get; set; }

        public int GateType { get; set; }

        public int GateSource { get; set; }

        public double GateLevel { get; set; }

        public int GateSlope { get; set; }

        public double GateDelay { get; set; }

        public double GateDuration { get; set; }

        /// <summary>
        /// Unlike the bool trigger mode flags, the gate mode flags are ints.
        /// </summary>
        public int GateHoldOffMode { get; set; }
        public double GateHoldOff { get; set; }

        public int GateRecoveryMode { get; set; }

        public double GateRecovery { get; set; }

        public int GateCompensationMode { get; set; }



        /// <summary>
        /// With the codes noted on the properties, these defaults give an immediate, rising-edge
        /// trigger with delay, holdoff and auto trigger all off. Every property is assigned a
        /// literal, so the result does not depend on earlier state.
        /// </summary>
        public override void Init()
        {
            TriggerSource = 0;
            TriggerLevel = 0.5;
            TriggerSlope = 0;
            TriggerDelayMode = false;
            TriggerDelay = 0.0;
            TriggerHoldoffMode = false;
            TriggerHoldoff = 0.0;
            AutoTriggerMode = false;
            AutoTriggerTime = 0.0;
            // Non-zero defaults worth noting: FrameTrigPeriod 0.2, TVTriggerLine 17, and GateLevel
            // 5.0, which is ten times the 0.5 TriggerLevel default.
            FrameTrigPeriod = 0.2;
            FrameTrigOffsetOnce = 0.0;
            FrameTrigSync = 0;
            TVTriggerLine = 17;
            TVTriggerField = 0;
            TVTriggerStandard = 0;
            TVTriggerSource = 0;
            GateMethod = 0;
            GateType = 0;
            GateSource = 0;
            GateLevel = 5.0;
            GateSlope = 0;
            GateDelay = 0.0;
            GateDuration = 0.0;
            GateHoldOffMode = 0;
            GateHoldOff = 0.0;
            GateRecoveryMode = 0;
            GateRecovery = 0.0;
            GateCompensationMode = 0;
        }

        /// <summary>
        /// Copies each of the 28 properties by assignment. As all of them are int, double or bool,
        /// this object shares no state with the source afterwards.
        /// </summary>
        public override void SetParam(CPAAnalyzerBaseEntity entity)
        {
            // A null entity or one of another subclass makes temp null, and the call then changes
            // nothing and throws nothing.
            TriggerData temp = entity as TriggerData;
            if (temp != null)
            {
                this.TriggerSource = temp.TriggerSource;
                this.TriggerLevel = temp.TriggerLevel;
                this.TriggerSlope = temp.TriggerSlope;
                this.TriggerDelayMode = temp.TriggerDelayMode;
                this.TriggerDelay = temp.TriggerDelay;
                this.TriggerHoldoffMode = temp.TriggerHoldoffMode;
                this.TriggerHoldoff = temp.TriggerHoldoff;
                this.AutoTriggerMode = temp.AutoTriggerMode;
                this.AutoTriggerTime = temp.AutoTriggerTime;
                this.FrameTrigPeriod = temp.FrameTrigPeriod;
                this.FrameTrigOffsetOnce = temp.FrameTrigOffsetOnce;
                this.FrameTrigSync = temp.FrameTrigSync;
                this.TVTriggerLine = temp.TVTriggerLine;
                this.TVTriggerField = temp.TVTriggerField;
                this.TVTriggerStandard = temp.TVTriggerStandard;
                this.TVTriggerSource = temp.TVTriggerSource;
                this.GateMethod = temp.GateMethod;
                this.GateType = temp.GateType;
                this.GateSource = temp.GateSource;
                this.GateLevel = temp.GateLevel;
                this.GateSlope = temp.GateSlope;
                this.GateDelay = temp.GateDelay;
                this.GateDuration = temp.GateDuration;
                this.GateHoldOffMode = temp.GateHoldOffMode;
                this.GateHoldOff = temp.GateHoldOff;
                this.GateRecoveryMode = temp.GateRecoveryMode;
                this.GateRecovery = temp.GateRecovery;
                this.GateCompensationMode = temp.GateCompensationMode;
            }
        }
    }
}
