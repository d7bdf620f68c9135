/*
 * A plain data holder for one row of the owner-drawn list boxes. ListBoxEx reads Iamge, EventType,
 * Num, Title and Color. ListBoxMacroName reads Title and CheckImage and rewrites Title when a name
 * is edited. The other fields only store values for callers.
 */
using System.Drawing;

namespace Common
{
    #region Class ListBoxItem
    /// <summary>
    /// 创建ListBoxEx子项
    /// </summary>
    public class ListBoxItem
    {
        /// <summary>
        /// Starts as an empty string so a new item paints with no title text instead of failing on
        /// null.
        /// </summary>
        private string _Title = string.Empty;

        /// <summary>
        /// ListBoxEx uses zero to mean a title-only row and any other value to mean a row with a
        /// padded number.
        /// </summary>
        private int _EventType;
        public int EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }

        private int _Time;
        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }

        private byte _KeyValue;
        public byte KeyValue
        {
            get { return _KeyValue; }
            set { _KeyValue = value; }
        }

        private int _X;
        public int X
        {
            get { return _X; }
            set { _X = value; }
        }

        /// <summary>
        /// The 21x21 icon ListBoxEx draws. It is separate from ItemImage, which neither list box
        /// shown reads.
        /// </summary>
        private Image _iamge;
        public Image Iamge
        {
            get { return _iamge; }
            set { _iamge = value; }
        }
        private Color _color;
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        private int _macroID;
        public int MacroID
        {
            get { return _macroID; }
            set { _macroID = value; }
        }


        /// <summary>
        /// Null until set. ListBoxEx formats it for every row with a nonzero EventType, so those
        /// items need a value before they are painted.
        /// </summary>
        private string _Num;
        public string Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        private int _Y;
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        private string _Description = string.Empty;

        private Image _Image = null;

        /// <summary>
        /// 获取或设置标题文本
        /// </summary>
        public string Title
        {
            get { return _Title; }
            // Calling ToString on the incoming value makes a null assignment throw
            // NullReferenceException, so Title cannot become null through this setter.
            set { _Title = value.ToString(); }
        }

        /// <summary>
        /// 获取或设置描述文本
        /// </summary>
        public string Description
        {
            // As with Title, assigning null throws, so Description stays non-null.
            set { _Description = value.ToString(); }
            get { return _Description; }
        }

        /// <summary>
        /// 获取或设置图片
        /// </summary>
        public Image ItemImage
        {
            set { _Image = value; }
            get { return _Image; }
        }

         /// <summary>
         /// When true, ListBoxMacroName draws its check image at the left of the row.
         /// </summary>
         private bool _CheckImage = false;

        public bool CheckImage
        {
            get { return _CheckImage; }
            set { _CheckImage = value; }
        }
    }
    #endregion
}
