/*
 * Builds a designer smart-tag item list by taking the inherited sorted items and adding two French
 * section headers, one on choosing the colliding entities and one on renaming them during a
 * collision.
 */
using System.ComponentModel.Design;
using System.ComponentModel;

namespace biodyn_net
{
    public class ActionListDetecteurDInteractions : ActionList
    {
        public ActionListDetecteurDInteractions(IComponent component)
            : base(component) { }

        public override DesignerActionItemCollection GetSortedActionItems()
        {


            // The inherited items come first, so both headers always follow them, and no entries
            // are placed under either header.
            DesignerActionItemCollection actionItems = base.GetSortedActionItems();

            // Add the smart tag items here
            actionItems.Add(new DesignerActionHeaderItem("Choix des entités entrant en collision"));

            actionItems.Add(new DesignerActionHeaderItem("Modification des noms lors de la collision"));

            return actionItems;
        }


    }
}
