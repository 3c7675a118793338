using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
namespace biodyn_net
{
    public class MoteurDeRegroupement : BioDyn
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
            // LblTitre
            // 
            this.LblTitre.Size = new System.Drawing.Size(77, 13);
            this.LblTitre.Text = "Regroupement";
            // 
            // MoteurDeRegroupement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MoteurDeRegroupement";
            this.Titre = "Regroupement";
            ((System.ComponentModel.ISupportInitialize)(this.button_move)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public MoteurDeRegroupement()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Merges every manipulated item into the first, provided there are at least two and all
        /// share the exact runtime type; otherwise nothing changes.
        /// </summary>
        public override void BioDynExec_Principale(string msg, List<BioDyn> lstManip)
        {
            base.BioDynExec_Principale(msg,lstManip);


            // On verifie au moins deux manipules en entre et que ce sont bien 
            // tous du meme type.
            if (_ListManipulesCourante.Count <=1) return;

            Type type = _ListManipulesCourante[0].GetType();

            for (int i = 1; i < _ListManipulesCourante.Count; i++ )
            {
                if (_ListManipulesCourante[i].GetType() != type) return ;
            }

            // On additione les decouplages.
            long newRep = 0;

            // On compte les representativite
            for (int i = _ListManipulesCourante.Count -1;i >= 1 ;i--  )
            {
                BioDyn bd = _ListManipulesCourante[i];
                newRep += bd.Representativite;
                // Each merged item is removed from its form and disposed; its ParentForm must not
                // be null here.
                bd.ParentForm.Controls.Remove(bd);
                bd.Dispose();

            }

            _ListManipulesCourante[0].Representativite += newRep;

            // The title shows the new total: with 5, 3, 2 it reads 10.
            _ListManipulesCourante[0].Titre = _ListManipulesCourante[0].Representativite.ToString();

            // The list is rebuilt from Manipules and that list is relayed, since the disposed items
            // must not be passed on.
            BioDyn_MajListManipules(ListFromString(this.Manipules));
            BioDynExec_Relayer(_ListManipules);
        }
    }
}
