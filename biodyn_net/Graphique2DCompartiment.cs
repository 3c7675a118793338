/*
 * Turns the graph into a per-secretion plot of one compartment: instead of counting controls by
 * name, each curve follows one secretion quantity of the single EntiteCompartiment2D being
 * manipulated. The curve list is checked against the compartment on every cycle, so secretions it
 * gains later get their own curve, and sampling reads quantities by position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace biodyn_net
{
    public partial class Graphique2DCompartiment : Graphique2D
    {
        /// <summary>
        /// Set only when init_courbes finds a valid compartment; otherwise it keeps its previous
        /// value.
        /// </summary>
        private EntiteCompartiment2D _compart = null;
        public Graphique2DCompartiment()
        {
            InitializeComponent();
        }
        protected override void init_courbes()
        {
            // Unlike the base version, this is not stopped by _init_courbes, so it runs every
            // cycle. It goes on only when exactly one control is manipulated and its runtime type
            // is EntiteCompartiment2D itself, not a derived type.
            List<BioDyn> manips = BioDyn_GetAllBiodynControls(ListFromString(Manipules));
            if (manips.Count != 1)
                return;
            if (manips[0].GetType() != typeof(EntiteCompartiment2D))
                return;
            _compart = (EntiteCompartiment2D)manips[0];
            if (!_init_courbes)
            {
                _init_courbes = true;
                for (int i = 0; i < _compart._noms_secretions.Count; i++)
                {
                    Graphique2D.Courbe c = new Graphique2D.Courbe();
                    c._nom = _compart._noms_secretions[i];
                    c._couleur = _compart._couleur_secretions[i];
                    _courbes.Add(c);
                }
            }
            else
            {
                // Only appends: curve i is paired with secretion i, so the secretion lists must
                // stay aligned and grow only at the end. For example, 2 curves and 3 secretions
                // adds one curve for index 2.
                if (_courbes.Count < _compart._noms_secretions.Count)
                {
                    for (int i = _courbes.Count; i < _compart._noms_secretions.Count; i++)
                    {
                        Graphique2D.Courbe c = new Graphique2D.Courbe();
                        c._nom = _compart._noms_secretions[i];
                        c._couleur = _compart._couleur_secretions[i];
                        _courbes.Add(c);
                    }
                }
            }
            label_max_t.Left = Width - label_max_t.Width;
            label_max_t.Top = Height - label_max_t.Height;
        }
        public override void BioDynExec_Principale(string msg, List<BioDyn> lstManip)
        {
            base.BioDynExec_Principale(msg, lstManip);
        }
        public override void MemoriserCourbes()
        {
            for (int i = 0; i < _courbes.Count; i++)
            {
                Graphique2D.Courbe c = _courbes[i];
                // Reads the quantity by index, relying on the pairing kept in init_courbes; the
                // plotted value is the quantity itself, not a count of controls.
                double qte = _compart._qte_secretions[i];
                Graphique2D.Pt p = new Graphique2D.Pt();
                p.t = _temps_ecoule;
                p.y = qte;
                c.AjouterPoint(p);
                if (p.t > _max_t)
                    _max_t = p.t;
                if (p.y > _max_y)
                    _max_y = p.y;
            }
        }
    }
}
