using System;


namespace HADS
{
    /// <summary>
    /// The limits each licensable option code gives (maximum frequency, IF bandwidth, preamp
    /// frequency, ... in Hz), as the hardware description sets them; PathModelOptions turns
    /// the installed options into capabilities with them. An option the description does
    /// not set reads 0. FSA, BBA and LNP are flags rather than limits.
    /// </summary>
    public class OptionMap : LogicalMeasHW
    {
        public OptionMap() : base() { }

        /// <summary>
        /// The values come from the hardware description; there is nothing to bind.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
        }

        public double Max503 { get; set; }

        public double Max504 { get; set; }

        public double Max506 { get; set; }

        public double Max507 { get; set; }

        public double Max508 { get; set; }

        public double Max513 { get; set; }

        public double Max526 { get; set; }

        public double Max532 { get; set; }

        public double Max540 { get; set; }

        public double Max543 { get; set; }

        public double Max544 { get; set; }

        public double Max550 { get; set; }

        public double Max590 { get; set; }

        public double Max5CX { get; set; }

        public double MaxHCX { get; set; }

        public double MaxB25 { get; set; }

        public double MaxB40 { get; set; }

        public double MaxS40 { get; set; }

        public double MaxP03 { get; set; }

        public double MaxP06 { get; set; }

        public double MaxP07 { get; set; }

        public double MaxP08 { get; set; }

        public double MaxP13 { get; set; }

        public double MaxP26 { get; set; }

        public double MaxP32 { get; set; }

        public double MaxP40 { get; set; }

        public double MaxP43 { get; set; }

        public double MaxP44 { get; set; }

        public double MaxP50 { get; set; }

        public double MaxEA3 { get; set; }

        public double MaxR13 { get; set; }

        public bool FSA { get; set; }

        public bool BBA { get; set; }

        public bool LNP { get; set; }
    }
}
