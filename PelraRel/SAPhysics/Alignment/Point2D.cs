namespace PelraRel.SAPhysics.Alignment
{
    /// <summary>
    /// One (x, y) sample of a curve to be fitted, e.g. tune voltage against DAC value.
    /// </summary>
    public struct Point2D
    {
        public double x, y;

        public Point2D(double x1, double y1)
        {
            x = x1;
            y = y1;
        }
    }
}
