/*
 * A small control, drawn as a stretched zoom-arrows image, whose move handle zooms instead of
 * translating. A vertical drag rescales the controls that its Manipules string selects, and the
 * scaling is centred on the manipulator itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace biodyn_net
{
    public class ManipulateurZoom : BioDyn
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.button_move)).BeginInit();
            this.SuspendLayout();
            // 
            // boxNames
            // 
            this.boxNames.Size = new System.Drawing.Size(0, 20);
            // 
            // boxManipulated
            // 
            this.boxManipulated.Size = new System.Drawing.Size(0, 20);
            this.boxManipulated.Text = "*";
            // 
            // boxRelais
            // 
            this.boxRelais.Location = new System.Drawing.Point(27, 32);
            this.boxRelais.Size = new System.Drawing.Size(0, 20);
            // 
            // ManipulateurZoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = biodyn_net.Properties.Resources.arrows_zoom;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DisplayClockBox = false;
            this.DisplayManipulatedField = false;
            this.DisplayMoveBox = false;
            this.DisplayNamesField = false;
            this.DisplayRelaisField = false;
            this.DisplayRelationsBox = false;
            this.Manipules = "*";
            this.Name = "ManipulateurZoom";
            this.Size = new System.Drawing.Size(22, 23);
            ((System.ComponentModel.ISupportInitialize)(this.button_move)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public ManipulateurZoom()
        {
            InitializeComponent();

            display_relations_button(false);
            display_timer_button(false);
        }

        public override void BioDynExec_OnMove(int dx, int dy)
        {
            // Seul le déplacement vertical zoome : dy / 100 est le ratio autour du centre du manipulateur.
            if (dy == 0) return;

            // The manipulated list is rebuilt from the Manipules string on every move, so controls
            // added after creation are also zoomed.
            this.BioDyn_MajListManipules(this.ListFromString(this.Manipules));
            _ListManipulesCourante = _ListManipules;

            base.BioDynDesign_OnMove(dx, dy);

            // Dividing by 100.0 keeps the ratio fractional. A 10-pixel drag gives 0.1, whereas
            // integer division would give 0 for any drag shorter than 100 pixels.
            zoomManipulatedControls(Left + Width / 2, Top + Height / 2, dy / 100.0);
        }
    }
}
