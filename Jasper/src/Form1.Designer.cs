namespace Jasper
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.webpagesTabPage = new System.Windows.Forms.TabPage();
            this.webpagesGridView = new System.Windows.Forms.DataGridView();
            this.programsTabPage = new System.Windows.Forms.TabPage();
            this.programsGridView = new System.Windows.Forms.DataGridView();
            this.saveButton = new System.Windows.Forms.Button();
            this.listeningLabel = new System.Windows.Forms.Label();
            this.trialLabel = new System.Windows.Forms.Label();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.registerButton = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.webpagesTabPage.SuspendLayout();
            this.programsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.webpagesTabPage);
            this.tabControl.Controls.Add(this.programsTabPage);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(560, 300);
            // 
            // webpagesTabPage
            // 
            this.webpagesTabPage.Controls.Add(this.webpagesGridView);
            this.webpagesTabPage.Name = "webpagesTabPage";
            this.webpagesTabPage.Text = "Webpages";
            // 
            // webpagesGridView
            // 
            this.webpagesGridView.Columns.Add("command", "Phrase");
            this.webpagesGridView.Columns.Add("webpage", "Web address");
            this.webpagesGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.webpagesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webpagesGridView.Name = "webpagesGridView";
            // 
            // programsTabPage
            // 
            this.programsTabPage.Controls.Add(this.programsGridView);
            this.programsTabPage.Name = "programsTabPage";
            this.programsTabPage.Text = "Programs";
            // 
            // programsGridView
            // 
            this.programsGridView.Columns.Add("command", "Phrase");
            this.programsGridView.Columns.Add("program", "Program path");
            this.programsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.programsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.programsGridView.Name = "programsGridView";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(497, 318);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // listeningLabel
            // 
            this.listeningLabel.AutoSize = true;
            this.listeningLabel.Location = new System.Drawing.Point(12, 323);
            this.listeningLabel.Name = "listeningLabel";
            // 
            // trialLabel
            // 
            this.trialLabel.AutoSize = true;
            this.trialLabel.Location = new System.Drawing.Point(12, 355);
            this.trialLabel.Name = "trialLabel";
            // 
            // keyTextBox
            // 
            this.keyTextBox.Location = new System.Drawing.Point(291, 352);
            this.keyTextBox.Name = "keyTextBox";
            this.keyTextBox.Size = new System.Drawing.Size(200, 20);
            // 
            // registerButton
            // 
            this.registerButton.Location = new System.Drawing.Point(497, 350);
            this.registerButton.Name = "registerButton";
            this.registerButton.Size = new System.Drawing.Size(75, 23);
            this.registerButton.Text = "Register";
            this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(584, 385);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.listeningLabel);
            this.Controls.Add(this.trialLabel);
            this.Controls.Add(this.keyTextBox);
            this.Controls.Add(this.registerButton);
            this.Name = "Form1";
            this.Text = "Jasper";
            this.tabControl.ResumeLayout(false);
            this.webpagesTabPage.ResumeLayout(false);
            this.programsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage webpagesTabPage;
        private System.Windows.Forms.DataGridView webpagesGridView;
        private System.Windows.Forms.TabPage programsTabPage;
        private System.Windows.Forms.DataGridView programsGridView;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label listeningLabel;
        private System.Windows.Forms.Label trialLabel;
        private System.Windows.Forms.TextBox keyTextBox;
        private System.Windows.Forms.Button registerButton;
    }
}
