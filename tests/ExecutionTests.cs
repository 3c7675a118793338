/*
 * Runs the controls on a real, shown form and checks what they do at run time. This covers tick
 * effects of engines and graphs, manipulators and the move box driven by synthetic mouse events,
 * relation lines read back from the screen, the context menu, region building, half-life draws,
 * cloning, the form freezer and the input box. Montrer and Particule build the scene, Souris calls
 * a control's protected mouse handlers by reflection, and Attendre pumps messages while timers
 * run. Most ticks are triggered by calling BioDynExec_Principale with "tic" directly, so each step
 * can be checked exactly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using biodyn_net;
using Xunit;

// Les contrôles placés sur un formulaire montré, comme le code du concepteur les place.
public class ExecutionTests
{
    /// <summary>
    /// Controls are added in the order given. The form is then shown and messages are pumped once,
    /// so handles exist and layout has run before the test looks. Callers dispose the form with
    /// using.
    /// </summary>
    public static Form Montrer(params Control[] controles)
    {
        Form f = new Form();
        f.ClientSize = new Size(600, 400);
        foreach (Control c in controles)
            f.Controls.Add(c);
        f.Show();
        Application.DoEvents();
        return f;
    }

    /// <summary>
    /// Every particle is 40 by 40 pixels unless a test resizes it.
    /// </summary>
    public static Decoupe Particule(string etiquettes, int x, int y)
    {
        Decoupe particule = new Decoupe();
        particule.Etiquettes = etiquettes;
        particule.Location = new Point(x, y);
        particule.Size = new Size(40, 40);
        return particule;
    }

    /// <summary>
    /// Calls the protected OnMouseDown, OnMouseMove or OnMouseUp of Control with a left-button
    /// event at (x, y) in the control's own client coordinates, so no real mouse is involved.
    /// </summary>
    static void Souris(Control c, string evenement, int x, int y)
    {
        typeof(Control).GetMethod("OnMouse" + evenement, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
    }

    /// <summary>
    /// Pumps messages so Windows Forms timers can tick, for at most five seconds. It never fails by
    /// itself, so the caller asserts the condition afterwards.
    /// </summary>
    static void Attendre(Func<bool> condition)
    {
        DateTime fin = DateTime.Now.AddSeconds(5);
        while (!condition() && DateTime.Now < fin)
            Application.DoEvents();
    }

    [Fact]
    public void The_clock_button_runs_the_ticks_and_stops_them()
    {
        Decoupe a = Particule("A", 300, 100);
        MoteurDeDiffusionBrownien moteur = new MoteurDeDiffusionBrownien();
        moteur.Manipules = "A";
        moteur.Relais = "R";
        moteur.TimeStep = 0.5;
        moteur.TimerInterval = 20;
        MoteurEncombrement relais = new MoteurEncombrement();
        relais.Location = new Point(0, 100);
        relais.Etiquettes = "R";
        relais.Manipules = "A";
        using (Montrer(a, moteur, relais))
        {
            // The clock button swaps its background image between its stopped and running states,
            // so the current image is kept for comparison.
            Image arret = moteur.button_timer.BackgroundImage;
            moteur.button_timer.PerformClick();
            Assert.True(moteur.biodyn_timer.Enabled);
            Assert.Equal(20, moteur.biodyn_timer.Interval);
            Image marche = moteur.button_timer.BackgroundImage;
            Assert.NotSame(arret, marche);

            // With TimeStep 0.5, reaching 1.5 takes at least three ticks. Elapsed time grows in
            // whole steps, which is why the remainder is zero.
            Attendre(() => moteur._temps_ecoule >= 1.5);
            Assert.True(moteur._temps_ecoule >= 1.5);
            Assert.Equal(0, moteur._temps_ecoule % 0.5);
            // The relay is driven only through Relais "R", yet its clock advanced to exactly twice
            // the engine's elapsed time, and its current list holds particle a.
            Assert.Equal(moteur._temps_ecoule * 2, relais._temps_ecoule);
            Assert.Equal(new BioDyn[] { a }, relais._ListManipulesCourante);

            // Stopping the clock records current positions, so the 3-pixel shift made just before
            // is taken into _oldLeft. The relay is stopped along with the engine.
            a.Left += 3;
            moteur.button_timer.PerformClick();
            Assert.False(moteur.biodyn_timer.Enabled);
            Assert.False(relais._lance);
            Assert.Equal(a.Left, a._oldLeft);
            Assert.NotSame(marche, moteur.button_timer.BackgroundImage);

            // "*" met le moteur lui-même dans ses relais : la boucle s'arrête
            moteur.Relais = "*";
            // Starting with "*" launches the relay too, and a second click still stops the engine.
            moteur.button_timer.PerformClick();
            Assert.True(moteur._lance && relais._lance);
            moteur.button_timer.PerformClick();
            Assert.False(moteur._lance);

            // relayé à lui-même, le pas d'un tic est refait une fois puis la boucle s'arrête
            moteur.Etiquettes = "M";
            moteur.Relais = "M";
            // One tic moves the clock by twice TimeStep: 0.5 + 0.5 = 1.
            double avant = moteur._temps_ecoule;
            moteur.BioDynExec_Principale("tic", null);
            Assert.Equal(avant + 1, moteur._temps_ecoule);
        }
    }

    /// <summary>
    /// Computes the expected step length. The Stokes–Einstein coefficient is D = R·T /
    /// (N_A·6π·η·r), with r half the mean of width and height in real units, and the step is
    /// sqrt(2·D·dimension·TimeStep). For a 40×40 particle at scale 1e-7, r = 80e-7 / 4 = 2e-6; for
    /// 80×60, r = 3.5e-6.
    /// </summary>
    static double Pas(MoteurDeDiffusionBrownien moteur, BioDyn bd, int dimension)
    {
        double rayon = (bd.Width + bd.Height) * bd._scaleSize / 4;
        double d = 8.314 * moteur.Temperature / (6.02257E+23 * 6 * Math.PI * moteur.ViscositeDynamique * rayon);
        return Math.Sqrt(2 * d * dimension * moteur.TimeStep);
    }

    [Fact]
    public void Brownian_diffusion_moves_each_particle_by_the_stokes_einstein_step()
    {
        Decoupe a = Particule("A", 200, 100);
        Decoupe b = Particule("A", 300, 200);
        b.Size = new Size(80, 60);
        a.ScaleSize = b.ScaleSize = 1e-7;
        MoteurDeDiffusionBrownien moteur = new MoteurDeDiffusionBrownien();
        moteur.Manipules = "A";
        moteur.Temperature = 300;
        moteur.ViscositeDynamique = 2e-3;
        using (Montrer(a, b, moteur))
        {
            foreach (int dimension in new[] { 2, 3 })
            {
                // The dimension field is set directly before each round, and with 2 the test
                // expects z to stay unchanged.
                moteur._dimension = dimension;
                foreach (Decoupe p in new[] { a, b })
                {
                    double x = p._real_position_x, y = p._real_position_y, z = p._real_position_z;
                    double pas = Pas(moteur, p, dimension);
                    // Particle a is moved by a full tic over the engine's manipulated list, and
                    // particle b by passing it as the explicit list argument, so both entry points
                    // are exercised.
                    if (p == a) moteur.BioDynExec_Principale("tic", null);
                    else moteur.BioDynExec_Principale(null, new List<BioDyn> { p });
                    double dx = p._real_position_x - x, dy = p._real_position_y - y, dz = p._real_position_z - z;
                    // The direction is random, but each displacement has exactly the computed
                    // length to 15 decimal places.
                    Assert.Equal(pas, Math.Sqrt(dx * dx + dy * dy + dz * dz), 15);
                    if (dimension == 2) Assert.Equal(0, dz);
                    // Left is the real x divided by the scale and truncated toward zero.
                    Assert.Equal((int)(p._real_position_x / 1e-7), p.Left);
                }
            }
        }
    }

    [Fact]
    public void Crowding_pushes_overlapping_particles_apart()
    {
        Decoupe a = Particule("A", 100, 100);
        Decoupe b = Particule("A", 110, 100);
        Decoupe loin = Particule("A", 400, 300);
        MoteurEncombrement encombrement = new MoteurEncombrement();
        encombrement.Manipules = "A";
        using (Montrer(a, b, loin, encombrement))
        {
            // Both particles are 40 wide and only 10 apart, so they overlap. The far particle
            // overlaps nothing and keeps Left 400.
            encombrement.BioDynExec_Principale("tic", null);
            // chevauchement 30 sur 40 : poussée de 3 de chaque côté
            Assert.Equal(97, a._real_position_x, 10);
            Assert.Equal(113, b._real_position_x, 10);
            // The two particles share y, so the push is purely horizontal. Real and pixel
            // coordinates agree here, both giving 97 and 113.
            Assert.Equal(100, a._real_position_y, 10);
            Assert.Equal(97, a.Left);
            Assert.Equal(113, b.Left);
            Assert.Equal(400, loin.Left);
        }
    }

    [Fact]
    public void Grouping_merges_into_the_first_and_relays_only_live_controls()
    {
        Decoupe a = Particule("A", 100, 100);
        Decoupe b = Particule("A", 300, 100);
        Decoupe c = Particule("A", 500, 100);
        a.Representativite = 5;
        b.Representativite = 3;
        c.Representativite = 2;
        MoteurDeRegroupement regroupement = new MoteurDeRegroupement();
        regroupement.Manipules = "A";
        regroupement.Relais = "E";
        MoteurEncombrement encombrement = new MoteurEncombrement();
        encombrement.Location = new Point(0, 200);
        encombrement.Etiquettes = "E";
        encombrement.Manipules = "A";
        using (Form f = Montrer(a, b, c, regroupement, encombrement))
        {
            regroupement.BioDynExec_Principale("tic", null);

            Decoupe[] vivants = new[] { a, b, c }.Where(p => !p.IsDisposed).ToArray();
            // le premier de la liste est c, le plus proche en arrière dans l'ordre de tabulation
            Assert.Equal(new[] { c }, vivants);
            // The representativities 5 + 3 + 2 = 10 end up in the single survivor, and its title
            // shows that total.
            Assert.Equal(10, c.Representativite);
            Assert.Equal("10", c.Titre);
            // Merged controls are disposed and taken off the form, and the relay receives only the
            // live ones.
            Assert.All(new[] { a, b, c }.Where(p => p.IsDisposed), p => Assert.False(f.Controls.Contains(p)));
            Assert.Equal(vivants, encombrement._ListManipulesCourante);
        }
    }

    /// <summary>
    /// Reads the graph's private _courbes list by reflection.
    /// </summary>
    static List<Graphique2D.Courbe> Courbes(Graphique2D graphe)
    {
        return (List<Graphique2D.Courbe>)typeof(Graphique2D)
            .GetField("_courbes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(graphe);
    }

    [Fact]
    public void The_graph_plots_the_count_of_each_name_over_time()
    {
        Decoupe a1 = Particule("A", 300, 100);
        Decoupe a2 = Particule("A", 400, 100);
        Decoupe b = Particule("B", 500, 100);
        Graphique2D graphe = new Graphique2D();
        graphe.Manipules = "A,B";
        graphe.TimeStep = 2;
        using (Montrer(a1, a2, b, graphe))
        {
            // With TimeStep 2, the first tic counts two A and one B at t = 2. After a2 is
            // relabelled B, the second tic counts one A and two B at t = 4.
            graphe.BioDynExec_Principale("tic", null);
            a2.Etiquettes = "B";
            graphe.BioDynExec_Principale("tic", null);

            List<Graphique2D.Courbe> courbes = Courbes(graphe);
            // There is one curve per name, in Manipules order. The maximum labels show the last
            // time, 4, and the largest count, 2.
            Assert.Equal(new[] { "A", "B" }, courbes.Select(c => c._nom));
            Assert.Equal(new[] { 2.0, 4.0 }, courbes[0]._pts.Select(p => p.t));
            Assert.Equal(new[] { 2.0, 1.0 }, courbes[0]._pts.Select(p => p.y));
            Assert.Equal(new[] { 1.0, 2.0 }, courbes[1]._pts.Select(p => p.y));
            Assert.Equal(Color.Blue, courbes[1]._couleur);
            Assert.Equal("4", graphe.Controls["label_max_t"].Text);
            Assert.Equal("2", graphe.Controls["label_max_y"].Text);
        }
    }

    [Fact]
    public void The_compartment_graph_plots_each_secretion_and_later_ones()
    {
        EntiteCompartiment2D compartiment = new EntiteCompartiment2D();
        compartiment.Etiquettes = "C";
        compartiment.Location = new Point(300, 100);
        compartiment._noms_secretions.Add("glucose");
        compartiment._couleur_secretions.Add(Color.Green);
        compartiment._qte_secretions.Add(7.5);
        Graphique2DCompartiment graphe = new Graphique2DCompartiment();
        graphe.Manipules = "C";
        using (Montrer(compartiment, graphe))
        {
            // The first tic records glucose at 7.5. Its amount then drops to 3, and insulin is
            // appended to all three parallel lists at the same index.
            graphe.BioDynExec_Principale("tic", null);
            compartiment._qte_secretions[0] = 3;
            compartiment._noms_secretions.Add("insuline");
            compartiment._couleur_secretions.Add(Color.Orange);
            compartiment._qte_secretions.Add(12);
            // Insulin is present only at the second tic, so its curve has a single point, 12,
            // which also becomes the maximum y label.
            graphe.BioDynExec_Principale("tic", null);

            List<Graphique2D.Courbe> courbes = Courbes(graphe);
            Assert.Equal(new[] { "glucose", "insuline" }, courbes.Select(c => c._nom));
            Assert.Equal(new[] { Color.Green, Color.Orange }, courbes.Select(c => c._couleur));
            Assert.Equal(new[] { 7.5, 3 }, courbes[0]._pts.Select(p => p.y));
            Assert.Equal(new[] { 1.0, 2.0 }, courbes[0]._pts.Select(p => p.t));
            Assert.Equal(new[] { 12.0 }, courbes[1]._pts.Select(p => p.y));
            Assert.Equal("12", graphe.Controls["label_max_y"].Text);
        }
    }

    [Fact]
    public void Moving_the_translation_manipulator_moves_its_controls()
    {
        Decoupe a = Particule("A", 200, 100);
        ManipulateurTranslation translation = new ManipulateurTranslation();
        translation.Location = new Point(10, 10);
        using (Form f = Montrer(a, translation))
        {
            Decoupe plusTard = Particule("B", 300, 200);
            // This particle is added after the form is shown, and no Manipules is set, yet the
            // drag below moves it too.
            f.Controls.Add(plusTard);
            Application.DoEvents();

            // Down at (5, 5) then Move to (12, 9) is a drag of (7, 4). The manipulator goes from
            // (10, 10) to (17, 14), and a goes from (200, 100) to (207, 104).
            Souris(translation.button_move, "Down", 5, 5);
            Souris(translation.button_move, "Move", 12, 9);
            Souris(translation.button_move, "Up", 12, 9);

            Assert.Equal(new Point(17, 14), translation.Location);
            Assert.Equal(new Point(207, 104), a.Location);
            Assert.Equal(new Point(307, 204), plusTard.Location);
            Assert.Equal(207, a._real_position_x, 10);
        }
    }

    [Fact]
    public void Dragging_the_zoom_manipulator_zooms_its_controls()
    {
        Decoupe a = Particule("A", 100, 100);
        ManipulateurZoom zoom = new ManipulateurZoom();
        zoom.Location = new Point(0, 0);
        using (Montrer(a, zoom))
        {
            // The drag is (0, 10), with no Up event. The manipulator moves to (0, 10) and the
            // ratio is 0.1, so the 40-pixel particle grows to 44 and its ScaleSize ends at 0.9.
            // Its bounds are its real position divided by that scale.
            Souris(zoom.button_move, "Down", 5, 5);
            Souris(zoom.button_move, "Move", 5, 15);

            // ratio 10 / 100 autour du centre du manipulateur, compté deux fois
            double cx = 2 * (zoom.Width / 2), cy = 2 * (10 + zoom.Height / 2);
            double x = 100 + (100 - cx) * 0.1, y = 100 + (100 - cy) * 0.1;
            Assert.Equal(0.9, a.ScaleSize, 10);
            Assert.Equal(x, a._real_position_x, 10);
            Assert.Equal(y, a._real_position_y, 10);
            Assert.Equal(new Rectangle((int)(x / 0.9), (int)(y / 0.9), 44, 44), a.Bounds);
            Assert.Equal(new Point(0, 10), zoom.Location);
        }
    }

    [Fact]
    public void The_move_box_drags_a_control_into_the_panel_or_tab_page_under_it()
    {
        // The panel covers x from 300 to 600, and the tab control covers x from 0 to 290 and y
        // from 250 to 400.
        Panel panneau = new Panel();
        panneau.Location = new Point(300, 0);
        panneau.Size = new Size(300, 400);
        TabControl onglets = new TabControl();
        onglets.Location = new Point(0, 250);
        onglets.Size = new Size(290, 150);
        TabPage page = new TabPage();
        onglets.Controls.Add(page);
        Decoupe a = Particule("A", 10, 200);
        Decoupe b = Particule("B", 100, 100);
        MoteurEncombrement encombrement = new MoteurEncombrement();
        encombrement.Location = new Point(0, 0);
        encombrement.Manipules = "A";
        using (Form f = Montrer(panneau, onglets, a, b, encombrement))
        {
            // b starts at (100, 100) and is dragged by (-50, 230), landing at (50, 330) inside the
            // tab control. On release it moves into the tab page while keeping its screen
            // position.
            Souris(b.button_move, "Down", 5, 5);
            Souris(b.button_move, "Move", -45, 235);
            Point ecran = b.PointToScreen(Point.Empty);
            Souris(b.button_move, "Up", -45, 235);
            Assert.Same(page, b.Parent);
            Assert.Equal(ecran, b.PointToScreen(Point.Empty));

            // a starts at (10, 200) and is dragged by (400, 50) to (410, 250) before release.
            // Dropped inside the panel, it takes panel coordinates: 410 − 300 = 110.
            Souris(a.button_move, "Down", 5, 5);
            Souris(a.button_move, "Move", 405, 55);
            Assert.Equal(new Point(410, 250), a.Location);
            // The label is cleared for the drop and restored afterwards. Once it is A again, the
            // crowding engine's list holds a inside the panel.
            a.Etiquettes = "";
            Souris(a.button_move, "Up", 405, 55);

            Assert.Same(panneau, a.Parent);
            Assert.Equal(new Point(110, 250), a.Location);
            Assert.Equal(110, a._real_position_x);
            a.Etiquettes = "A";
            Assert.Equal(new BioDyn[] { a }, encombrement._ListManipules);
        }
    }

    [Fact]
    public void The_relations_button_draws_lines_to_manipulated_and_relay_controls()
    {
        MoteurDeDiffusionBrownien moteur = new MoteurDeDiffusionBrownien();
        moteur.Location = new Point(10, 10);
        moteur.Manipules = "A";
        moteur.Relais = "R";
        Decoupe a = Particule("A", 410, 10);
        MoteurEncombrement relais = new MoteurEncombrement();
        relais.Location = new Point(10, 310);
        relais.Etiquettes = "R";
        using (Form f = Montrer(moteur, a, relais))
        {
            // A white background and a full repaint give a plain backdrop. The pixels are read
            // from the screen with CopyFromScreen, so the form must be visible.
            f.BackColor = Color.White;
            f.Refresh();
            moteur.button_display_relations.PerformClick();
            Application.DoEvents();

            Bitmap ecran = new Bitmap(f.ClientSize.Width, f.ClientSize.Height);
            using (Graphics g = Graphics.FromImage(ecran))
                g.CopyFromScreen(f.PointToScreen(Point.Empty), Point.Empty, ecran.Size);
            // Pixel (300, 10) lies between the engine and the particle on their common row, and
            // (10, 250) lies between the engine and the relay in their column. Pixel (300, 150) is
            // away from both lines, so it stays white.
            Assert.Equal(Color.Black.ToArgb(), ecran.GetPixel(300, 10).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), ecran.GetPixel(10, 250).ToArgb());
            Assert.Equal(Color.White.ToArgb(), ecran.GetPixel(300, 150).ToArgb());
        }
    }

    [Fact]
    public void The_context_menu_edits_and_removes_the_control()
    {
        Decoupe a = Particule("A", 300, 100);
        MoteurEncombrement encombrement = new MoteurEncombrement();
        encombrement.Manipules = "A";
        using (Form f = Montrer(a, encombrement))
        {
            // Menu item 0 shows the label between arrows, item 1 opens a window with a
            // PropertyGrid on the control, and item 2 removes the control.
            Assert.Equal("--> A <--", a.ContextMenu.MenuItems[0].Text);
            a.ContextMenu.MenuItems[1].PerformClick();
            Form fenetre = Application.OpenForms.Cast<Form>().Single(o => o.Controls.OfType<PropertyGrid>().Any());
            Assert.Same(a, fenetre.Controls.OfType<PropertyGrid>().Single().SelectedObject);
            fenetre.Dispose();

            a.ContextMenu.MenuItems[2].PerformClick();
            Assert.True(a.IsDisposed);
            Assert.False(f.Controls.Contains(a));
            // Removing the control also drops it from the engine's manipulated list.
            Assert.Empty(encombrement._ListManipules);
        }
    }

    [Fact]
    public void Decoupe_outlines_the_dark_shape_and_scales_it()
    {
        Bitmap bmp = new Bitmap(100, 100);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.White);
            g.FillRectangle(Brushes.DarkBlue, 20, 30, 60, 40);
        }
        Decoupe decoupe = new Decoupe();
        Region forme = decoupe.CreerRegion(bmp);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            RectangleF bords = forme.GetBounds(g);
            // The region's bounds come out one pixel short of the filled 60 by 40 rectangle in
            // each direction.
            Assert.Equal(new RectangleF(20, 30, 59, 39), bords);
            Assert.True(forme.IsVisible(50, 50));
            Assert.False(forme.IsVisible(10, 10));

            // The region is scaled by 2 in x and 0.5 in y: x goes 20 → 40, width 59 → 118, y 30 →
            // 15 and height 39 → 19.5.
            decoupe.adapterRegion(forme, 2, 0.5f);
            Assert.Equal(new RectangleF(40, 15, 118, 19.5f), forme.GetBounds(g));
        }
        Assert.Null(decoupe.CreerRegion(null));

        // Une image toute claire n'a pas de forme : la région est vide
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.White);
            Assert.True(decoupe.CreerRegion(bmp).IsEmpty(g));
        }
    }

    [Fact]
    public void Half_life_releases_a_share_of_the_represented_entities()
    {
        Decoupe a = Particule("A", 300, 100);
        a.Representativite = 1000;
        a.TimeStep = 1;
        // BioDyn.rnd is a shared static generator. Reseeding it with 7, and drawing once from a
        // separate Random(7), gives the same first value the control will use.
        BioDyn.rnd = new Random(7);
        double tirage = new Random(7).NextDouble();

        // With TimeStep 1 and a half-life of 2, the released share is 1 − 2^(−1/2), about 0.293,
        // times the draw times 1000, floored.
        Assert.Equal((long)Math.Floor((1 - Math.Pow(2, -0.5)) * tirage * 1000), a.demiVie(2));
        // A half-life of 0 releases all 1000, a negative one releases none, and a TimeStep of 0
        // also releases none.
        Assert.Equal(1000, a.demiVie(0));
        Assert.Equal(0, a.demiVie(-1));
        a.TimeStep = 0;
        Assert.Equal(0, a.demiVie(2));
    }

    [Fact]
    public void Clone_copies_the_attributes_on_the_same_form()
    {
        Panel panneau = new Panel();
        panneau.Location = new Point(200, 0);
        panneau.Size = new Size(300, 300);
        Decoupe a = Particule("A,B", 20, 30);
        a.Manipules = "C";
        a.Representativite = 4;
        a.ScaleSize = 1e-6;
        a.TimeStep = 0.1;
        a.Titre = "Cellule";
        a.BackColor = Color.Red;
        a.Region = new Region(new Rectangle(0, 0, 10, 10));
        // The original sits inside a panel, so its location (20, 30) is relative to that panel.
        panneau.Controls.Add(a);
        using (Form f = Montrer(panneau))
        {
            BioDyn copie = a.BioDynExec_Clone();

            // The copy joins the same parent with the same bounds. Representativite is a long,
            // hence 4L in the expected values.
            Assert.Same(panneau, copie.Parent);
            Assert.Equal(a.Bounds, copie.Bounds);
            Assert.Equal(new object[] { "A,B", "C", 4L, 1e-6, 0.1, "Cellule", Color.Red },
                new object[] { copie.Etiquettes, copie.Manipules, copie.Representativite, copie.ScaleSize, copie.TimeStep, copie.Titre, copie.BackColor });
            Assert.False(a.DisplayClockBox || copie.DisplayClockBox);
            // The copy's region is a separate object. The copy's real x is its panel-relative Left
            // times its scale: 20 × 1e-6.
            Assert.NotSame(a.Region, copie.Region);
            Assert.Equal(20e-6, copie._real_position_x, 15);
        }
    }

    [Fact]
    public void Form_freezer_covers_the_form_until_the_last_unfreeze()
    {
        using (Form f = Montrer(Particule("A", 10, 10)))
        {
            int avant = f.Controls.Count;
            // Passing true freezes at once: a PictureBox sized to the client area is put first in
            // Controls.
            FormFreezer freezer = new FormFreezer(f, true);
            PictureBox photo = f.Controls.OfType<PictureBox>().Single();
            Assert.Same(photo, f.Controls[0]);
            Assert.Equal(f.ClientSize, photo.Image.Size);

            // A second freeze adds no second picture. The freezes are counted, so the first
            // Unfreeze leaves the form frozen, and the second removes and disposes the picture.
            freezer.Freeze();
            Assert.Equal(avant + 1, f.Controls.Count);
            freezer.Unfreeze(false);
            Assert.True(freezer.IsFrozen);
            freezer.Unfreeze(false);
            Assert.False(freezer.IsFrozen);
            Assert.Equal(avant, f.Controls.Count);
            Assert.True(photo.IsDisposed);

            // Disposing the freezer ends the freeze even after two unmatched Freeze calls.
            freezer.Freeze();
            freezer.Freeze();
            ((IDisposable)freezer).Dispose();
            Assert.False(freezer.IsFrozen);
            Assert.Equal(avant, f.Controls.Count);
        }
    }

    [Fact]
    public void Input_box_returns_the_typed_text()
    {
        Decoupe a = new Decoupe();
        Timer saisie = new Timer();
        saisie.Interval = 50;
        // InputBox blocks in its own modal loop, so a Windows Forms timer ticking during that loop
        // fills the dialog's only text box and clicks its only button. Stopping the timer first
        // keeps it from acting twice.
        saisie.Tick += delegate
        {
            Form boite = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Text == "Nom ?");
            if (boite == null) return;
            saisie.Stop();
            boite.Controls.OfType<TextBox>().Single().Text = "glucose";
            boite.Controls.OfType<Button>().Single().PerformClick();
        };
        saisie.Start();

        Assert.Equal("glucose", a.InputBox("Nom ?"));
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), o => o.Text == "Nom ?" && o.Visible);
    }
}
