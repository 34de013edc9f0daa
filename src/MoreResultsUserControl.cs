using System.Windows.Forms;

namespace UCClientUI
{
    public partial class MoreResultsUserControl : UserControl
    {
        #region "Declare"

        private string _Title;
        private string _Action;
        private int _RowIndex;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Constructor for More Results Custom Control
        /// </summary>
        public MoreResultsUserControl()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// The title shown on the link
        /// </summary>
        /// <value>Title text</value>
        /// <returns>String</returns>
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
                // The text goes straight to the link label. The getter returns the stored value,
                // not the label's text.
                lblMoreResultsLabel.Text = _Title;
            }
        }

        /// <summary>
        /// The action to raise when clicked
        /// </summary>
        /// <value>Action Name</value>
        /// <returns>String</returns>
        public string Action
        {
            get
            {
                return _Action;
            }
            set
            {
                // Only stored here. It is read at click time, so a later change alters what the
                // next click raises.
                _Action = value;
            }
        }

        /// <summary>
        /// The row index of the result
        /// </summary>
        /// <value>Row index</value>
        /// <returns>Integer</returns>
        public int RowIndex
        {
            get
            {
                return _RowIndex;
            }
            set
            {
                // Stored only; nothing in this control reads it.
                _RowIndex = value;
            }
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Raise the action when the link is clicked
        /// </summary>
        /// <param name="e">Link Clicked Event Arguements</param>
        /// <remarks></remarks>
        private void lblMoreResultsLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The stored action string is passed as is, including null if Action was never set.
            UCClientUi.RaiseAction(_Action);
        }

        #endregion
    }
}
