/*
 * Builds a clipping Region from a bitmap's dark pixels and can rescale such a region, for a
 * BioDyn-derived control whose designer setup hides its display fields. CreerRegion casts 50 rays
 * from the image centre, keeps the outermost dark pixel on each, and joins those points into a
 * closed polygon. adapterRegion scales a region in place with a matrix, so a region built in
 * bitmap coordinates can be fitted to another size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace biodyn_net
{
    public class Decoupe : BioDyn
    {
        private System.ComponentModel.IContainer components = null;

        public Decoupe()
        {

            InitializeComponent();
            // This runs after InitializeComponent, so the designer width of 45 becomes 46.
            this.Width += 1;

        }

       

        public virtual Region CreerRegion(Bitmap bmp)
        {
            if (bmp != null)
            {
                GraphicsPath path = new GraphicsPath();

                // Each ray starts at the larger image dimension so it reaches every edge from the
                // centre; the bounds check below skips steps outside the image.
                int dist = Math.Max(bmp.Width, bmp.Height);
                int nbPoints = 50;
                List<PointF> liste = new List<PointF>();
                for (int i = 0; i < nbPoints; ++i)
                {
                    double angle = 2.0 * Math.PI / nbPoints * i;
                    for (int j = dist; j >= 0; j--)
                    {
                        // The centre uses integer division and the offset is truncated, so a
                        // 101-pixel-wide bitmap gives a centre x of 50 and whole-pixel
                        // coordinates.
                        float x = bmp.Width / 2 + (int)(j * Math.Cos(angle));
                        float y = bmp.Height / 2 + (int)(j * Math.Sin(angle));

                        if (x < bmp.Width && y < bmp.Height && x >= 0 && y >= 0)
                        {
                            Color c = bmp.GetPixel((int)x, (int)y);
                            // A pixel counts as dark when R+G+B is at most 600 out of 765, so only
                            // near-white pixels are treated as background; for example,
                            // (200,200,200) sums to 600 and is kept.
                            if (c.R + c.G + c.B <= 600)
                            {
                                liste.Add(new PointF(x, y));
                                // Setting j to -1 stops the inward scan at the first dark pixel,
                                // which is the outermost one on this ray; a ray with no dark pixel
                                // adds no point.
                                j = -1;
                            }
                        }

                    }
                }

                // ajout des poitns àla forme
                // sans point sombre, la forme et la région restent vides
                if (liste.Count > 0)
                    path.AddLines(liste.ToArray());

                // Closing the figure joins the last ray's point back to the first, so the region
                // is the filled polygon.
                path.CloseFigure();

                Region rgn = new Region(path);
                path.Dispose();
                return rgn;
            }
            else
                return null;
        }
        
        /// <summary>
        /// Scaling is done about the origin, so a 100-pixel bitmap shown at 50 pixels needs a
        /// factor of 0.5; a null region is left alone.
        /// </summary>
        public virtual void adapterRegion(Region rgn, float scaleX, float scaleY)
        {
            if (rgn != null)
            {
                Matrix m = new Matrix();
                m.Scale(scaleX, scaleY);
                rgn.Transform(m);
                m.Dispose();
            }
        }

        /// <summary>
        /// The designer container is released only on an explicit Dispose and not from a finalizer;
        /// the base then frees its own resources.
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
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {


            ((System.ComponentModel.ISupportInitialize)(this.button_move)).BeginInit();
            this.SuspendLayout();
            this.button_move.Location = new System.Drawing.Point(-4, -3);
            this.button_move.Size = new System.Drawing.Size(212, 194);
            this.boxNames.Size = new System.Drawing.Size(17, 20);
            this.boxManipulated.Size = new System.Drawing.Size(9, 20);
            this.boxRelais.Location = new System.Drawing.Point(36, 32);
            this.boxRelais.Size = new System.Drawing.Size(9, 20);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DisplayClockBox = false;
            this.DisplayManipulatedField = false;
            this.DisplayNamesField = false;
            this.DisplayRelaisField = false;
            this.DisplayRelationsBox = false;
            this.Name = "Decoupe";
            this.Size = new System.Drawing.Size(45, 48);
            ((System.ComponentModel.ISupportInitialize)(this.button_move)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
