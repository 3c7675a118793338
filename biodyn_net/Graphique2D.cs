/*
 * Plots one line per named item against elapsed time, on a small control that draws straight onto
 * its own window. Each main execution cycle builds the curve list if needed, runs the base
 * processing, samples a value for every curve at _temps_ecoule, redraws, and relays to the current
 * manipulated list. All curves share the graph-wide _max_t and _max_y, so they are drawn on one
 * common scale that widens as larger values arrive. The Paint event redraws from the stored
 * points, and resizing keeps the hidden pict_trace matched to the plot area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace biodyn_net
{
    public partial class Graphique2D : BioDyn
    {
        public class Pt
        {
            public double t;
            public double y;
        }
        /// <summary>
        /// A named, coloured series of samples with its own maxima; AfficherCourbe scales with the
        /// graph-wide maxima instead.
        /// </summary>
        public class Courbe
        {
            public string _nom;
            public List<Pt> _pts = new List<Pt>();
            public double _max_t;
            public double _max_y;
            public Color _couleur = Color.Red;
            public void AjouterPoint(Pt p)
            {
                if (p.t > _max_t)
                    _max_t = p.t;
                if (p.y > _max_y)
                    _max_y = p.y;
                // Once the series has at least two points, a sample with the same y as the last
                // point only moves that point's time forward, so a flat run is stored as one
                // point. For example, after (0,3),(1,5), adding (2,5) then (3,5) leaves
                // (0,3),(3,5).
                if (_pts.Count > 1)
                {
                    if (p.y == _pts[_pts.Count - 1].y)
                        _pts[_pts.Count - 1].t = p.t;
                    else
                        _pts.Add(p);
                }
                else _pts.Add(p);
            }
        };

        protected List<Courbe> _courbes = new List<Courbe>();
        protected bool _init_courbes = false;

        public Graphique2D()
        {
            InitializeComponent();

            // Anchors the maximum-time label to the bottom-right corner.
            label_max_t.Left = Width - label_max_t.Width;
            label_max_t.Top = Height - label_max_t.Height;
        }
        protected virtual void init_courbes()
        {
            // Runs once, so the curve list reflects Manipules as it was at the first call.
            if (_init_courbes) return;
            _init_courbes = true;
            List<Color> couleurs = new List<Color>();
            couleurs.Add(Color.Red);
            couleurs.Add(Color.Blue);
            couleurs.Add(Color.DarkGreen);
            couleurs.Add(Color.DarkOrange);
            couleurs.Add(Color.DarkMagenta);
            couleurs.Add(Color.DarkSalmon);
            couleurs.Add(Color.DarkTurquoise);

            List<string> noms = ListFromString(Manipules);
            for (int i = 0; i < noms.Count; i++)
            {
                Courbe c = new Courbe();
                c._nom = noms[i];
                // Colours cycle through the seven entries, so the eighth name reuses red.
                c._couleur = couleurs[i % couleurs.Count];
                _courbes.Add(c);
            }

            label_max_t.Left = Width - label_max_t.Width;
            label_max_t.Top = Height - label_max_t.Height;
        }

        public override void BioDynExec_Principale(string msg, List<BioDyn> lstManip)
        {
            // Curves are created on the first cycle, before base processing and sampling.
            init_courbes();
            base.BioDynExec_Principale(msg, lstManip);
            // Samples first, then redraws, so the drawing includes the sample just taken.
            MemoriserCourbes();
            AfficherCourbes();
            BioDynExec_Relayer(_ListManipulesCourante);
        }

        public virtual void MemoriserCourbes()
        {
            List<string> noms = new List<string>();
            noms.Add("");
            for (int i = 0; i < _courbes.Count; i++)
            {
                Courbe c = _courbes[i];
                // A single-entry list is reused, its entry swapped to the current curve's name
                // before each lookup.
                noms[0] = c._nom;
                // The plotted value is the number of controls the lookup returns for that name.
                int qte = BioDyn_GetAllBiodynControls(noms).Count;
                Graphique2D.Pt p = new Graphique2D.Pt();
                p.t = _temps_ecoule;
                p.y = qte;
                c.AjouterPoint(p);
                // These graph-wide maxima set the common scale that AfficherCourbe uses for every
                // curve.
                if (p.t > _max_t)
                    _max_t = p.t;
                if (p.y > _max_y)
                    _max_y = p.y;

            }
        }
        public void AfficherCourbes()
        {
            // Draws straight onto the window handle, so it works outside Paint too, as in each
            // execution cycle.
            Graphics gfx = Graphics.FromHwnd(this.Handle);
            if (pict_trace.BackgroundImage == null)
            {
                SolidBrush b = new SolidBrush(pict_trace.BackColor);
                gfx.FillRectangle(b, 0, 0, Width, Height);
                b.Dispose();
            }
            else
            {
                gfx.DrawImage(pict_trace.BackgroundImage, 0, 0, Width, Height);
            }
            for (int i = 0; i < _courbes.Count; i++)
                AfficherCourbe(gfx, _courbes[i]);
            gfx.Dispose();
            label_max_t.Text = _max_t.ToString();
            label_max_y.Text = _max_y.ToString();
            // Pulls the time label back inside the right edge when its new text makes it wider,
            // and keeps it on the bottom edge.
            if (label_max_t.Left + label_max_t.Width > Width)
                label_max_t.Left = Width - label_max_t.Width;
            label_max_t.Top = Height - label_max_t.Height;
        }
        public void AfficherCourbe(Graphics gfx, Courbe c)
        {
            // A segment needs at least two points.
            if (c._pts.Count <= 1)
                return;
            Pen p = new Pen(c._couleur);
            double d_t;
            // Pixels per time unit: with Width 104 and _max_t 52, d_t is 2. A zero maximum falls
            // back to 1 so nothing is divided by zero.
            if (_max_t > 0.0)
                d_t = Width / _max_t;
            else d_t = 1.0;
            double d_y;
            // The top 34 pixels stay free, the same band Graphique2D_Resize leaves above
            // pict_trace; with Height 114 and _max_y 40, d_y is 2.
            if (_max_y > 0.0)
                d_y = (Height - 34) / _max_y;
            else d_y = 1.0;

            for (int i = 1; i < c._pts.Count; i++)
            {
                Pt pt0 = c._pts[i - 1];
                Pt pt1 = c._pts[i];
                double x0 = d_t * pt0.t;
                // Screen y grows downward, so values are measured up from the bottom edge; y = 40
                // above lands at 114 - 80 = 34.
                double y0 = Height - d_y * pt0.y;
                double x1 = d_t * pt1.t;
                double y1 = Height - d_y * pt1.y;
                gfx.DrawLine(p, (float)x0, (float)y0, (float)x1, (float)y1);


            }
            p.Dispose();
        }

        private void Graphique2D_Resize(object sender, EventArgs e)
        {
            pict_trace.Width = this.Width;
            pict_trace.Height = this.Height - 34;
        }
        /// <summary>
        /// The background is not erased here because AfficherCourbes repaints the whole area
        /// itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        private void Graphique2D_Paint(object sender, PaintEventArgs e)
        {
            AfficherCourbes();
        }
    }
}
