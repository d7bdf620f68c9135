/*
 * An owner-drawn list box whose rows are ListBoxItem objects, all painted in OnPaint rather than
 * through per-item draw events. Each row shows the item's image when present. A row with a nonzero
 * EventType also shows a zero-padded Num and then its Title; otherwise only the Title is drawn,
 * near the middle. All text uses the item's own Color. The vertical scroll bar appears only when
 * VerticalScrollbar is set, which recreates the window handle so CreateParams can drop WS_VSCROLL.
 * WndProc discards mouse-wheel messages, and a click sets isCheck and repaints at once.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Common
{
    #region Class ListBoxEx
    /// <summary>
    /// Rop ListBox控件
    /// </summary>
    public class ListBoxEx : ListBox
    {
        /// <summary>
        /// The window style bit for a native vertical scroll bar, cleared in CreateParams while
        /// verticalScrollbar is false.
        /// </summary>
        private const int WS_VSCROLL = 0x00200000;

        private Color _TitleColor;
        private Color _DescriptionColor;
        private Color _BodyColor;
        private Color _SelectedColor;
        /// <summary>
        /// Defaults to false, so the list starts without a vertical scroll bar.
        /// </summary>
        private bool verticalScrollbar;

        /// <summary>
        /// BorderPens and the brushes below are assigned only in PaintInitialize. TitleBrush is
        /// also reassigned and disposed for each numbered row in DrawButtonImage.
        /// </summary>
        private Pen BorderPens;
        private Brush TitleBrush;
        private Brush DescriptionBrush;
        private Brush SelectedBrush;

        /// <summary>
        /// A single rectangle reused for every row in OnPaint, with all four fields overwritten
        /// each iteration.
        /// </summary>
        private Rectangle ItemRec;
        public int lastCount = 0;

        /// <summary>
        /// 编辑器
        /// </summary>
        private TextBox txtEdit = new TextBox();

        /// <summary>
        /// 双击列表控件
        /// </summary>
        private bool _canDoubleClick;
        public bool canDoubleClick
        {
            get { return _canDoubleClick; }
            set { _canDoubleClick = value; }
        }

        public bool isCheck = false;


        /// <summary>
        /// A buffer shared by every Format call. Format empties it first, so each returned string
        /// holds only the current number.
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        public ListBoxEx()
        {
            // Combined with UserPaint, rows are painted by the OnPaint override below instead of
            // through DrawItem.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
            // The row pitch OnPaint uses to place each row, 28 pixels.
            this.ItemHeight = 28;

            // Wires this control's own Click event to OnClick, which repaints immediately.
            this.Click += new EventHandler(OnClick);
        }


        public virtual bool VerticalScrollbar
        {
            get
            {
                return verticalScrollbar;
            }
            set
            {
                // Only a real change recreates the handle, which makes Windows read CreateParams
                // again and so add or remove the scroll bar.
                if (verticalScrollbar != value)
                {
                    verticalScrollbar = value;
                    RecreateHandle();
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams p = base.CreateParams;
                // Clearing the bit keeps the native scroll bar off the window.
                if (!verticalScrollbar)
                    p.Style &= ~WS_VSCROLL;
                return p;
            }
        }

        /// <summary>
        /// 获取或设置标题文字颜色
        /// </summary>
        /// <value></value>
        /// <returns>一个 System.Drawing.Color 结构，表示标题文字的颜色值</returns>
        public Color TitleColor
        {
            get
            {
                return _TitleColor;
            }
            set
            {
                try
                {
                    _TitleColor = value;
                }
                catch (System.Exception)
                {

                }
            }
        }

        /// <summary>
        /// 获取或设置描述文字颜色
        /// </summary>
        /// <value></value>
        /// <returns>一个 System.Drawing.Color 结构，表示描述文字的颜色值</returns>
        public Color DescriptionColor
        {
            get
            {
                return _DescriptionColor;
            }
            set
            {
                try
                {
                    _DescriptionColor = value;
                }
                catch (System.Exception)
                {

                }
            }
        }

        /// <summary>
        /// 获取或设置背景色
        /// </summary>
        /// <value></value>
        /// <returns>一个 System.Drawing.Color 结构，表示背景色的颜色值</returns>
        public Color BodyColor
        {
            get
            {
                return _BodyColor;
            }
            set
            {
                try
                {
                    _BodyColor = value;
                }
                catch (System.Exception)
                {

                }
            }
        }

        /// <summary>
        /// 获取或设置当鼠标滑过时的颜色
        /// </summary>
        /// <value></value>
        /// <returns>一个 System.Drawing.Color 结构，表示鼠标滑过时的颜色</returns>
        public Color SelectedColor
        {
            get
            {
                return _SelectedColor;
            }
            set
            {
                try
                {
                    _SelectedColor = value;
                }
                catch (System.Exception)
                {

                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Every item is painted on each pass, including those scrolled out of view. Y is
            // measured from TopIndex, so with TopIndex 3 and ItemHeight 28, item 5 lands at Y=56
            // and items above the top get negative Y.
            for (int i = 0; i < this.Items.Count; i++)
            {
                ItemRec.X = 20;
                ItemRec.Y = (-TopIndex + i) * ItemHeight;
                ItemRec.Width = this.Width - 39;
                ItemRec.Height = ItemHeight;


                // Both branches call DrawButtonImage with the same arguments, so the selected row
                // is drawn the same way as the others.
                if (this.SelectedIndex == i)
                    DrawSelectItems(pe, i, ItemRec);
                else
                    DrawNormalItems(pe, i, ItemRec);
            }

            // The base call comes after the custom rows, so Paint subscribers draw over them.
            base.OnPaint(pe);
        }

        private void DrawSelectItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            DrawButtonImage(pe, Index, ref rec);
        }

        private void DrawNormalItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            DrawButtonImage(pe, Index, ref rec);
        }

        /// <summary>
        /// rec is passed by ref but never changed here. Only its X and Y are read.
        /// </summary>
        private void DrawButtonImage(PaintEventArgs pe, int Index, ref Rectangle rec)
        {
            pe.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
            pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // The icon box is 21x21 and starts 40 pixels right of rec.X. With the X of 20 set in
            // OnPaint, that is x=60.
            Rectangle itemRect = new Rectangle(rec.X + 40, rec.Y, 21, 21);
            // Every item is cast to ListBoxItem, so adding any other type to Items throws
            // InvalidCastException during paint.
            if (((ListBoxItem)this.Items[Index]).Iamge != null)
            {
                pe.Graphics.DrawImage(((ListBoxItem)this.Items[Index]).Iamge, itemRect);
            }

            // A nonzero EventType draws the padded number at x=5 and the title at x=105. Zero
            // draws only the title, at Width/2-30.
            if (((ListBoxItem)this.Items[Index]).EventType != 0)
            {
                // The using statement stores the new brush in the TitleBrush field and disposes it
                // at the end of the block, so the field then refers to a disposed brush.
                using (this.TitleBrush = new SolidBrush(((ListBoxItem)this.Items[Index]).Color))
                {
                    // Format reads Num.Length, so a row with a nonzero EventType and a null Num
                    // throws here.
                    pe.Graphics.DrawString(Format(((ListBoxItem)this.Items[Index]).Num), this.Font, this.TitleBrush,
                        5,
                        rec.Y + 3);
                }

                using (Brush _DescriptionBrush = new SolidBrush(((ListBoxItem)this.Items[Index]).Color))
                {
                    pe.Graphics.DrawString(((ListBoxItem)this.Items[Index]).Title, this.Font, _DescriptionBrush,
                        105,
                        rec.Y + 3);
                }
                
            }
            else
            {
                using (Brush _DescriptionBrush = new SolidBrush(((ListBoxItem)this.Items[Index]).Color))
                {
                    pe.Graphics.DrawString(((ListBoxItem)this.Items[Index]).Title, this.Font, _DescriptionBrush,
                        this.Width / 2 - 30,
                        rec.Y + 3);
                }
            }
        }

        /// <summary>
        /// 格式化显示前面的0
        /// </summary>
        /// <param name="_Num"></param>
        /// <returns></returns>
        public string Format(string _Num)
        {
            // Empties the shared buffer so text from the previous call is not prefixed to this
            // result.
            sb.Remove(0, sb.Length);
            // Pads to at least four characters: "7" becomes "0007", "42" becomes "0042", "123"
            // becomes "0123", and "12345" is returned unchanged. An empty string gives "000", and
            // a null argument throws NullReferenceException.
            if (_Num.Length < 2)
            {
                return sb.Append("000").Append(_Num).ToString();
            }
            else if (_Num.Length >= 2 && _Num.Length < 3)
            {
                return sb.Append("00").Append(_Num).ToString();
            }
            else if (_Num.Length >= 3 && _Num.Length < 4)
            {
                return sb.Append("0").Append(_Num).ToString();
            }
            else if (_Num.Length >= 4)
            {
                return _Num;
            }
            else return sb.Append("0").ToString();
        }

        private void DrawDisbledItems(PaintEventArgs pe, int Index)
        { }

        /// <summary>
        /// Sets isCheck and repaints synchronously through Refresh rather than waiting for the next
        /// paint message.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            isCheck = true;
            this.Refresh();
        }

       

        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            isCheck = true;
            this.Refresh();
        }

      

        /// <summary>
        /// The empty override does not call the base method, so the MouseDoubleClick event is never
        /// raised to subscribers.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Empty colors are replaced with defaults: black title and description, LightSteelBlue
        /// body and white selection. New brushes and a pen are then built from them.
        /// </summary>
        private void PaintInitialize()
        {
            this.TitleColor = this.TitleColor.IsEmpty ? Color.Black : this.TitleColor;
            this.DescriptionColor = this.DescriptionColor.IsEmpty ? Color.Black : this.DescriptionColor;
            this.BodyColor = this.BodyColor.IsEmpty ? Color.LightSteelBlue : this.BodyColor;
            this.SelectedColor = this.SelectedColor.IsEmpty ? Color.White : this.SelectedColor;

            this.TitleBrush = new SolidBrush(TitleColor);
            this.DescriptionBrush = new SolidBrush(DescriptionColor);
            this.BorderPens = new Pen(BodyColor);
            this.SelectedBrush = new SolidBrush(SelectedColor);
        }

        /// <summary>
        /// 0x020A is WM_MOUSEWHEEL. Dropping it keeps the wheel from scrolling the list and from
        /// raising MouseWheel, while every other message goes to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x020A)
            {
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
    #endregion
}
