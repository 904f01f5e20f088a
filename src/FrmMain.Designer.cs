namespace PellaTra
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureTop = new System.Windows.Forms.PictureBox();
            this.pictureMain = new System.Windows.Forms.PictureBox();
            this.cmdRedo = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.pic_Pan = new System.Windows.Forms.PictureBox();
            this.pic_Yuan = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pic_RedPoint = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Pan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Yuan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RedPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureTop
            // 
            this.pictureTop.Location = new System.Drawing.Point(32, 34);
            this.pictureTop.Margin = new System.Windows.Forms.Padding(0);
            this.pictureTop.Name = "pictureTop";
            this.pictureTop.Size = new System.Drawing.Size(311, 112);
            this.pictureTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureTop.TabIndex = 0;
            this.pictureTop.TabStop = false;
            // 
            // pictureMain
            // 
            this.pictureMain.Location = new System.Drawing.Point(32, 166);
            this.pictureMain.Margin = new System.Windows.Forms.Padding(0);
            this.pictureMain.Name = "pictureMain";
            this.pictureMain.Size = new System.Drawing.Size(311, 112);
            this.pictureMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureMain.TabIndex = 1;
            this.pictureMain.TabStop = false;
            this.pictureMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureMain_Paint);
            this.pictureMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureMain_MouseDown);
            this.pictureMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureMain_MouseUp);
            // 
            // cmdRedo
            // 
            this.cmdRedo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.cmdRedo.FlatAppearance.BorderSize = 0;
            this.cmdRedo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdRedo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmdRedo.ForeColor = System.Drawing.Color.White;
            this.cmdRedo.Location = new System.Drawing.Point(171, 49);
            this.cmdRedo.Name = "cmdRedo";
            this.cmdRedo.Size = new System.Drawing.Size(90, 36);
            this.cmdRedo.TabIndex = 2;
            this.cmdRedo.Text = "重  做";
            this.cmdRedo.UseVisualStyleBackColor = false;
            this.cmdRedo.Click += new System.EventHandler(this.cmdRedo_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.cmdSave.FlatAppearance.BorderSize = 0;
            this.cmdSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdSave.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmdSave.ForeColor = System.Drawing.Color.White;
            this.cmdSave.Location = new System.Drawing.Point(211, 91);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 36);
            this.cmdSave.TabIndex = 3;
            this.cmdSave.Text = "保  存";
            this.cmdSave.UseVisualStyleBackColor = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // pic_Pan
            // 
            this.pic_Pan.Location = new System.Drawing.Point(47, 58);
            this.pic_Pan.Margin = new System.Windows.Forms.Padding(0);
            this.pic_Pan.Name = "pic_Pan";
            this.pic_Pan.Size = new System.Drawing.Size(35, 27);
            this.pic_Pan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Pan.TabIndex = 4;
            this.pic_Pan.TabStop = false;
            this.pic_Pan.Visible = false;
            // 
            // pic_Yuan
            // 
            this.pic_Yuan.Location = new System.Drawing.Point(62, 100);
            this.pic_Yuan.Margin = new System.Windows.Forms.Padding(0);
            this.pic_Yuan.Name = "pic_Yuan";
            this.pic_Yuan.Size = new System.Drawing.Size(35, 27);
            this.pic_Yuan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Yuan.TabIndex = 5;
            this.pic_Yuan.TabStop = false;
            this.pic_Yuan.Visible = false;
            // 
            // pic_RedPoint
            // 
            this.pic_RedPoint.Location = new System.Drawing.Point(584, 81);
            this.pic_RedPoint.Margin = new System.Windows.Forms.Padding(0);
            this.pic_RedPoint.Name = "pic_RedPoint";
            this.pic_RedPoint.Size = new System.Drawing.Size(11, 15);
            this.pic_RedPoint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_RedPoint.TabIndex = 6;
            this.pic_RedPoint.TabStop = false;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(786, 657);
            this.Controls.Add(this.pic_RedPoint);
            this.Controls.Add(this.pic_Yuan);
            this.Controls.Add(this.pic_Pan);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdRedo);
            this.Controls.Add(this.pictureMain);
            this.Controls.Add(this.pictureTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "蓝海物联网操作题";
            ((System.ComponentModel.ISupportInitialize)(this.pictureTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Pan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Yuan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RedPoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureTop;
        private System.Windows.Forms.PictureBox pictureMain;
        private System.Windows.Forms.Button cmdRedo;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.PictureBox pic_Pan;
        private System.Windows.Forms.PictureBox pic_Yuan;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pic_RedPoint;



    }
}
