namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// A rectangle in data units, given by its left, top, right and bottom edges.
    /// </summary>
    public struct RectangleDouble
    {
        public double Left;
        public double Top;
        public double Right;
        public double Bottom;

        public RectangleDouble(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }
}
