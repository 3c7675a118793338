namespace biodyn_net
{
    partial class Graphique2D
    {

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
            this.pict_trace = new System.Windows.Forms.PictureBox();
            this.label_max_y = new System.Windows.Forms.Label();
            this.label_max_t = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.button_move)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_trace)).BeginInit();
            this.SuspendLayout();
            // 
            // button_move
            // 
            this.button_move.BackgroundImage = global::biodyn_net.Properties.Resources.icone_grand_graphic2D;
            this.button_move.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_move.Size = new System.Drawing.Size(25, 21);
            // 
            // LblTitre
            // 
            this.LblTitre.Size = new System.Drawing.Size(21, 13);
            this.LblTitre.Text = "3D";
            // 
            // boxNames
            // 
            this.boxNames.Enabled = false;
            this.boxNames.Size = new System.Drawing.Size(78, 20);
            // 
            // boxRelais
            // 
            this.boxRelais.Location = new System.Drawing.Point(66, 32);
            // 
            // pict_trace
            // 
            this.pict_trace.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pict_trace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pict_trace.Location = new System.Drawing.Point(0, 111);
            this.pict_trace.Name = "pict_trace";
            this.pict_trace.Size = new System.Drawing.Size(106, 4);
            this.pict_trace.TabIndex = 6;
            this.pict_trace.TabStop = false;
            this.pict_trace.Visible = false;
            // 
            // label_max_y
            // 
            this.label_max_y.AutoSize = true;
            this.label_max_y.Location = new System.Drawing.Point(3, 36);
            this.label_max_y.Name = "label_max_y";
            this.label_max_y.Size = new System.Drawing.Size(35, 13);
            this.label_max_y.TabIndex = 7;
            this.label_max_y.Text = "label1";
            // 
            // label_max_t
            // 
            this.label_max_t.AutoSize = true;
            this.label_max_t.Location = new System.Drawing.Point(66, 95);
            this.label_max_t.Name = "label_max_t";
            this.label_max_t.Size = new System.Drawing.Size(35, 13);
            this.label_max_t.TabIndex = 8;
            this.label_max_t.Text = "label1";
            // 
            // Graphique2D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.label_max_t);
            this.Controls.Add(this.pict_trace);
            this.Controls.Add(this.label_max_y);
            this.DisplayManipulatedField = false;
            this.DisplayRelaisField = false;
            this.Name = "Graphique2D";
            this.Size = new System.Drawing.Size(104, 114);
            this.Titre = "3D";
            this.Resize += new System.EventHandler(this.Graphique2D_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Graphique2D_Paint);
            this.Controls.SetChildIndex(this.label_max_y, 0);
            this.Controls.SetChildIndex(this.pict_trace, 0);
            this.Controls.SetChildIndex(this.boxRelais, 0);
            this.Controls.SetChildIndex(this.button_move, 0);
            this.Controls.SetChildIndex(this.button_display_relations, 0);
            this.Controls.SetChildIndex(this.button_timer, 0);
            this.Controls.SetChildIndex(this.LblTitre, 0);
            this.Controls.SetChildIndex(this.boxNames, 0);
            this.Controls.SetChildIndex(this.boxManipulated, 0);
            this.Controls.SetChildIndex(this.label_max_t, 0);
            ((System.ComponentModel.ISupportInitialize)(this.button_move)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_trace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pict_trace;
        protected System.Windows.Forms.Label label_max_y;
        protected System.Windows.Forms.Label label_max_t;
        public double _max_t;
        public double _max_y;

        private System.ComponentModel.IContainer components = null;
    }
}
