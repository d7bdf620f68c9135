/*
 * A transparent label that draws two red rounded-rectangle outlines under its text, with helpers
 * that build rounded or curved paths and can clip a control to them. OnPaint builds both outlines
 * with DrawRoundRect and disposes them at the end of each paint. SetWindowRegion clips this label
 * to a path from GetRoundedRectPath. Type clips any given control to a smoothed octagon.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Common
{
    /// <summary>
    /// 添加首页自定义区域显示Label
    /// </summary>
    public class LableKeyEx : Label
    {
        public LableKeyEx()
        {
            // A transparent background lets the parent show through around and between the two
            // outlines.
            this.BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // DrawRoundRect reads its third and fourth arguments as right and bottom coordinates.
            // So the outer path spans 0..Width-1 and 0..Height-1, which keeps its right and bottom
            // edges inside the client area. The inner path spans x 10..Width-10 and y
            // 0..Height-10. For example, at Width 100 and Height 40 its right arcs start at
            // 100-10-13 = 77.
            using (Pen pen = new Pen(Color.Red))
            using (System.Drawing.Drawing2D.GraphicsPath outer = DrawRoundRect(0, 0, this.Width - 1, this.Height - 1, 15),
                                                         inner = DrawRoundRect(10, 0, this.Width - 10, this.Height - 10, 13))
            {
                g.DrawPath(pen, outer);
                g.DrawPath(pen, inner);
            }
            // The base paint runs after the outlines, so the label text is drawn on top of them.
            base.OnPaint(e);
        }

        /// <summary>
        /// width and height are right and bottom edge coordinates, not sizes, and arcWidth is the
        /// diameter of each corner arc. For example, x=10, width=90 and arcWidth=13 put the
        /// top-right arc across x 77..90.
        /// </summary>
        public System.Drawing.Drawing2D.GraphicsPath DrawRoundRect(int x, int y, int width, int height, int arcWidth)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddArc(x, y, arcWidth, arcWidth, 180, 90);//左上角
            path.AddArc(width - arcWidth, y, arcWidth, arcWidth, 270, 90);//右上角
            path.AddArc(width - arcWidth, height - arcWidth, arcWidth, arcWidth, 0, 90);//右下角
            path.AddArc(x, height - arcWidth, arcWidth, arcWidth, 90, 90);//左下角
            // Closing the figure adds the final straight edge from the bottom-left arc back up to
            // the top-left arc.
            path.CloseAllFigures();
            return path;
        }

        /// <summary>
        /// 设置region：无clip区域
        /// </summary>
        public void SetWindowRegion(int width, int height)
        {
            Rectangle rect = new Rectangle(0, 0, width, height);
            // The 8 passed as a radius is used as the arc diameter, so the corners round off with
            // a radius of 4.
            System.Drawing.Drawing2D.GraphicsPath FormPath = GetRoundedRectPath(rect, 8);
            this.Region = new Region(FormPath);
            // The region holds its own copy of the shape, so the path is released here.
            FormPath.Dispose();
        }

        /// <summary>
        /// 获取圆角矩形路径
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // The value is used directly as the size of the arc's bounding box, so the visible
            // corner radius is half of it.
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new System.Drawing.Size(diameter, diameter));
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //1
            path.AddArc(arcRect, 180, 90);
            // The arc box moves clockwise from corner to corner. For rect (0,0,100,40) with
            // diameter 8, it moves to X=92 here, then Y=32, then back to X=0.
            arcRect.X = rect.Right - diameter;
            //2
            path.AddArc(arcRect, 270, 90);
            arcRect.Y = rect.Bottom - diameter;
            //3
            path.AddArc(arcRect, 0, 90);
            arcRect.X = rect.Left;
            //4
            path.AddArc(arcRect, 90, 90);
            // CloseFigure draws the left edge from the last arc back to the first.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Cuts each corner of sender by Width/divisor and Height/divisor and joins the eight
        /// points with a closed cardinal curve, where tension sets how rounded the curve is. For a
        /// 200x100 control with divisor 10, the points include (0,10), (20,0), (180,0) and
        /// (200,10). Integer division means a divisor of 0 throws DivideByZeroException.
        /// </summary>
        private void Type(Control sender, int divisor, double tension)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddClosedCurve(new Point[] 
            {
                new Point(0, sender.Height/divisor), new Point(sender.Width/divisor, 0), new Point(sender.Width - sender.Width/divisor, 0), 
                new Point(sender.Width, sender.Height/divisor), new Point(sender.Width, sender.Height - sender.Height/divisor), 
                new Point(sender.Width - sender.Width/divisor, sender.Height), new Point(sender.Width/divisor, sender.Height), 
                new Point(0, sender.Height - sender.Height/divisor) 
            }, (float)tension);
            // The new region replaces any region sender already had, and only the inside of the
            // curve stays visible.
            sender.Region = new Region(path);
        }
    }
}
