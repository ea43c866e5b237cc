/*
 * Owner-drawn close button that paints an X as two diagonal lines inside the largest square
 * centered in its client area. Key and mouse handlers keep a pressed flag the same way
 * CustomButton does. OnPaint combines that flag with Enabled and cursor hover to choose the line
 * color. LineWidth ignores non-positive values, and every setter invalidates so the next paint
 * uses the new value.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Downloader.Controls
{
    public class CustomCloseButton : Button
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Pressed state: set by a Return/Space key-down or a left mouse-down, and cleared by
        /// key-up, mouse-up, enter or leave.
        /// </summary>
        private volatile bool isClicked;
        private Color activeColor = Color.FromArgb(68, 68, 68);
        private float lineWidth = 2f;
        private Color mouseClickColor = Color.FromArgb(192, 41, 213);
        private Color mouseOverColor = Color.FromArgb(244, 123, 34);

        public CustomCloseButton()
        {
            SetStyle(ControlStyles.UserPaint |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.OptimizedDoubleBuffer,
                        true);

            KeyDown += (s, e) =>
            {
                isClicked = e.KeyCode == Keys.Return || e.KeyCode == Keys.Space;
                Invalidate();
            };
            KeyUp += (s, e) =>
            {
                isClicked = false;
                Invalidate();
            };
            MouseDown += (s, e) =>
            {
                isClicked = e.Button == MouseButtons.Left;
                Invalidate();
            };
            MouseUp += (s, e) =>
            {
                isClicked = false;
                Invalidate();
            };
            MouseEnter += (s, e) =>
            {
                isClicked = false;
                Invalidate();
            };
            MouseLeave += (s, e) =>
            {
                isClicked = false;
                Invalidate();
            };
        }

        #region Properties

        public Color ActiveColor
        {
            get
            {
                return activeColor;
            }
            set
            {
                activeColor = value;
                Invalidate();
            }
        }

        public float LineWidth
        {
            get
            {
                return lineWidth;
            }
            set
            {
                // A width of zero or less is ignored, so the pen below always gets a positive
                // width.
                if (value > 0)
                {
                    lineWidth = value;
                    Invalidate();
                }
            }
        }

        public Color MouseClickColor
        {
            get
            {
                return mouseClickColor;
            }
            set
            {
                mouseClickColor = value;
                Invalidate();
            }
        }

        public Color MouseOverColor
        {
            get
            {
                return mouseOverColor;
            }
            set
            {
                mouseOverColor = value;
                Invalidate();
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Without visual styles, only the standard button drawn by base.OnPaint shows.
            if (!VisualStyleRenderer.IsSupported) return; // WinXP theme not supported.

            try
            {
                var graphics = e.Graphics;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                // The X is fitted to the largest centered square. Example: a 30x20 client with
                // LineWidth 2 gives side 20, left 5, right 24, top 0 and bottom 19.
                var buttonSide = Math.Min(ClientRectangle.Width, ClientRectangle.Height);
                var buttonLeft = (ClientRectangle.Width - buttonSide) / 2f;
                // Only the right and bottom ends are pulled in by half the line width; the left
                // and top ends sit on the square's edge.
                var buttonRight = buttonLeft + buttonSide - lineWidth / 2f;
                var buttonTop = (ClientRectangle.Height - buttonSide) / 2f;
                var buttonBottom = buttonTop + buttonSide - lineWidth / 2f;
                var pointTopLeft = new PointF(buttonLeft, buttonTop);
                var pointBottomLeft = new PointF(buttonLeft, buttonBottom);
                var pointTopRight = new PointF(buttonRight, buttonTop);
                var pointBottomRight = new PointF(buttonRight, buttonBottom);
                var isMouseOver = ClientRectangle.Contains(PointToClient(Cursor.Position));
                // Disabled draws in activeColor, the same as idle. Unlike CustomButton, keyboard
                // focus does not switch to the hover color.
                var lineColor = Enabled
                    ? isClicked
                        ? mouseClickColor
                        : isMouseOver
                            ? mouseOverColor
                            : activeColor
                    : activeColor;
                // Clears the whole area with the control's BackColor, inflated by 2 px on each
                // side so the edges are covered.
                using (var b = new SolidBrush(BackColor))
                {
                    graphics.FillRectangle(b, Rectangle.Inflate(ClientRectangle, 2, 2));
                }
                using (var bp = new Pen(lineColor, lineWidth))
                {
                    // The two diagonals cross at the square's center to form the X.
                    graphics.DrawLine(bp, pointTopLeft, pointBottomRight);
                    graphics.DrawLine(bp, pointTopRight, pointBottomLeft);
                }
            }
            catch(Exception ex)
            {
                // The error is logged at Debug only; the base paint then runs again over whatever
                // had been drawn so far.
                log.Debug("CustomCloseButton.OnPaint error", ex);
                base.OnPaint(e);
            }
        }
    }
}
