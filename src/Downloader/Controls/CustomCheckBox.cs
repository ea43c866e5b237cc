/*
 * Owner-drawn check box that paints a square box, either bordered or borderless, with a
 * two-segment check mark and the label text beside it. OnPaint positions the box from CheckAlign
 * and places the text after the box plus a gap, using TextAlign for its vertical position. It
 * picks box colors from Checked, focus and cursor hover. It then draws the background, box fill,
 * check mark, border and text in that order. Setters invalidate so changes show on the next paint;
 * size, gap and width ignore non-positive values. Toggling the check moves focus to the parent.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace Downloader.Controls
{
    public class CustomCheckBox : CheckBox
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Color borderColor = Color.FromArgb(68, 68, 68);
        private bool borderlessBox;
        private float borderWidth = 2f;
        private Color boxBackColor = Color.FromArgb(153, 153, 153);
        /// <summary>
        /// Side of the square box in pixels.
        /// </summary>
        private int boxSize = 20;
        /// <summary>
        /// Horizontal gap in pixels between the box and the start of the text.
        /// </summary>
        private int boxTextDiv = 2;
        private Color checkedBorderColor = Color.White;
        private Color checkedBoxBackColor = Color.FromArgb(192, 41, 213);
        private Color checkmarkColor = Color.White;
        private Color mouseOverBoxBackColor = Color.FromArgb(244, 123, 34);

        public CustomCheckBox()
        {
            SetStyle(ControlStyles.UserPaint |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.OptimizedDoubleBuffer,
                        true);

            // Focus goes to the parent, if there is one, after each toggle. The box then stops
            // counting as Focused, so the hover color shows only while the cursor is over it.
            CheckedChanged += (s, e) =>
            {
                Parent?.Focus();
                Invalidate();
            };
            // Hover is read from the cursor at paint time, so entering and leaving only need to
            // trigger a repaint.
            MouseEnter += (s, e) =>
            {
                Invalidate();
            };
            MouseLeave += (s, e) =>
            {
                Invalidate();
            };
        }

        #region Properties

        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        public bool BorderlessBox
        {
            get
            {
                return borderlessBox;
            }
            set
            {
                borderlessBox = value;
                Invalidate();
            }
        }

        public float BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                // A width of zero or less is ignored, so the check-mark and border pens always get
                // a positive width.
                if (value > 0)
                {
                    borderWidth = value;
                    Invalidate();
                }
            }
        }

        public Color BoxBackColor
        {
            get
            {
                return boxBackColor;
            }
            set
            {
                boxBackColor = value;
                Invalidate();
            }
        }

        public int BoxSize
        {
            get
            {
                return boxSize;
            }
            set
            {
                // A size of zero or less is ignored, keeping the previous box side.
                if (value > 0)
                {
                    boxSize = value;
                    Invalidate();
                }
            }
        }

        public int BoxTextDiv
        {
            get
            {
                return boxTextDiv;
            }
            set
            {
                if (value > 0)
                {
                    boxTextDiv = value;
                    Invalidate();
                }
            }
        }

        public Color CheckedBorderColor
        {
            get
            {
                return checkedBorderColor;
            }
            set
            {
                checkedBorderColor = value;
                Invalidate();
            }
        }

        public Color CheckedBoxBackColor
        {
            get
            {
                return checkedBoxBackColor;
            }
            set
            {
                checkedBoxBackColor = value;
                Invalidate();
            }
        }

        public Color CheckmarkColor
        {
            get
            {
                return checkmarkColor;
            }
            set
            {
                checkmarkColor = value;
                Invalidate();
            }
        }

        public Color MouseOverBoxBackColor
        {
            get
            {
                return mouseOverBoxBackColor;
            }
            set
            {
                mouseOverBoxBackColor = value;
                Invalidate();
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Without visual styles, only the standard check box drawn by base.OnPaint shows.
            if (!VisualStyleRenderer.IsSupported) return; // WinXP theme not supported.

            try
            {
                var graphics = e.Graphics;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                // x and y are the space left around the box after a 2 px left margin and a 3 px
                // top margin. Example: a 200x30 client with the default 20 px box gives x=178 and
                // y=7; integer halving gives middleY=3, so MiddleLeft lands at (2,3).
                var x = ClientRectangle.Width - boxSize - 2;
                var y = ClientRectangle.Height - boxSize - 3;
                var middleX = x / 2;
                var middleY = y / 2;
                var boxLocation = CheckAlign switch
                {
                    ContentAlignment.TopLeft => new Point(2, 3),
                    ContentAlignment.MiddleLeft => new Point(2, middleY),
                    ContentAlignment.BottomLeft => new Point(2, y),
                    ContentAlignment.TopCenter => new Point(middleX, 3),
                    ContentAlignment.MiddleCenter => new Point(middleX, middleY),
                    ContentAlignment.BottomCenter => new Point(middleX, y),
                    ContentAlignment.TopRight => new Point(x, 3),
                    ContentAlignment.MiddleRight => new Point(x, middleY),
                    ContentAlignment.BottomRight => new Point(x, y),
                    _ => new Point(2, 3),
                };
                var boxRectangle = new Rectangle(boxLocation, new Size(boxSize, boxSize));
                // The text start assumes the box sits at the left, whatever CheckAlign says: with
                // the defaults this is 2 + 20 + 2 = 24.
                var textX = 2 + boxSize + boxTextDiv;
                // Bounding the width makes long labels wrap within the space right of the box; the
                // height drops by the 3 px top margin.
                var textMaximumSize = new SizeF(ClientRectangle.Width - textX, ClientRectangle.Height - 3);
                var textBounds = graphics.MeasureString(Text, Font, textMaximumSize);

                var textTop = ClientRectangle.Height - textBounds.Height;
                // Float division, unlike the integer halving used for the box.
                var textMiddle = textTop / 2f;
                // Only the three left alignments are honored; every other TextAlign falls back to
                // the top, 3 px down.
                var textLocation = TextAlign switch
                {
                    ContentAlignment.TopLeft => new PointF(textX, 3),
                    ContentAlignment.MiddleLeft => new PointF(textX, textMiddle),
                    ContentAlignment.BottomLeft => new PointF(textX, textTop),
                    _ => new PointF(textX, 3),
                };

                var textRectangle = new RectangleF(textLocation, textBounds);
                // The check mark is inset 3 px from the box edge when a border is drawn and 1 px
                // without one; with the defaults the inner span is 20 - 6 = 14.
                var boxBorder = borderlessBox ? 1 : 3;
                var boxRectNoBorder = boxSize - (boxBorder * 2);
                // The mark runs from two-thirds down the left side, to the bottom at one-third
                // across, up to one-third down the right side, all raised 3 px. With the defaults
                // and the box at (2,3) this gives (5, 12.33), (9.67, 17) and (19, 7.67).
                var checkmarkPoint1 = new PointF(boxLocation.X + boxBorder, boxLocation.Y + boxBorder + (boxRectNoBorder * 0.6666666f) - 3);
                var checkmarkPoint2 = new PointF(checkmarkPoint1.X + (boxRectNoBorder * 0.33333334f), boxLocation.Y + boxBorder + boxRectNoBorder - 3);
                var checkmarkPoint3 = new PointF(checkmarkPoint1.X + boxRectNoBorder, boxLocation.Y + boxBorder + (boxRectNoBorder * 0.33333334f) - 3);
                var isMouseOver = ClientRectangle.Contains(PointToClient(Cursor.Position));
                // The locals shadow the fields, hence this. on the field reads; the border color
                // depends only on Checked, never on hover.
                var borderColor = Checked ? checkedBorderColor : this.borderColor;
                // A checked box keeps its checked color even under hover or focus; there is no
                // separate disabled color.
                var boxBackColor = Checked
                    ? checkedBoxBackColor
                    : Focused || isMouseOver
                        ? mouseOverBoxBackColor
                        : this.boxBackColor;
                // The control's BackColor property clears the whole area, inflated by 2 px on each
                // side so the edges are covered.
                using (var b = new SolidBrush(BackColor))
                {
                    graphics.FillRectangle(b, Rectangle.Inflate(ClientRectangle, 2, 2));
                }
                using (var backColorBrush = new SolidBrush(boxBackColor))
                {
                    graphics.FillRectangle(backColorBrush, boxRectangle);
                }
                // The mark is drawn before the border, so the border covers any mark ends that
                // touch the box edge.
                if (Checked)
                {
                    using (var checkMarkPen = new Pen(checkmarkColor, borderWidth))
                    {
                        graphics.DrawLine(checkMarkPen, checkmarkPoint1, checkmarkPoint2);
                        graphics.DrawLine(checkMarkPen, checkmarkPoint2, checkmarkPoint3);
                    }
                }

                // In borderless mode the border color is computed but never drawn.
                if (!borderlessBox)
                {
                    using (var boxColorPen = new Pen(borderColor, borderWidth))
                    {
                        graphics.DrawRectangle(boxColorPen, boxRectangle);
                    }
                }

                using (var textColorBrush = new SolidBrush(ForeColor))
                {
                    // DrawString wraps the text within the rectangle measured above, in ForeColor
                    // for every state.
                    graphics.DrawString(Text, Font, textColorBrush, textRectangle);
                }
            }
            catch(Exception ex)
            {
                // The error is logged at Debug only; the base paint then runs again over whatever
                // had been drawn so far.
                log.Debug("CustomCheckBox.OnPaint error", ex);
                base.OnPaint(e);
            }
        }
    }
}
