namespace FaceInView.Interfaces
{
    /// <summary>
    /// A point with a scale; Point() gives it scaled, rounded to whole pixels.
    /// </summary>
    internal class ScalablePoint
    {
        private readonly System.Drawing.PointF _point;
        private readonly float _scale;

        internal ScalablePoint(System.Drawing.PointF point, float scale)
        {
            _point = point;
            _scale = scale;
        }

        public System.Drawing.Point Point()
        {
            return System.Drawing.Point.Round(new System.Drawing.PointF(_point.X * _scale, _point.Y * _scale));
        }
    }
}
