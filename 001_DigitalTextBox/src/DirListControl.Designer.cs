namespace DigitalTextBox
{
    partial class DirListControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirListControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.modifyWithImgaeEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyWithOtherProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.txt_DirInput = new System.Windows.Forms.TextBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "document.ico");
            this.imageList1.Images.SetKeyName(1, "folder.ico");
            this.imageList1.Images.SetKeyName(2, "harddisk.ico");
            this.imageList1.Images.SetKeyName(3, "Desktop.ico");
            this.imageList1.Images.SetKeyName(4, "local.ico");
            this.imageList1.Images.SetKeyName(5, "remote.ico");
            this.imageList1.Images.SetKeyName(6, "MyDocument2.png");
            this.imageList1.Images.SetKeyName(7, "History.png");
            this.imageList1.Images.SetKeyName(8, "folder_gear.ico");
            this.imageList1.Images.SetKeyName(9, "folder_document.ico");
            this.imageList1.Images.SetKeyName(10, "folder_edit.ico");
            this.imageList1.Images.SetKeyName(11, "folder_window.ico");
            this.imageList1.Images.SetKeyName(12, "folder_movie.ico");
            this.imageList1.Images.SetKeyName(13, "folder_music.ico");
            this.imageList1.Images.SetKeyName(14, "folder_network.ico");
            this.imageList1.Images.SetKeyName(15, "folder_new.ico");
            this.imageList1.Images.SetKeyName(16, "folder_cubes.ico");
            this.imageList1.Images.SetKeyName(17, "Floppy Drive.ico");
            this.imageList1.Images.SetKeyName(18, "0027 - CDROM Drive.ico");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modifyWithImgaeEditorToolStripMenuItem,
            this.modifyWithOtherProgramToolStripMenuItem,
            this.toolStripMenuItem1,
            this.renameToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(218, 76);
            // 
            // modifyWithImgaeEditorToolStripMenuItem
            // 
            this.modifyWithImgaeEditorToolStripMenuItem.Name = "modifyWithImgaeEditorToolStripMenuItem";
            this.modifyWithImgaeEditorToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.modifyWithImgaeEditorToolStripMenuItem.Text = "&Modify With Imgae Editor";
            // 
            // modifyWithOtherProgramToolStripMenuItem
            // 
            this.modifyWithOtherProgramToolStripMenuItem.Name = "modifyWithOtherProgramToolStripMenuItem";
            this.modifyWithOtherProgramToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.modifyWithOtherProgramToolStripMenuItem.Text = "Modify With &Other Program";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(214, 6);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.renameToolStripMenuItem.Text = "&Rename";
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 289);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(295, 23);
            this.progressBar1.TabIndex = 2;
            // 
            // txt_DirInput
            // 
            this.txt_DirInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.txt_DirInput.Location = new System.Drawing.Point(0, 0);
            this.txt_DirInput.Multiline = true;
            this.txt_DirInput.Name = "txt_DirInput";
            this.txt_DirInput.Size = new System.Drawing.Size(295, 22);
            this.txt_DirInput.TabIndex = 4;
            this.txt_DirInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 22);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(295, 267);
            this.treeView1.TabIndex = 5;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // DirListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.txt_DirInput);
            this.Controls.Add(this.progressBar1);
            this.Name = "DirListControl";
            this.Size = new System.Drawing.Size(295, 312);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem modifyWithImgaeEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyWithOtherProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TextBox txt_DirInput;
        private System.Windows.Forms.TreeView treeView1;
    }
}
