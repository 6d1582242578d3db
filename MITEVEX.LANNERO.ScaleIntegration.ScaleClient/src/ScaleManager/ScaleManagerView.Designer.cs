namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager
{
    partial class ScaleManagerView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem filesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logFilesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invalidMixResultsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unpostedMixResultsMenuItem;
        private System.Windows.Forms.Label primaryDisplayLabel;
        private System.Windows.Forms.Label secondaryDisplayLabel;
        private System.Windows.Forms.TextBox messageTextBox;
        private System.Windows.Forms.Button endJobButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.filesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invalidMixResultsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unpostedMixResultsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.primaryDisplayLabel = new System.Windows.Forms.Label();
            this.secondaryDisplayLabel = new System.Windows.Forms.Label();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.endJobButton = new System.Windows.Forms.Button();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.filesMenuItem });
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(320, 24);
            // 
            // filesMenuItem
            // 
            this.filesMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.logFilesMenuItem, this.invalidMixResultsMenuItem, this.unpostedMixResultsMenuItem });
            this.filesMenuItem.Name = "filesMenuItem";
            this.filesMenuItem.Text = "Files";
            // 
            // logFilesMenuItem
            // 
            this.logFilesMenuItem.Name = "logFilesMenuItem";
            this.logFilesMenuItem.Text = "Log Files";
            this.logFilesMenuItem.Visible = false;
            this.logFilesMenuItem.Click += new System.EventHandler(this.logFilesMenuItem_Click);
            // 
            // invalidMixResultsMenuItem
            // 
            this.invalidMixResultsMenuItem.Name = "invalidMixResultsMenuItem";
            this.invalidMixResultsMenuItem.Text = "Invalid Mix Results";
            this.invalidMixResultsMenuItem.Visible = false;
            this.invalidMixResultsMenuItem.Click += new System.EventHandler(this.invalidMixResultsMenuItem_Click);
            // 
            // unpostedMixResultsMenuItem
            // 
            this.unpostedMixResultsMenuItem.Name = "unpostedMixResultsMenuItem";
            this.unpostedMixResultsMenuItem.Text = "Unposted Mix Results";
            this.unpostedMixResultsMenuItem.Visible = false;
            this.unpostedMixResultsMenuItem.Click += new System.EventHandler(this.unpostedMixResultsMenuItem_Click);
            // 
            // primaryDisplayLabel
            // 
            this.primaryDisplayLabel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.primaryDisplayLabel.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 14F, System.Drawing.FontStyle.Bold);
            this.primaryDisplayLabel.Location = new System.Drawing.Point(8, 30);
            this.primaryDisplayLabel.Name = "primaryDisplayLabel";
            this.primaryDisplayLabel.Size = new System.Drawing.Size(304, 26);
            this.primaryDisplayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // secondaryDisplayLabel
            // 
            this.secondaryDisplayLabel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.secondaryDisplayLabel.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10F);
            this.secondaryDisplayLabel.Location = new System.Drawing.Point(8, 56);
            this.secondaryDisplayLabel.Name = "secondaryDisplayLabel";
            this.secondaryDisplayLabel.Size = new System.Drawing.Size(304, 20);
            // 
            // messageTextBox
            // 
            this.messageTextBox.Location = new System.Drawing.Point(8, 84);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.ReadOnly = true;
            this.messageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.messageTextBox.Size = new System.Drawing.Size(304, 90);
            // 
            // endJobButton
            // 
            this.endJobButton.Location = new System.Drawing.Point(222, 182);
            this.endJobButton.Name = "endJobButton";
            this.endJobButton.Size = new System.Drawing.Size(90, 26);
            this.endJobButton.Text = "End Job";
            this.endJobButton.Click += new System.EventHandler(this.endJobButton_Click);
            // 
            // ScaleManagerView
            // 
            this.Controls.Add(this.endJobButton);
            this.Controls.Add(this.messageTextBox);
            this.Controls.Add(this.secondaryDisplayLabel);
            this.Controls.Add(this.primaryDisplayLabel);
            this.Controls.Add(this.menuStrip);
            this.Name = "ScaleManagerView";
            this.Size = new System.Drawing.Size(320, 216);
            this.menuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
