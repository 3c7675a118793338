/*
 * Builds BioDyn controls through a design surface whose root is a Form and checks their
 * design-time side. It covers the designer each type gets, with its verbs and smart-tag panels. It
 * checks that setting a panel property writes the control and raises component-change
 * notifications, and that design-time painting keeps real coordinates in step with pixels while a
 * translation manipulator drags other controls. Every test runs inside Concevoir, which hands it
 * the surface and its designer host and disposes the surface afterwards. Controls come from Creer,
 * so they are both sited in the host and children of the root form.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using biodyn_net;
using Xunit;

// Les contrôles dans un DesignSurface de System.Design, l'hôte de concepteur Forms sous Mono.
public class DesignTests
{
    /// <summary>
    /// CreateComponent sites the control in the designer's container. Adding it to the root form's
    /// Controls is what lets label matching find it, which the Manipules assertion in the second
    /// test relies on.
    /// </summary>
    static T Creer<T>(IDesignerHost host) where T : BioDyn
    {
        T ctrl = (T)host.CreateComponent(typeof(T));
        ((Form)host.RootComponent).Controls.Add(ctrl);
        return ctrl;
    }

    /// <summary>
    /// The exact-type comparison keeps subclasses of the given item type out, and the names come
    /// back in the panel's sorted order.
    /// </summary>
    static string[] Titres(DesignerActionList liste, System.Type type)
    {
        return liste.GetSortedActionItems().Cast<DesignerActionItem>()
            .Where(i => i.GetType() == type).Select(i => i.DisplayName).ToArray();
    }

    // Chaque surface est libérée à la fin : laissée à son finaliseur sous Mono, elle lève une exception.
    static void Concevoir(System.Action<DesignSurface, IDesignerHost> test)
    {
        DesignSurface surface = new DesignSurface(typeof(Form));
        try
        {
            test(surface, (IDesignerHost)surface.GetService(typeof(IDesignerHost)));
        }
        finally
        {
            surface.Dispose();
        }
    }

    [Fact]
    public void Smart_tags_give_the_panels_and_the_verbs()
    {
        Concevoir((surface, host) =>
        {
            MoteurDeDiffusionBrownien moteur = Creer<MoteurDeDiffusionBrownien>(host);
            Decoupe particule = Creer<Decoupe>(host);
            ComponentDesigner smartTagMoteur = (ComponentDesigner)host.GetDesigner(moteur);
            ComponentDesigner smartTag = (ComponentDesigner)host.GetDesigner(particule);

            Assert.Equal("SmartTagMoteurDeDiffusionBrownien", smartTagMoteur.GetType().Name);
            Assert.Equal("SmartTag", smartTag.GetType().Name);
            foreach (ComponentDesigner designer in new[] { smartTagMoteur, smartTag })
                Assert.Equal(new[] { "Afficher SmartTag", "Site Web" }, designer.Verbs.Cast<DesignerVerb>().Select(v => v.Text));

            DesignerActionList panneau = smartTag.ActionLists[0];
            DesignerActionList panneauMoteur = smartTagMoteur.ActionLists[0];
            Assert.Equal(typeof(ActionList), panneau.GetType());
            Assert.Equal(typeof(ActionListMoteurDeDiffusionBrownien), panneauMoteur.GetType());
            // The engine's panel keeps the four shared headers in order and adds one. Its property
            // entries after the fifteen shared ones are exactly its own two settings.
            string[] sections = { "Relations", "Echelles", "Apparence", "Mise au point" };
            Assert.Equal(sections, Titres(panneau, typeof(DesignerActionHeaderItem)));
            Assert.Equal(sections.Concat(new[] { "Paramètre spécifiques" }), Titres(panneauMoteur, typeof(DesignerActionHeaderItem)));
            Assert.Equal(15, Titres(panneau, typeof(DesignerActionPropertyItem)).Length);
            Assert.Equal(new[] { "Viscosité dynamique: ", "Température (K): " },
                Titres(panneauMoteur, typeof(DesignerActionPropertyItem)).Skip(15));

            // The interaction-detector panel is built directly on a particle, without any
            // designer, and only its headers after the first four are checked.
            string[] detecteur = Titres(new ActionListDetecteurDInteractions(particule), typeof(DesignerActionHeaderItem));
            Assert.Equal(new[] { "Choix des entités entrant en collision", "Modification des noms lors de la collision" }, detecteur.Skip(4));
        });
    }

    [Fact]
    public void Setting_a_panel_property_writes_the_control()
    {
        Concevoir((surface, host) =>
        {
            MoteurDeDiffusionBrownien moteur = Creer<MoteurDeDiffusionBrownien>(host);
            Decoupe particule = Creer<Decoupe>(host);
            particule.Location = new Point(100, 40);
            ActionList panneau = (ActionList)((ComponentDesigner)host.GetDesigner(particule)).ActionLists[0];
            ActionListMoteurDeDiffusionBrownien panneauMoteur = (ActionListMoteurDeDiffusionBrownien)((ComponentDesigner)host.GetDesigner(moteur)).ActionLists[0];

            // Matching happens on assignment. Once the particle is labelled A and the engine
            // manipulates A, the engine's list already holds the particle, with no tick needed.
            panneau.Etiquettes = "A";
            panneauMoteur.Manipules = "A";
            Assert.Equal(new BioDyn[] { particule }, moteur._ListManipules);

            // The title reaches both the property and the visible LblTitre label.
            panneau.Titre = "Particule";
            Assert.Equal("Particule", particule.Titre);
            Assert.Equal("Particule", particule.LblTitre.Text);

            // The panel value is forwarded to the engine's timer as well as to its property.
            panneauMoteur.TimerInterval = 50;
            Assert.Equal(50, moteur.TimerInterval);
            Assert.Equal(50, moteur.biodyn_timer.Interval);

            // Real coordinates are pixels times ScaleSize. Left 100 gives 100 × 1e-9 = 1e-7, and
            // the width is scaled the same way.
            panneau.ScaleSize = 1e-9;
            Assert.Equal(1e-9, particule.ScaleSize);
            Assert.Equal(100e-9, particule._real_position_x, 15);
            Assert.Equal(particule.Width * 1e-9, particule._real_size_x, 15);

            // The listener is attached only at this point, so earlier changes are not recorded.
            // The recorded member names are the control's properties, not the panel's Viscosity
            // and Temperature.
            List<string> modifies = new List<string>();
            ((IComponentChangeService)host.GetService(typeof(IComponentChangeService))).ComponentChanged += (s, e) => modifies.Add(e.Member.Name);
            panneauMoteur.Viscosity = 2e-3;
            panneauMoteur.Temperature = 300;
            Assert.Equal(new[] { "ViscositeDynamique", "Temperature" }, modifies);
            Assert.Equal(2e-3, moteur.ViscositeDynamique);
            panneau.DisplayMoveBox = false;
            Assert.Equal(300, moteur.Temperature);
            Assert.False(particule.button_move.Visible);
        });
    }

    [Fact]
    public void Design_paint_reports_init_move_and_click_and_the_manipulator_drags_along()
    {
        Concevoir((surface, host) =>
        {
            Decoupe particule = Creer<Decoupe>(host);
            particule.ScaleSize = 1e-9;
            particule.Location = new Point(200, 100);
            ManipulateurTranslation manipulateur = Creer<ManipulateurTranslation>(host);
            manipulateur.Location = new Point(10, 10);
            // Design behaviours are switched on for the manipulator only, and each check below
            // follows a forced repaint.
            manipulateur.DesignBehaviors = true;
            // The surface's view is the control that shows the designed form. It has to sit in a
            // shown window before any painting runs.
            Control vue = (Control)surface.View;
            vue.Dock = DockStyle.Fill;
            using (Form fenetre = new Form())
            {
                fenetre.Size = new Size(500, 400);
                fenetre.Controls.Add(vue);
                fenetre.Show();
                Application.DoEvents();

                // Init : les coordonnées réelles viennent des pixels
                Assert.Equal(200e-9, particule._real_position_x, 15);

                // Déplacement du manipulateur : la particule suit
                manipulateur.Left += 15;
                // The move alone is not checked. The repaint is what reports it and drags the
                // particle the same 15 pixels, from 200 to 215.
                manipulateur.Refresh();
                Assert.Equal(215, particule.Left);
                Assert.Equal(215e-9, particule._real_position_x, 15);

                // Une particule ajoutée plus tard suit aussi
                Decoupe autre = Creer<Decoupe>(host);
                // This particle is created after the first drag, yet it follows the next one: 200
                // + 5 = 205.
                autre.Location = new Point(300, 200);
                manipulateur.Top += 5;
                manipulateur.Refresh();
                Assert.Equal(205, autre.Top);

                // Redimensionnement : coordonnées réelles à jour
                particule.Width = 80;
                // After the resize, the next repaint sets the real width to 80 × 1e-9.
                particule.Refresh();
                Assert.Equal(80e-9, particule._real_size_x, 15);

                // Clic : la liste des manipulés est reprise du formulaire
                Decoupe troisieme = Creer<Decoupe>(host);
                // The new particle is not picked up on creation. Putting the cursor at (5, 5) on
                // the manipulator and repainting makes it re-read the list from the form.
                Assert.DoesNotContain(troisieme, manipulateur._ListManipules);
                Cursor.Position = manipulateur.PointToScreen(new Point(5, 5));
                manipulateur.Refresh();
                Assert.Contains(troisieme, manipulateur._ListManipules);
            }
        });
    }
}
