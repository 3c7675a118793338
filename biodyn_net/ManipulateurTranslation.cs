using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using biodyn_net;

namespace biodyn_net
{
    public class ManipulateurTranslation : BioDyn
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
            // ManipulateurTranslation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = biodyn_net.Properties.Resources.arrows_4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DisplayClockBox = false;
            this.DisplayManipulatedField = false;
            this.DisplayMoveBox = false;
            this.DisplayNamesField = false;
            this.DisplayRelaisField = false;
            this.DisplayRelationsBox = false;
            this.Manipules = "*";
            this.Name = "ManipulateurTranslation";
            this.Size = new System.Drawing.Size(22, 23);
            ((System.ComponentModel.ISupportInitialize)(this.button_move)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The designer hides the relations and timer boxes, so the matching buttons are hidden
        /// too, leaving only the stretched arrow image on a 22x23 control.
        /// </summary>
        public ManipulateurTranslation()
        {
            InitializeComponent();

            display_relations_button(false);
            display_timer_button(false);
        }

        /// <summary>
        /// Only when design behaviors are on: the manipulated list is rebuilt from Manipules and
        /// becomes the current list, so items added or renamed since are moved by the same dx, dy.
        /// </summary>
        public override void BioDynDesign_OnMove(int dx, int dy)
        {
            if (this.DesignBehaviors)
            {
                this.BioDyn_MajListManipules(this.ListFromString(this.Manipules));
                _ListManipulesCourante = _ListManipules;

                base.BioDynDesign_OnMove(dx, dy);

                moveManipulatedControls(  dx, dy);
            }
        }

        public override void BioDynExec_OnMove(int dx, int dy)
        {
            // A zero offset moves nothing, so it skips rebuilding the list.
            if (dx== 0 && dy== 0) return;

            this.BioDyn_MajListManipules(this.ListFromString(this.Manipules));
            _ListManipulesCourante = _ListManipules;

            // Deliberately reuses the design-time move of the base class for the control itself,
            // then shifts the manipulated controls by the same offset.
            base.BioDynDesign_OnMove(dx, dy);

            moveManipulatedControls( dx, dy);
        }

        
    }
}
