namespace UtmConvert
{
    partial class DocViewer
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocViewer));
            this.DocViewerWebBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // DocViewerWebBrowser
            // 
            this.DocViewerWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DocViewerWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.DocViewerWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.DocViewerWebBrowser.Name = "DocViewerWebBrowser";
            this.DocViewerWebBrowser.Size = new System.Drawing.Size(792, 566);
            this.DocViewerWebBrowser.TabIndex = 0;
            // 
            // DocViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.DocViewerWebBrowser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DocViewer";
            this.Text = "DocViewer";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser DocViewerWebBrowser;
    }
}
