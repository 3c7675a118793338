namespace biodyn_net
{
    partial class BioDyn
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BioDyn));
            this.biodyn_timer = new System.Windows.Forms.Timer(this.components);
            this.biodyn_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.LblTitre = new System.Windows.Forms.Label();
            this.boxNames = new System.Windows.Forms.TextBox();
            this.boxManipulated = new System.Windows.Forms.TextBox();
            this.button_timer = new System.Windows.Forms.Button();
            this.button_display_relations = new System.Windows.Forms.Button();
            this.button_move = new System.Windows.Forms.PictureBox();
            this.boxRelais = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.button_move)).BeginInit();
            this.SuspendLayout();
            // 
            // biodyn_timer
            // 
            this.biodyn_timer.Interval = 1;
            this.biodyn_timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // biodyn_toolTip
            // 
            this.biodyn_toolTip.AutomaticDelay = 0;
            // 
            // LblTitre
            // 
            this.LblTitre.AutoSize = true;
            this.LblTitre.Location = new System.Drawing.Point(28, 0);
            this.LblTitre.Name = "LblTitre";
            this.LblTitre.Size = new System.Drawing.Size(28, 13);
            this.LblTitre.TabIndex = 3;
            this.LblTitre.Text = "Titre";
            // 
            // boxNames
            // 
            this.boxNames.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxNames.Location = new System.Drawing.Point(26, 13);
            this.boxNames.Name = "boxNames";
            this.boxNames.Size = new System.Drawing.Size(79, 20);
            this.boxNames.TabIndex = 4;
            this.boxNames.TextChanged += new System.EventHandler(this.boxNames_TextChanged);
            // 
            // boxManipulated
            // 
            this.boxManipulated.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxManipulated.Location = new System.Drawing.Point(26, 32);
            this.boxManipulated.Name = "boxManipulated";
            this.boxManipulated.Size = new System.Drawing.Size(39, 20);
            this.boxManipulated.TabIndex = 5;
            this.boxManipulated.TextChanged += new System.EventHandler(this.boxManipulated_TextChanged);
            // 
            // button_timer
            // 
            this.button_timer.BackgroundImage = global::biodyn_net.Properties.Resources.biodyn_ocx_timer;
            this.button_timer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_timer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_timer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_timer.Location = new System.Drawing.Point(0, 0);
            this.button_timer.Name = "button_timer";
            this.button_timer.Size = new System.Drawing.Size(13, 13);
            this.button_timer.TabIndex = 1;
            this.button_timer.Text = "tic";
            this.button_timer.UseVisualStyleBackColor = true;
            this.button_timer.Click += new System.EventHandler(this.button_timer_Click);
            // 
            // button_display_relations
            // 
            this.button_display_relations.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_display_relations.BackgroundImage")));
            this.button_display_relations.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_display_relations.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_display_relations.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_display_relations.Location = new System.Drawing.Point(12, 0);
            this.button_display_relations.Name = "button_display_relations";
            this.button_display_relations.Size = new System.Drawing.Size(13, 13);
            this.button_display_relations.TabIndex = 0;
            this.button_display_relations.Text = "rel";
            this.button_display_relations.UseVisualStyleBackColor = true;
            this.button_display_relations.Click += new System.EventHandler(this.button_display_relations_Click);
            // 
            // button_move
            // 
            this.button_move.BackColor = System.Drawing.Color.Transparent;
            this.button_move.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.button_move.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.button_move.Location = new System.Drawing.Point(0, 13);
            this.button_move.Name = "button_move";
            this.button_move.Size = new System.Drawing.Size(25, 41);
            this.button_move.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.button_move.TabIndex = 2;
            this.button_move.TabStop = false;
            this.button_move.Click += new System.EventHandler(this.button_move_Click);
            this.button_move.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_move_MouseDown);
            this.button_move.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_move_MouseMove);
            this.button_move.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_move_MouseUp);
            // 
            // boxRelais
            // 
            this.boxRelais.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxRelais.Location = new System.Drawing.Point(65, 32);
            this.boxRelais.Name = "boxRelais";
            this.boxRelais.Size = new System.Drawing.Size(39, 20);
            this.boxRelais.TabIndex = 6;
            this.boxRelais.TextChanged += new System.EventHandler(this.boxRelais_TextChanged);
            // 
            // BioDyn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.boxRelais);
            this.Controls.Add(this.boxManipulated);
            this.Controls.Add(this.boxNames);
            this.Controls.Add(this.LblTitre);
            this.Controls.Add(this.button_timer);
            this.Controls.Add(this.button_display_relations);
            this.Controls.Add(this.button_move);
            this.Name = "BioDyn";
            this.Size = new System.Drawing.Size(105, 54);
            this.VisibleChanged += new System.EventHandler(this.BioDyn_VisibleChanged);
            this.Resize += new System.EventHandler(this.biodyn_ctrl_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.biodyn_ctrl_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.button_move)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.PictureBox button_move;
        public System.Windows.Forms.Button button_display_relations;
        public System.Windows.Forms.Button button_timer;
        public System.Windows.Forms.Timer biodyn_timer;
        private System.Windows.Forms.ToolTip biodyn_toolTip;
        public System.Windows.Forms.Label LblTitre;
        public System.Windows.Forms.TextBox boxNames;
        public System.Windows.Forms.TextBox boxManipulated;
        public System.Windows.Forms.TextBox boxRelais;
    }
}
