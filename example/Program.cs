/*
 * Controls are connected only by strings. Etiquettes names a control, Manipules selects by those
 * names the controls it acts on, and Relais selects the controls it passes on to. Nothing here
 * holds a direct reference from one control to another, and the particles, the three chained
 * controls and the manipulator all end up on one form before the message loop starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using biodyn_net;

namespace example
{
    // Ce que le code du concepteur d'un formulaire écrirait : des particules "A", un moteur de
    // diffusion qui relaie à l'encombrement, qui relaie au graphique, et un manipulateur.
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "biodyn_net";
            form.ClientSize = new Size(640, 400);

            for (int i = 0; i < 6; i++)
            {
                Decoupe particule = new Decoupe();
                particule.Etiquettes = "A";
                // With ScaleSize 1e-7, each pixel stands for 1e-7 real units, so a particle at
                // Left 300 sits at a real x of 3e-5.
                particule.ScaleSize = 1e-7;
                particule.BackColor = Color.SteelBlue;
                // The particles go three per row. For example, i = 4 gives column 1 and row 1,
                // which is (360, 220).
                particule.Location = new Point(300 + 60 * (i % 3), 150 + 70 * (i / 3));
                form.Controls.Add(particule);
            }

            MoteurDeDiffusionBrownien diffusion = new MoteurDeDiffusionBrownien();
            diffusion.Location = new Point(10, 10);
            diffusion.Etiquettes = "Diffusion";
            diffusion.Manipules = "A";
            diffusion.Relais = "Encombrement";
            // This is the interval of the engine's timer in milliseconds; the engine's clock
            // button starts and stops that timer.
            diffusion.TimerInterval = 100;

            MoteurEncombrement encombrement = new MoteurEncombrement();
            encombrement.Location = new Point(10, 80);
            encombrement.Etiquettes = "Encombrement";
            encombrement.Manipules = "A";
            encombrement.Relais = "Graphe";
            encombrement.Titre = "Encombrement";

            Graphique2D graphe = new Graphique2D();
            graphe.Location = new Point(10, 150);
            graphe.Size = new Size(200, 150);
            graphe.Etiquettes = "Graphe";
            graphe.Manipules = "A";
            graphe.Titre = "Nombre de A";

            // Manipules is left unset here, as in the translation test, where dragging moved
            // particles labelled A and B alike.
            ManipulateurTranslation translation = new ManipulateurTranslation();
            translation.Location = new Point(600, 10);
            translation.DisplayMoveBox = true;

            form.Controls.Add(diffusion);
            form.Controls.Add(encombrement);
            form.Controls.Add(graphe);
            form.Controls.Add(translation);

            Application.Run(form);
        }
    }
}
