// Stand-in for the MaterialSkin control library: plain Windows Forms controls carrying the
// properties that Konektor's designers set. No material styling is drawn; a text field shows its hint.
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
        // The hint is a grey label inside the box, shown while the box is empty; Text stays the typed text.
        private readonly Label _hint = new Label { ForeColor = Color.Gray, BackColor = SystemColors.Window, AutoSize = true, Location = new Point(1, 1) };

        public MaterialSingleLineTextField()
        {
            Controls.Add(_hint);
            _hint.Click += (sender, e) => Focus();
        }

        public int Depth { get; set; }
        public string Hint { get { return _hint.Text; } set { _hint.Text = value; } }
        public MouseState MouseState { get; set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            _hint.Visible = TextLength == 0;
            base.OnTextChanged(e);
        }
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
