/*
 * Builds the Visual Studio smart-tag panels for BioDyn controls and for MoteurDeDiffusionBrownien.
 * Each property here reads the component's current value directly. Writes go through a
 * TypeDescriptor property descriptor looked up by name, so the designer is notified of the change.
 * GetSortedActionItems lays out the panel in titled sections and refers to the properties of this
 * class by name strings. The derived list appends one extra section after the inherited ones.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

namespace biodyn_net
{
	/// <summary>
	/// Every accessor casts Component to BioDyn, so this list only works on a BioDyn. On any other
	/// component, the first read throws InvalidCastException.
	/// </summary>
	public class ActionList : DesignerActionList
	{
		/// <summary>
		/// The component given here becomes the base Component property that every accessor below
		/// casts and reads.
		/// </summary>
		public ActionList(IComponent component) : base(component) { }

		public string Etiquettes
		{
			get { return ((BioDyn)Component).Etiquettes; }
			set
			{
				// The name string must match a public property of BioDyn. For an unknown name the
				// collection indexer returns null, and the SetValue call then fails.
				PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["Etiquettes"];
				item.SetValue(Component, value);
			}
		}
        public string Manipules
        {
            get { return ((BioDyn)Component).Manipules; }
            set
            {
                PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["Manipules"];
                item.SetValue(Component, value);
            }
        }
        public string Relais
        {
            get { return ((BioDyn)Component).Relais; }
            set
            {
                PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["Relais"];
                item.SetValue(Component, value);
            }
        }
		public string Titre
		{
			get { return ((BioDyn)Component).Titre; }
			// The title label is updated by hand before the descriptor write, so the designer
			// surface shows the new title at once.
			set
			{
				((BioDyn)Component).LblTitre.Text = value;
				PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["Titre"];
				item.SetValue(Component, value);
			}
		}
		public bool DisplayRelationsBox
		{
			get { return ((BioDyn)Component).DisplayRelationsBox; }
			set
			{
                PropertyDescriptor item =
                    TypeDescriptor.GetProperties(Component)["DisplayRelationsBox"];
                item.SetValue(Component, value);
			}
		}
        public bool DisplayClockBox
        {
            get { return ((BioDyn)Component).DisplayClockBox; }
            set
            {
                PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["DisplayClockBox"];
                item.SetValue(Component, value);
            }
        }
		public bool DisplayMoveBox
		{
			get { return ((BioDyn)Component).DisplayMoveBox; }
			set
			{
				PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["DisplayMoveBox"];
				item.SetValue(Component, value);
			}
		}
        public bool DisplayNamesField
        {
            get { return ((BioDyn)Component).DisplayNamesField; }
            set
            {
                PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["DisplayNamesField"];
                item.SetValue(Component, value);
            }
        }
        public bool DisplayManipulatedField
        {
            get { return ((BioDyn)Component).DisplayManipulatedField; }
            set
            {
                PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["DisplayManipulatedField"];
                item.SetValue(Component, value);
            }
        }
        public bool DisplayRelaisField
        {
            get { return ((BioDyn)Component).DisplayRelaisField; }
            set
            {
                PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["DisplayRelaisField"];
                item.SetValue(Component, value);
            }
        }
		public double TimeStep
		{
			// Reads the backing field _timeStep, not a property, while the setter goes through the
			// public TimeStep property.
			get { return ((BioDyn)Component)._timeStep; }
			set
			{
				PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["TimeStep"];
				item.SetValue(Component, value);
			}
		}
        public int TimerInterval
        {
            get { return ((BioDyn)Component)._timerInterval; }
            // After the property is set, the value is also copied onto biodyn_timer, so the
            // running timer uses the new interval immediately.
            set
            {
                PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["TimerInterval"];
                item.SetValue(Component, value);
                ((BioDyn)Component).biodyn_timer.Interval = value;
            }
        }
		public double ScaleSize
		{
			get { return ((BioDyn)Component)._scaleSize; }
			// The derived real-world fields are written straight to the control, not through
			// descriptors. Each is the pixel size or position times the scale. For example, a
			// 200×100 control at (50,20) with value 1e-9 gives a size of 2e-7 by 1e-7 and a
			// position of 5e-8, 2e-8. They are recomputed only when this setter runs, not when the
			// control is later moved or resized.
			set
			{
				PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["ScaleSize"];
				item.SetValue(Component, value);
				((BioDyn)Component)._real_size_x = ((BioDyn)Component).Size.Width * value;
				((BioDyn)Component)._real_size_y = ((BioDyn)Component).Size.Height * value;
				((BioDyn)Component)._real_position_x = ((BioDyn)Component).Left * value;
				((BioDyn)Component)._real_position_y = ((BioDyn)Component).Top * value;
			}
		}

        public long Representativite
        {
            // Reads the _representativite field directly. The setter writes through the
            // Representativite property.
            get { return ((BioDyn)Component)._representativite; }
            set
            {
                PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["Representativite"];
                item.SetValue(Component, value);
            }
        }

        public bool DesignBehaviors
        {
            get { return ((BioDyn)Component).DesignBehaviors; }
            set
            {
                PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["DesignBehaviors"];
                item.SetValue(Component, value);
            }
        }
        /// <summary>
        /// Each property item's first argument names a property of this action list, and the
        /// designer finds that property by name. The third argument is a category that places the
        /// item under the header whose text matches it.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            //Create the new DesignerActionItemCollection.
            DesignerActionItemCollection items = new DesignerActionItemCollection();

            // Define static section header entries.
            items.Add(new DesignerActionHeaderItem("Relations"));

            // "Relations" here must equal the header text added just above, or the item ends up
            // outside that section.
            items.Add(new DesignerActionPropertyItem("Etiquettes",
                "Etiquettes : ", "Relations",
                "Par exemple : nom1,nom2"));

            items.Add(new DesignerActionPropertyItem("Manipules",
                "Manipulés : ", "Relations",
                "Par exemple : nom3,nom4"));

            items.Add(new DesignerActionPropertyItem("Relais",
                "Relais : ", "Relations",
                "Par exemple : nom4"));

            // Starts the scales section. The three items after it use the same category string.
            items.Add(new DesignerActionHeaderItem("Echelles"));

            items.Add(new DesignerActionPropertyItem("ScaleSize",
                "Echelle spatiale : ", "Echelles",
                "Par exemple : 1e-9 pour une molecule"));

            items.Add(new DesignerActionPropertyItem("TimeStep",
                "Echelle temporelle : ", "Echelles",
                "Par exemple : 1e-12 pour une molécule"));

            // The label gives the unit as milliseconds. The hint reads 100 ms as a tenth of a
            // second.
            items.Add(new DesignerActionPropertyItem("TimerInterval",
                "Intervalle de l'horloge (ms) : ", "Echelles",
                "par exemple : 100 = 1/10 de seconde"));

            items.Add(new DesignerActionPropertyItem("Representativite",
                "Représentativite : ", "Echelles",
                "par exemple : 10 si l'entité informatique représente 10 entité réelles"));

            // Starts the appearance section: the title plus the toggles for the boxes and input
            // fields.
            items.Add(new DesignerActionHeaderItem("Apparence"));

            items.Add(new DesignerActionPropertyItem("Titre",
                "Titre : ", "Apparence",
                "Donner un titre explicite au control"));

            items.Add(new DesignerActionPropertyItem("DisplayRelationsBox",
                "Bouton Relations : ","Apparence",
                "Afficher ou non le bouton des relations"));

            items.Add(new DesignerActionPropertyItem("DisplayClockBox",
                "Bouton Horloge : ", "Apparence",
                "Afficher ou non le bouton de l'horloge"));

            items.Add(new DesignerActionPropertyItem("DisplayMoveBox",
                "Déplacement à la souris : ","Apparence",
                "Activer ou non le déplacement"));

            items.Add(new DesignerActionPropertyItem("DisplayNamesField",
                "Saisie des noms : ", "Apparence",
                "Permettre ou non la saisie des noms"));

            items.Add(new DesignerActionPropertyItem("DisplayManipulatedField",
                "Saisie des manipulés : ", "Apparence",
                "Permettre ou non la saisie des manipulés"));

            items.Add(new DesignerActionPropertyItem("DisplayRelaisField",
                "Saisie des relais : ", "Apparence",
                "Permettre ou non la saisie des relais"));


            // Starts the debugging section, which holds only the DesignBehaviors toggle.
            items.Add(new DesignerActionHeaderItem("Mise au point"));

            items.Add(new DesignerActionPropertyItem("DesignBehaviors",
                "Activer test : ", "Mise au point",
                "Activer ou non"));

            return items;
        }
	}

	/// <summary>
	/// Adds two accessors that cast Component to MoteurDeDiffusionBrownien. The inherited accessors
	/// still cast to BioDyn, so the component must convert to both types for the whole panel to
	/// read.
	/// </summary>
	public class ActionListMoteurDeDiffusionBrownien : ActionList
	{
		public ActionListMoteurDeDiffusionBrownien(IComponent component) : base(component) { }

		public double Viscosity
		{
			// The action list exposes this as "Viscosity", but the setter writes the component
			// property "ViscositeDynamique". The panel item must therefore use "Viscosity", while
			// only the descriptor lookup uses the component's name.
			get { return ((MoteurDeDiffusionBrownien)Component)._viscosity; }
			set
			{
				PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["ViscositeDynamique"];
				item.SetValue(Component, value);
			}
		}

		public double Temperature
		{
			// Reads the _temperature field. The panel label gives the unit as kelvin, with 311 as
			// the example value.
			get { return ((MoteurDeDiffusionBrownien)Component)._temperature; }
			set
			{
				PropertyDescriptor item = TypeDescriptor.GetProperties(Component)["Temperature"];
				item.SetValue(Component, value);
			}
		}
        // Ces fonctions sont automatiquement appelées par vs.net
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            // Starting from the base collection keeps all inherited sections, so the specific
            // section lands after "Mise au point".
            DesignerActionItemCollection items = base.GetSortedActionItems();


            // The display text and the category string differ here. The two items below use the
            // category "Spécifique" to fall under this header.
            items.Add(new DesignerActionHeaderItem("Paramètre spécifiques", "Spécifique"));

            // Create an entry for the Viscosity property.
            items.Add(new DesignerActionPropertyItem("Viscosity",
                "Viscosité dynamique: ", "Spécifique",
                "For example: 1e-3 for water"));

            // Create an entry for the Temperature property.
            items.Add(new DesignerActionPropertyItem("Temperature",
                "Température (K): ", "Spécifique",
                "For example: 311 for human body"));

            // Returns the combined collection: the inherited sections followed by the viscosity
            // and temperature items.
            return items;
        }
	}
}
