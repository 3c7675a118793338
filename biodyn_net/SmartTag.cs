using System;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;



namespace biodyn_net
{
    // ****************************************************************************************
    // Chargee de gerer le SmartTag de BioDyn
    // ****************************************************************************************
    class SmartTag : System.Windows.Forms.Design.ControlDesigner
    {
        /// <summary>
        /// Each read builds a fresh collection holding one ActionList bound to the designed
        /// control.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Create the list of SmartTag items, and add the custom action list. 
                DesignerActionListCollection actionLists = new DesignerActionListCollection();
                ActionList myBehaviorActionList = new ActionList(this.Control);
                actionLists.Add(myBehaviorActionList);
                return actionLists;
            }
        }

        /// <summary>
        /// Two designer menu entries: one shows a message box, the other opens the site in the
        /// default browser.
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


        /// <summary>
        /// The parent is repainted first to clear relation lines drawn earlier, then this control's
        /// relations are drawn over it; the control is assumed to be a BioDyn and to have a parent.
        /// </summary>
        protected override void OnMouseEnter()
        {
            this.Control.Parent.Refresh();
            BioDyn bd = (BioDyn)this.Control;
            bd.AfficherRelationsPartout();
        }
        /// <summary>
        /// Repainting the form erases the relation lines drawn on entry; a control not yet on a
        /// form has no ParentForm, so nothing is repainted.
        /// </summary>
        protected override void OnMouseLeave()
        {
            BioDyn bd = (BioDyn)this.Control;
            if (bd.ParentForm != null)  bd.ParentForm.Refresh();
        }
    }
}
