/*
 * Checks that a diffusion engine resolves its Manipules and Relais names to the controls on a
 * shown form that carry those tags. It also checks that the resolved lists are rebuilt when the
 * engine's names, another control's tags, or its text box change.
 */
using System.Windows.Forms;
using biodyn_net;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RelationsTests
{
    [Fact]
    public void Relations_resolve_on_the_form_and_are_rebuilt_when_set()
    {
        using (Form f = new Form())
        {
            Decoupe a = new Decoupe();
            a.Etiquettes = "A";
            Decoupe b = new Decoupe();
            b.Etiquettes = "B";
            MoteurEncombrement enc = new MoteurEncombrement();
            enc.Etiquettes = "Enc";
            MoteurDeDiffusionBrownien m = new MoteurDeDiffusionBrownien();
            m.Manipules = "A";
            m.Relais = "Enc";
            f.Controls.Add(a);
            f.Controls.Add(b);
            f.Controls.Add(enc);
            f.Controls.Add(m);
            f.Show();
            // Pending messages are processed after Show, before the resolved lists are checked.
            Application.DoEvents();

            Assert.Equal(new BioDyn[] { a }, m._ListManipules);
            Assert.Equal(new BioDyn[] { enc }, m._ListRelais);

            // Setting Manipules rebuilds _ListManipules straight away.
            m.Manipules = "A,B";
            Assert.Equal(2, m._ListManipules.Count);
            Assert.Contains(b, m._ListManipules);

            // Renaming b's tag removes it from the engine's list without any change to the engine.
            b.Etiquettes = "C";
            Assert.Equal(new BioDyn[] { a }, m._ListManipules);

            // Writing into boxManipulated also triggers a rebuild, and "*" here resolves to four
            // controls.
            m.boxManipulated.Text = "*";
            Assert.Equal(4, m._ListManipules.Count);
        }
    }
}
