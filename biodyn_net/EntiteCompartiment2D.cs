using System.Collections.Generic;
using System.Drawing;

namespace biodyn_net
{
    public class EntiteCompartiment2D : BioDyn
    {
        // Sécrétions du compartiment : trois listes parallèles, le même indice pour une sécrétion
        public List<string> _noms_secretions = new List<string>();
        public List<Color> _couleur_secretions = new List<Color>();
        public List<double> _qte_secretions = new List<double>();
    }
}
