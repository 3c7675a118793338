/*
 * Tests the helpers that Decoupe and MoteurEncombrement controls expose: tag strings parsed and
 * edited, names resolved to controls on a form, lists filtered and relayed between engines,
 * distances, collisions, barycentres, form coordinates and scale conversion. Most tests build
 * controls through Particule and put them on a form with ExecutionTests.Montrer only when name or
 * position resolution needs a parent form. The expected values are small worked coordinates, so
 * each assertion can be checked by hand.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using biodyn_net;
using Xunit;

// Les outils sur lesquels reposent les tâches, et les entrées vides ou nulles qu'ils vérifient.
public class OutilsTests
{
    /// <summary>
    /// Forwards to ExecutionTests.Particule with the tags and coordinates unchanged.
    /// </summary>
    static Decoupe Particule(string etiquettes, int x, int y)
    {
        return ExecutionTests.Particule(etiquettes, x, y);
    }

    [Fact]
    public void Tags_are_found_added_replaced_and_parsed()
    {
        Decoupe a = new Decoupe();
        a.Etiquettes = "ab,c";
        // TrouveEtiquette matches whole tags and returns the character offset where the tag
        // starts: in "ab,c", "c" starts at 3, and "a" is only a prefix of "ab", so it gives -1.
        Assert.Equal(3, a.TrouveEtiquette("c"));
        Assert.Equal(0, a.TrouveEtiquette("ab"));
        Assert.Equal(-1, a.TrouveEtiquette("a"));

        // Appending keeps duplicates, so "c" now appears twice; RemplacerEtiquette then replaces
        // every copy.
        a.AjouterEtiquettes("c,d");
        Assert.Equal("ab,c,c,d", a.Etiquettes);
        a.RemplacerEtiquette("c", "e");
        Assert.Equal("ab,e,e,d", a.Etiquettes);
        // Replacing with an empty tag removes the tag together with its comma, and boxNames shows
        // the same text as Etiquettes.
        a.RemplacerEtiquette("e", "");
        Assert.Equal("ab,d", a.Etiquettes);
        Assert.Equal("ab,d", a.boxNames.Text);

        Assert.Empty(a.ListFromString(null));
        Assert.Empty(a.ListFromString(""));
        // Splitting does not trim spaces, a trailing comma stays inside the last item, and a
        // leading comma gives an empty first item.
        Assert.Equal(new[] { "a", " b" }, a.ListFromString("a, b"));
        Assert.Equal(new[] { "a," }, a.ListFromString("a,"));
        Assert.Equal(new[] { "", "a" }, a.ListFromString(",a"));

        // The two-argument form reads only the first "Manipules(...)" group, so "w" is ignored; an
        // unclosed parenthesis or a missing key gives an empty list.
        Assert.Equal(new[] { "x", "y" }, a.ListFromString("Manipules", "Relais(z) Manipules(x,y) Manipules(w)"));
        Assert.Empty(a.ListFromString("Manipules", "Manipules(x,y"));
        Assert.Empty(a.ListFromString("Relais", "Manipules(x)"));

        Assert.Equal("", a.StringFromList(new List<string>()));
        Assert.Equal("a", a.StringFromList(new List<string> { "a" }));
        Assert.Equal("a,b,c", a.StringFromList(new List<string> { "a", "b", "c" }));
    }

    [Fact]
    public void Names_resolve_only_on_a_form_and_star_needs_another_control()
    {
        Decoupe seul = Particule("S", 0, 0);
        seul.Manipules = "A";
        Assert.Empty(seul._ListManipules);
        Assert.Null(seul.MainForm());
        Assert.Empty(seul.BioDyn_GetBiodynControls(new List<string> { "S" }, new List<BioDyn> { seul }));
        // A control with no form still advances its elapsed time by TimeStep, from 0 to 0.25.
        seul.TimeStep = 0.25;
        seul.BioDynExec_Principale("tic", null);
        Assert.Equal(0.25, seul._temps_ecoule);

        using (Form f = ExecutionTests.Montrer(seul))
        {
            Assert.Same(f, seul.MainForm());
            // With the caller alone on the form, "*" resolves to nothing.
            Assert.Empty(seul.BioDyn_GetAllBiodynControls(new List<string> { "*" }));

            Decoupe b = Particule("A,B", 100, 0);
            f.Controls.Add(b);
            seul.Manipules = "A,B";
            // b carries both tags, so it is listed once per matching name and duplicates are kept.
            Assert.Equal(new BioDyn[] { b, b }, seul._ListManipules);
            Assert.Equal(2, seul.BioDyn_GetAllBiodynControls(new List<string> { "*" }).Count);
            Assert.Equal(new BioDyn[] { b, b, seul }, seul.BioDyn_GetBiodynControls(new List<string> { "*", "B" }, new List<BioDyn> { b, seul }));
            Assert.Same(b, seul.BioDyn_GetOneBioDynControlAmongAll("B"));
            Assert.Null(seul.BioDyn_GetOneBioDynControlAmongAll("Z"));
        }
    }

    [Fact]
    public void Principale_filters_a_relayed_list_by_manipules_and_relays_only_a_non_empty_list()
    {
        Decoupe a = Particule("A", 0, 100);
        Decoupe b = Particule("B", 100, 100);
        MoteurEncombrement relais = new MoteurEncombrement();
        relais.Etiquettes = "R";
        MoteurEncombrement moteur = new MoteurEncombrement();
        moteur.Location = new Point(200, 0);
        moteur.Relais = "R";
        using (ExecutionTests.Montrer(a, b, relais, moteur))
        {
            List<BioDyn> relayee = new List<BioDyn> { a, b };
            moteur.Manipules = "B";
            // With Manipules "B", the relayed list {a, b} is filtered to {b}. The same list
            // instance is handed to the control tagged "R", whose elapsed time goes from 0 to 1.
            moteur.BioDynExec_Principale(null, relayee);
            Assert.Equal(new BioDyn[] { b }, moteur._ListManipulesCourante);
            Assert.Same(moteur._ListManipulesCourante, relais._ListManipulesCourante);
            Assert.Equal(1, relais._temps_ecoule);

            moteur.Manipules = "";
            moteur.BioDynExec_Principale(null, relayee);
            // An empty Manipules passes the relayed list through as the same instance.
            Assert.Same(relayee, moteur._ListManipulesCourante);

            moteur.BioDynExec_Principale(null, new List<BioDyn>());
            moteur.Relais = "";
            moteur.BioDynExec_Principale(null, relayee);
            // The second call raised the relay's time to 2. An empty relayed list and an empty
            // Relais both leave it there.
            Assert.Equal(2, relais._temps_ecoule);
        }
    }

    [Fact]
    public void Distance_collisions_and_closest_controls()
    {
        Decoupe a = Particule("A", 0, 0);
        Decoupe b = Particule("B", 30, 40);
        Decoupe c = Particule("A", 40, 0);
        Decoupe d = Particule("B", 200, 0);
        List<BioDyn> tous = new List<BioDyn> { a, b, c, d };

        // a is at (0,0) and b at (30,40), so the distance is the 3-4-5 triangle scaled by ten, 50.
        // A null partner gives -1.
        Assert.Equal(50, a.Distance(a, b));
        Assert.Equal(-1, a.Distance(a, null));

        Assert.True(a.TestCollision11(a, c));
        // At x = 40 the two particles still collide; one more pixel separates them.
        c.Left = 41;
        Assert.False(a.TestCollision11(a, c));
        Assert.True(a.TestCollision11(a, b));

        // TestCollision1N skips the caller and returns the index of the first hit. c has moved to
        // 41, so b at index 1 is hit, and d at 200 hits nothing.
        Assert.Equal(1, a.TestCollision1N(a, tous));
        Assert.Equal(-1, d.TestCollision1N(d, tous));
        a._ListManipulesCourante = tous;
        // The string overload searches _ListManipulesCourante filtered by tag. With "A", only a
        // itself and the separated c remain, so the result is -1.
        Assert.Equal(1, a.TestCollision1N(a, "B"));
        Assert.Equal(-1, a.TestCollision1N(a, "A"));

        // The caller is skipped: c is 41 away and b is 50 away, so index 2 wins. With "B", b beats
        // d.
        Assert.Equal(2, a.FindClosestBioDynControl(tous));
        Assert.Equal(1, a.FindClosestBioDynControl(tous, "B"));
        Assert.Equal(-1, a.FindClosestBioDynControl(new List<BioDyn> { a }));
        Assert.Equal(-1, a.FindClosestBioDynControl(tous, "Z"));
    }

    [Fact]
    public void Barycentres_and_positions_in_the_parent_form()
    {
        Decoupe a = Particule("A", 0, 0);
        a.Size = new Size(20, 20);
        Decoupe b = Particule("A", 5, 10);
        b.Size = new Size(20, 20);
        // The centres are (10,10) and (15,20). Their mean x of 12.5 becomes 12, and the mean y is
        // 15. An empty list gives 0.
        Assert.Equal(12, a.BarycentreXManipules(new List<BioDyn> { a, b }));
        Assert.Equal(15, a.BarycentreYManipules(new List<BioDyn> { a, b }));
        Assert.Equal(0, a.BarycentreXManipules(new List<BioDyn>()));

        Panel exterieur = new Panel();
        exterieur.Location = new Point(50, 60);
        exterieur.Size = new Size(300, 300);
        Panel interieur = new Panel();
        interieur.Location = new Point(10, 20);
        interieur.Size = new Size(200, 200);
        Decoupe dedans = Particule("A", 5, 5);
        Decoupe cadre = Particule("B", 60, 80);
        cadre.Size = new Size(100, 100);
        interieur.Controls.Add(dedans);
        exterieur.Controls.Add(interieur);
        using (Form f = ExecutionTests.Montrer(exterieur, cadre))
        {
            // Offsets add up through the nested panels: 5+10+50 = 65 and 5+20+60 = 85. Converting
            // 100 back gives 100-65 = 35 and 100-85 = 15.
            Assert.Equal(65, dedans.LeftDansParentForm());
            Assert.Equal(85, dedans.TopDansParentForm());
            Assert.Equal(35, dedans.ParentPositionXVersControlPositionX(100));
            Assert.Equal(15, dedans.ParentPositionYVersControlPositionY(100));
            Assert.True(dedans.EstDansLeControl(cadre));
            Assert.False(cadre.EstDansLeControl(dedans));
            // Moving dedans to x = 100 puts its form x at 160, the right edge of cadre, so it is
            // no longer inside.
            dedans.Left = 100;
            Assert.False(dedans.EstDansLeControl(cadre));

            f.Location = new Point(30, 40);
            // The overload taking a control adds the form's own location: 30+60 = 90 and 40+80 =
            // 120. Converting 100 then gives 10 and -20.
            Assert.Equal(30 + 60, cadre.LeftDansParentForm(cadre));
            Assert.Equal(40 + 80, cadre.TopDansParentForm(cadre));
            Assert.Equal(10, cadre.ParentPositionXVersControlPositionX(100, cadre));
            Assert.Equal(-20, cadre.ParentPositionYVersControlPositionY(100, cadre));
        }
    }

    [Fact]
    public void Real_and_interface_locations_convert_through_the_scale()
    {
        Decoupe a = Particule("A", 100, 30);
        a.ScaleSize = 1e-9;
        a.InterfaceToRealLocation();
        // Interface pixels are multiplied by ScaleSize, so Left 100 becomes 100e-9 and the height
        // becomes 40e-9.
        Assert.Equal(100, a._real_position_x * 1e9, 6);
        Assert.Equal(40, a._real_size_y * 1e9, 6);

        a._real_position_x = 2.9e-9;
        a._real_size_x = 80e-9;
        // 2.9e-9 divided by the scale becomes Left 2 rather than 3. Top stays 30 because its real
        // value was set by the earlier conversion.
        a.RealToInterfaceLocation();
        Assert.Equal(2, a.Left);
        Assert.Equal(80, a.Width);
        Assert.Equal(30, a.Top);
    }
}
