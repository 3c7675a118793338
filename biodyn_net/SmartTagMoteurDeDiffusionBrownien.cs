using System;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;

namespace biodyn_net
{
    // ****************************************************************************************
    // Chargee de gerer le SmartTag du composant MoteurDeDiffusionBrownien
    // ****************************************************************************************
    class SmartTagMoteurDeDiffusionBrownien : SmartTag
    {
        /// <summary>
        /// Replaces the base action list with the one specific to MoteurDeDiffusionBrownien, still
        /// bound to the designed control.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Create the list of SmartTag items, and add the custom action list. 
                DesignerActionListCollection actionLists = new DesignerActionListCollection();
                ActionList myBehaviorActionList =new ActionListMoteurDeDiffusionBrownien(this.Control);
                actionLists.Add(myBehaviorActionList);
                return actionLists;
            }
        }


        /// <summary>
        /// Same two menu entries as the base class, wired to this class's own handlers since the
        /// base ones are private.
        /// </summary>
        public override System.ComponentModel.Design.DesignerVerbCollection Verbs
        {
            get
            {
                System.ComponentModel.Design.DesignerVerbCollection myVerbs = new DesignerVerbCollection();
                myVerbs.Add(new System.ComponentModel.Design.DesignerVerb("Afficher SmartTag", new EventHandler(EventHandlerDisplaySmartTagVerbs)));
                myVerbs.Add(new System.ComponentModel.Design.DesignerVerb("Site Web", new EventHandler(EventHandlerVisitWebsiteVerbs)));
                return myVerbs;
            }
        }

        
        /// <summary>
        /// Private handlers of the base class cannot be reached from here, so the same behaviour is
        /// repeated in this class.
        /// </summary>
        private void EventHandlerDisplaySmartTagVerbs(object sender, EventArgs e)
        {
            // This item does not have a specific task; it just 
            // displays a message for illustration purposes.
            MessageBox.Show("Vous avez cliquer sur Afficher SmartTag");
        }
        private void EventHandlerVisitWebsiteVerbs(object sender, EventArgs e)
        {
            // This item launches the default Web browser with the project's web site.
            Process.Start(@"http://www.project-site.example");
        }
    }
}
