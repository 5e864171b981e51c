using System;
using System.Windows.Forms;

namespace StructCAD {
    /// <summary>
    /// The licence window. It only passes what the user types to lcMgr and shows what lcMgr
    /// holds and tells it; every decision about the licence stays in lcMgr.
    /// </summary>
    public partial class LcMgrForm : Form {
        private lcMgr manager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mgr"></param>
        public LcMgrForm(lcMgr mgr) {
            this.manager = mgr;
            InitializeComponent();
            refresh();
        }

        /// <summary>
        /// Show a line to the user
        /// </summary>
        /// <param name="msg"></param>
        public void message(string msg) {
            message_label.Text = msg;
        }

        /// <summary>
        /// Re-read the status and e-mail the manager holds; lcMgr calls this after every answer
        /// from the licence service.
        /// </summary>
        public void refresh() {
            status_label.Text = "Status: " + manager.get_sts();
            email_box.Text = manager.get_eml();
        }

        /// <summary>
        /// Activate button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void activate_button_Click(object sender, EventArgs e) {
            // The answer comes back later through refresh and message.
            manager.activate(email_box.Text, password_box.Text, key_box.Text, this);
        }

        /// <summary>
        /// Logout button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void logout_button_Click(object sender, EventArgs e) {
            manager.logout(this);
        }
    }
}
