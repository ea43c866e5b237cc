/*
 * Draws, fills and partly fills rounded rectangles on a Graphics surface. All three public methods
 * share one path builder that places the corner arcs inset by the line width. The builder either
 * closes the outline with two right-hand arcs or cuts it off with a straight vertical edge at a
 * fraction of the width. A radius of zero or less falls back to plain rectangles, which ignore the
 * line width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Common.Extensions
{
    public static class GraphicsExtensions
    {
        #region Public

        public static void DrawRoundedRectangle(this Graphics g, Pen pen, Rectangle bounds, float radius, float lineWidth)
        {
            // With no positive radius the arcs would have no size, so the plain rectangle is drawn
            // over the full bounds.
            if (radius <= 0f)
            {
                g.DrawRectangle(pen, bounds);
                return;
            }

            using (var path = GetRoundedRectanglePath(bounds, radius, lineWidth))
            {
                g.DrawPath(pen, path);
            }
        }

        public static void FillRoundedRectangle(this Graphics g, Brush brush, Rectangle bounds, float radius, float lineWidth)
        {
            if (radius <= 0f)
            {
                g.FillRectangle(brush, bounds);
                return;
            }

            using (var path = GetRoundedRectanglePath(bounds, radius, lineWidth))
            {
                g.FillPath(brush, path);
            }
        }

        public static void FillRoundedRectangleLeftPart(this Graphics g, Brush brush, Rectangle bounds, float radius, float lineWidth, float percent)
        {
            // A percent at or below 0 draws nothing, and at or above 1 fills the whole rounded
            // shape, so the path builder only sees fractions strictly between them.
            if (percent <= 0f)
            {
                return;
            }

            if (percent >= 1f)
            {
                FillRoundedRectangle(g, brush, bounds, radius, lineWidth);
                return;
            }

            if (radius <= 0f)
            {
                // The square-cornered partial fill takes percent of the width from the left edge;
                // for example, a width of 200 with percent 0.25 fills 50 pixels.
                g.FillRectangle(brush, new RectangleF(bounds.X, bounds.Y, percent * bounds.Width, bounds.Height));
                return;
            }

            using (var path = GetRoundedRectanglePath(bounds, radius, lineWidth, percent))
            {
                g.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Each corner arc is a diameter-sized box moved between the corners by changing only its X
        /// or Y. The top and left sides are inset by half the line width, while the right and
        /// bottom sides are pulled in by the full line width. The arc angles run clockwise from
        /// 180, so GraphicsPath links each arc to the next with a straight segment.
        /// </summary>
        private static GraphicsPath GetRoundedRectanglePath(RectangleF bounds, float radius, float lineWidth, float percent = 1f)
        {
            var diameter = 2f * radius;
            var arc = new RectangleF(bounds.Location.X + lineWidth/2, bounds.Location.Y + lineWidth/2, diameter, diameter);
            var path = new GraphicsPath(); //Path start sign - topleft point
            path.AddArc(arc, 180, 90); //Path - semicircle topleft
            if (percent == 1)
            {
                //Path - semicircle topright
                arc.X = bounds.Right - diameter - lineWidth;
                path.AddArc(arc, 270, 90);

                //Path - semicircle botright
                arc.Y = bounds.Bottom - diameter - lineWidth;
                path.AddArc(arc, 0, 90);
            }
            else
            {
                //Path - line to botright
                arc.Y = bounds.Bottom - diameter - lineWidth;
                // The cut edge sits at Left + lineWidth/2 + percent * Width. For bounds
                // (0,0,100,20) with line width 2 and percent 0.5, it runs from (51,1) to (51,18),
                // and 18 matches the bottom of the lower arcs.
                var leftTop = new PointF(bounds.Left + lineWidth / 2 + percent * bounds.Width, bounds.Top + lineWidth / 2);
                var leftBottom = new PointF(leftTop.X, bounds.Bottom - lineWidth);
                path.AddLine(leftTop, leftBottom);
            }

            //Path - semicircle botleft
            arc.X = bounds.Left + lineWidth/2;
            path.AddArc(arc, 90, 90);

            //Path finish sign - close line from bottomleft to topleft
            path.CloseFigure();

            return path;
        }

        #endregion Public
    }
}
