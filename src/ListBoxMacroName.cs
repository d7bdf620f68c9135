/*
 * An owner-drawn list of macro names whose titles can be edited in place. Each OnPaint first calls
 * PaintInitialize to fill in default colors and rebuild the brushes, then draws every row. The
 * selected row gets the SelectedBackColor fill and SelectedColor text, other rows get TitleColor
 * text, and any row with CheckImage shows a check image. When canDoubleClick is set, a
 * double-click stores the selected item in clickItem and lays a child TextBox over that row. Enter
 * commits the trimmed text to clickItem.Title and Escape discards it. Wheel messages are
 * discarded, and the scroll bar follows VerticalScrollbar through CreateParams.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using LM.CLibrary.Controls;

namespace Common
{
    #region Class ListBoxMacroName
    /// <summary>
    /// 用于显示宏名称
    /// </summary>
    public class ListBoxMacroName : ListBox
    {
        private LMVScrollBar lmvScrollBar1;

        private const int WS_VSCROLL = 0x00200000;
        private bool verticalScrollbar;


        private Color _TitleColor;
        private Color _DescriptionColor;
        private Color _BodyColor;
        private Color _SelectedColor;

        /// <summary>
        /// 选中背景色
        /// </summary>
        private Color _SelectedBackColor;

        /// <summary>
        /// 画边线
        /// </summary>
        private Pen BorderPens;

        /// <summary>
        /// 标题画刷颜色
        /// </summary>
        private Brush TitleBrush;
        private Brush DescriptionBrush;
        private Brush SelectedBrush;

        private Rectangle ItemRec;

        /// <summary>
        /// 获取或设置标题文本颜色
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
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 获取或设置选中背景色
        /// </summary>
        /// <value></value>
        /// <returns>一个 System.Drawing.Color 结构，表示选中背景色的颜色值</returns>
        public Color SelectedBackColor
        {
            get
            {
                return _SelectedBackColor;
            }
            set
            {
                try
                {
                    _SelectedBackColor = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }


        /// <summary>
        /// 获取或设置描述文本颜色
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
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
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
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 获取或设置选中时的文本颜色
        /// </summary>
        /// <value></value>
        /// <returns>一个 System.Drawing.Color 结构，表示选中时文字的颜色值</returns>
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
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }


        /// <summary>
        /// 编辑器
        /// </summary>
        TextBox txtEdit = new TextBox();
        /// <summary>
        /// 双击列表控件
        /// </summary>
        private bool _canDoubleClick;
        public bool canDoubleClick
        {
            get { return _canDoubleClick; }
            set { _canDoubleClick = value; }
        }

        /// <summary>
        /// The item being renamed. It is null until the first double-click opens the editor, and
        /// then holds the last item edited.
        /// </summary>
        ListBoxItem clickItem = null;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public ListBoxMacroName()
        {
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The row pitch of 50 pixels sets each row's top, its height of 48 and the text
            // baseline offset used in the draw methods.
            this.ItemHeight = 50;
            this.ItemRec = new Rectangle();

            // The editor is created once with the control and keeps this handler for its whole
            // lifetime.
            txtEdit.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
        }

        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the trimmed text only if it is non-blank and shorter than 15
            // characters. For example, "  abc  " becomes "abc". The editor is hidden whether or
            // not the text was accepted.
            if (e.KeyChar == '\r')
            {
                if (!string.IsNullOrEmpty(txtEdit.Text.Trim()))
                {
                    if (txtEdit.Text.Trim().Length < 15)
                    {
                        // clickItem is assigned before the editor is shown, so it is set when
                        // Enter arrives from an editor opened by double-click.
                        clickItem.Title = txtEdit.Text.Trim();
                    }

                }
                txtEdit.Visible = false;
            }
            // Character 27 is Escape, which hides the editor and leaves the title unchanged.
            if (e.KeyChar == 27)
                txtEdit.Visible = false;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Runs before every paint, so colors changed since the last paint take effect in the
            // new brushes.
            PaintInitialize();

            for (int i = 0; i < this.Items.Count; i++)
            {

                ItemRec.X = 1;
                // Measured from TopIndex like the other list. The height of ItemHeight-2 leaves a
                // 2-pixel gap between rows.
                ItemRec.Y = (-TopIndex + i) * ItemHeight;
                ItemRec.Width = this.Width - 3;
                ItemRec.Height = ItemHeight - 2;


                if (this.SelectedIndex == i)
                {
                    DrawSelectItems(pe, i, ItemRec);
                }

                else
                    DrawNormalItems(pe, i, ItemRec);
            }

            base.OnPaint(pe);
        }

        private void DrawSelectItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            using (Brush _SelectedBackBrush = new SolidBrush(_SelectedBackColor))
            {
                pe.Graphics.FillRectangle(_SelectedBackBrush, rec);
            }
            // With ItemHeight 50, the title starts at x=30 and y=rec.Y+26, in the lower half of
            // the row.
            pe.Graphics.DrawString(((ListBoxItem)this.Items[Index]).Title, this.Font, SelectedBrush, 30,
                                   rec.Y + (ItemHeight - 24));
            if (((ListBoxItem)this.Items[Index]).CheckImage)
            {
                // The check image is scaled to 18 pixels wide and rec.Height-4 = 44 pixels tall,
                // starting 4 pixels below the row top.
                pe.Graphics.DrawImage(Resource1.already, 10, rec.Y + 4, 18, rec.Height - 4);
            }
        }

        /// <summary>
        /// 绘制除去选中项以外的所有项内容
        /// </summary>
        /// <param name="pe">传入PaintEventArgs参数</param>
        /// <param name="Index"></param>
        private void DrawNormalItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            // Unselected rows get no background fill, so the list's own background shows behind
            // the image and text.
            if (((ListBoxItem)this.Items[Index]).CheckImage)
            {
                pe.Graphics.DrawImage(Resource1.already, 10, rec.Y + 4, 18, rec.Height - 4);
            }
            pe.Graphics.DrawString(((ListBoxItem)this.Items[Index]).Title, this.Font, TitleBrush, 30,
                                   rec.Y + (ItemHeight - 24));
        }

        /// <summary>
        /// 绘制禁用项内容
        /// </summary>
        /// <param name="pe"></param>
        /// <param name="Index"></param>
        private void DrawDisbledItems(PaintEventArgs pe, int Index)
        {
        }

        

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Refresh runs before the base call, so the list is already repainted when MouseClick
            // subscribers run.
            this.Refresh();
            base.OnMouseClick(e);
        }

        private void OnClick(object sender, EventArgs e)
        {
            string filter = @"^\b+$";
            Regex regex = new Regex(filter);

            //判断编辑框是否显示
            if (clickItem != null)
            {
                // While the editor is visible, this applies the same commit rule as Enter:
                // non-blank trimmed text under 15 characters.
                if (txtEdit.Visible)
                {
                   
                    if (!string.IsNullOrEmpty(txtEdit.Text.Trim()))
                    {
                        if (txtEdit.Text.Trim().Length < 15)
                        {
                            clickItem.Title=txtEdit.Text.Trim();
                        }
                       
                    }
                }
            }
            if (regex.IsMatch(this.txtEdit.Text.ToString()))
            {
                txtEdit.Visible = false;
            }
            else
            {
                // When the editor text does not match the pattern, the last edited item is
                // selected again.
                this.SelectedItem = clickItem;
            }
            // Paints straight onto a Graphics from CreateGraphics and then forces a full repaint
            // with Refresh.
            PaintEventArgs itemsOnPaint = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(itemsOnPaint);
            this.Refresh();
        }  
            

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="regexvalue"></param>
        /// <param name="itemvalue"></param>
        /// <returns></returns>
        private bool isregex(string regexvalue, string itemvalue)
        {
            // Returns false for an invalid pattern, because the constructor's exception is caught,
            // as well as for text that does not match.
            try
            {
                Regex regex = new Regex(regexvalue);
                if (regex.IsMatch(itemvalue))
                    return true;
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
            }
        }

        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            PaintEventArgs pe = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(pe);
            this.Refresh();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Paints once to a temporary Graphics and disposes it before the normal repaint.
            PaintEventArgs pe = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(pe);
            pe.Graphics.Dispose();
            this.Refresh();

            //双击列表时编辑
            base.OnMouseDoubleClick(e);
            // The editor opens only when editing is enabled and a row is selected. Otherwise the
            // double-click does nothing more.
            if (canDoubleClick && this.SelectedIndex >= 0)
            {
                clickItem = (ListBoxItem)this.Items[this.SelectedIndex];
                Rectangle ItemRecs = new Rectangle();
                ItemRecs.X = 1;
                // Uses the same TopIndex-relative Y as OnPaint so the editor lies exactly over the
                // row. It is 20 pixels narrower than the list.
                ItemRecs.Y = (-TopIndex + this.SelectedIndex) * ItemHeight;
                ItemRecs.Width = this.Width - 20;
                ItemRecs.Height = ItemHeight - 2;

                //创建编辑器
                txtEdit.Parent = this;
                // A limit of 14 characters matches the under-15 check applied on commit.
                txtEdit.MaxLength = 14;
                txtEdit.Location = new System.Drawing.Point(ItemRecs.X, ItemRecs.Y);
                // A single-line TextBox gets its height from the font, so Multiline is what lets
                // the editor take the 48-pixel row height.
                txtEdit.Multiline = true;
                txtEdit.Size = new Size(ItemRecs.Width, ItemRecs.Height);
                txtEdit.Visible = true;
                txtEdit.Text = clickItem.Title;
                // Focus and then SelectAll, so the first keystroke replaces the old title.
                txtEdit.Focus();
                txtEdit.SelectAll();
            }
        }

        /// <summary>
        /// 获取或设置滚动条是否禁用
        /// </summary>
        /// <returns></returns>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams p = base.CreateParams;
                if (!verticalScrollbar)
                    p.Style &= ~WS_VSCROLL;
                return p;
            }
        }

        public virtual bool VerticalScrollbar
        {
            get
            {
                return verticalScrollbar;
            }
            set
            {
                if (verticalScrollbar != value)
                {
                    verticalScrollbar = value;
                    RecreateHandle();
                }
            }
        }

        /// <summary>
        /// 初始化Paint事件内容
        /// </summary>
        private void PaintInitialize()
        {
            TitleColor = TitleColor.IsEmpty ? Color.Black : TitleColor;
            DescriptionColor = DescriptionColor.IsEmpty ? Color.Black : DescriptionColor;
            BodyColor = BodyColor.IsEmpty ? Color.LightSteelBlue : BodyColor;
            SelectedColor = SelectedColor.IsEmpty ? Color.White : SelectedColor;

            // The previous paint's brushes and pen are released before new ones are made.
            if (TitleBrush != null)
            {
                TitleBrush.Dispose();
                DescriptionBrush.Dispose();
                BorderPens.Dispose();
                SelectedBrush.Dispose();
            }
            TitleBrush = new SolidBrush(TitleColor);
            DescriptionBrush = new SolidBrush(DescriptionColor);
            BorderPens = new Pen(BodyColor);
            SelectedBrush = new SolidBrush(SelectedColor);
        }

        protected override void WndProc(ref Message m)
        {
            // 0x020A is WM_MOUSEWHEEL. It is dropped, so the wheel neither scrolls the list nor
            // raises MouseWheel.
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
