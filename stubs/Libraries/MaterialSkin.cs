// Stand-in for the MaterialSkin control library: plain Windows Forms controls carrying the
// properties that Konektor's designers set. No material styling is drawn.
using System.Drawing;
using System.Windows.Forms;

namespace MaterialSkin
{
    public enum MouseState
    {
        HOVER,
        DOWN,
        OUT
    }
}

namespace MaterialSkin.Controls
{
    public class MaterialSingleLineTextField : TextBox
    {
        public int Depth { get; set; }
        public string Hint { get; set; }
        public MouseState MouseState { get; set; }
    }

    public class MaterialCheckBox : CheckBox
    {
        public int Depth { get; set; }
        public Point MouseLocation { get; set; }
        public MouseState MouseState { get; set; }
        public bool Ripple { get; set; }

        /// <summary>
        /// The material check box draws on its parent's background, whatever colour is set.
        /// </summary>
        public override Color BackColor
        {
            get { return Parent?.BackColor ?? base.BackColor; }
            set { }
        }
    }
}
