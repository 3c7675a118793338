using System;
using System.Collections.Generic;
using System.ComponentModel; 
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace biodyn_net
{
    [Designer(typeof(SmartTag))] // Pour ouvrir le menu étendu à la place du menu natif
    public partial class BioDyn : UserControl
    {
        #region Variables protégées

        protected ContextMenu _MenuContextuel = new ContextMenu();

        protected bool _init = false;

        public bool _selected = false;
        public bool _move_box = false;
        int _x0 = 0;
        int _y0 = 0;
        int _x1 = 0;
        int _y1 = 0;

        bool _display_relations_in_exec = false;

        public bool _lance = false;
        bool _parcours_relais = false;
        bool _relais_en_cours = false;

        #endregion

        #region Variables Publiques
        private bool _designBehaviors = false;

        public string _titre;

        public double _orientationXY = 0;
        public double _orientationYZ = 0;
        public double _orientationZX = 0;

        public double _real_size_x = 0;
        public double _real_size_y = 0;
        public double _real_size_z = 0;

        public double _real_position_x = 0;
        public double _real_position_y = 0;
        public double _real_position_z = 0;

        public double _temps_ecoule = 0;

        private string _etiquettes;
        private string _manipules;
        private string _relais;
        
        public bool _displayRelationsBox = true;
        public bool _displayClockBox = true;
        public bool _displayMoveBox = true;
        public bool _displayNamesField = true;
        public bool _displayManipulatedField = true;
        public bool _displayRelaisField = true;
        protected int _size_z = 0;

        // pour savoir si l'objet a changé
        public int _oldLeft = 0;
        public int _oldTop = 0;
        public int _oldWidth = 0;
        public int _oldHeight = 0;

        public int _deep = 0; // pour la représentation 3D

        public double _scaleSize = 1; // 1m pour les molécules
        public double _timeStep = 1; // 1s pour les molécules

        public int _timerInterval = 1; // ms pour les threads

        public long _representativite = 1;  // nb de molécules pour cet objet

        public List<BioDyn> _ListManipulesCourante = new List<BioDyn>();  // cette listes peut être modifiée au cours de l'éxécution
        public List<BioDyn> _ListManipules = new List<BioDyn>();  // alimentée en mettant à jour _Etiquettes
        public List<BioDyn> _ListRelais = new List<BioDyn>();  // alimentée en mettant à jour _Etiquettes

        // pour le random du biodyn, partagé par tous
        public static Random rnd = new Random();
        #endregion

        #region Methodes de l'interface

        public BioDyn()
        {
            InitializeComponent();

            // Menu item 0 is the disabled title. The Etiquettes setter rewrites it by index, so it
            // must stay first.
            MenuItem titre = new MenuItem();
            titre.Text = Etiquettes;
            titre.Enabled = false;
            _MenuContextuel.MenuItems.Add(titre);

            MenuItem edit = new MenuItem();
            edit.Text = "Editer";
            _MenuContextuel.MenuItems.Add(edit);
            edit.Click += new EventHandler(this.MenuContextuelEditer);

            MenuItem delete = new MenuItem();
            delete.Text = "Enlever";
            _MenuContextuel.MenuItems.Add(delete);
            delete.Click += new EventHandler(this.MenuContextuelEnlever);

            button_move.ContextMenu = _MenuContextuel;
            LblTitre.ContextMenu = _MenuContextuel;
            ContextMenu = _MenuContextuel;

            biodyn_toolTip.SetToolTip(button_move, "Déplacement");
            biodyn_toolTip.SetToolTip(button_timer, "Exécution");
            biodyn_toolTip.SetToolTip(button_display_relations, "Manipulés");
            biodyn_toolTip.SetToolTip(boxNames, "Noms");
            biodyn_toolTip.SetToolTip(boxManipulated, "Manipulés");
            biodyn_toolTip.SetToolTip(boxRelais, "Relais");

            display_timer_button(DisplayClockBox);
            display_relations_button(DisplayManipulatedField);
            display_move_button(DisplayMoveBox);
        }
        
        private void biodyn_ctrl_Paint(object sender, PaintEventArgs e)
        {            
            // Without a parent form nothing runs and the _old values keep their earlier contents.
            // The first paint on a form then measures its deltas from those values.
            if (this.ParentForm == null)
                return;

            if (this.DesignMode)
            {
                #region Comportement Design, on execute les méthodes correspondant aux événements enregistrés

                // si création du control
                if (_init == false)
                {
                    BioDynDesign_OnInit();
                }

                // The cursor is taken in ParentForm client coordinates and compared with Left and
                // Top, which are relative to Parent. The two agree only when the control sits
                // directly on the form.
                int x = ParentForm.PointToClient(Cursor.Position).X;
                int y = ParentForm.PointToClient(Cursor.Position).Y;

                // Start the OnClick Methods
                if (Width != _oldWidth || Height != _oldHeight)
                {
                    // Only one of resize, move or click is reported per paint, in that order. On
                    // the first design paint _oldWidth and _oldHeight are still 0, so a resize
                    // equal to the full size is reported.
                    BioDynDesign_OnResize(Width - _oldWidth, Height - _oldHeight);
                }
                else if (Left != _oldLeft || Top != _oldTop)
                {
                    BioDynDesign_OnMove(Left - _oldLeft, Top - _oldTop);
                }
                else if (x >= Left && y >= Top)
                {
                    if (x < Left + Size.Width && y < Top + Size.Height)
                    {
                        BioDynDesign_OnClick(x, y);
                    }
                }
                // End the OnClick Methods

                BioDynDesign_OnPaint(sender, e);

                #endregion
            }
            else
            {
                #region Comportement Execution

                // On initialise, on met bien le cadre au dessus du principal
                if (_init == false)
                {
                    BioDynExec_OnInit();
                }

                // Execution drawing gets a Graphics on the parent form's window rather than
                // e.Graphics, so overrides of BioDynExec_OnPaint draw in form client coordinates.
                using (Graphics g = Graphics.FromHwnd(ParentForm.Handle))
                    BioDynExec_OnPaint(g);

                #endregion
            }

            // on enregistre les valeurs actuelles
            _oldLeft = Left;
            _oldTop = Top;
            _oldWidth = Width;
            _oldHeight = Height;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // A tick passes no list, so Principale uses the whole _ListManipules as the current
            // list.
            BioDynExec_Principale("tic", null);
        }

        private void biodyn_ctrl_Resize(object sender, EventArgs e)
        {
            #region Adapter le contrôle en fonction de la nouvelle taille
            if (!DesignMode)
            {
                // affichages on remet toujours en 1er
                button_display_relations.BringToFront();
                button_timer.BringToFront();
            }

            // 26 leaves room for button_move, 25 px wide, plus one pixel. For Width 105, boxNames
            // gets 77, each lower box gets (105 - 27) / 2 = 39, and boxRelais starts at 26 + 39 +
            // 1 = 66.
            boxNames.Left = 26;
            boxNames.Width = this.Width - 2 - 26;

            boxManipulated.Left = 26;
            boxManipulated.Width = (this.Width - 1- 26) / 2;

            boxRelais.Left = boxManipulated.Left + boxManipulated.Width +1;
            boxRelais.Width = (this.Width - 1- 26) / 2;
            #endregion
        }

        private void boxNames_TextChanged(object sender, EventArgs e)
        {
            #region Mise à jour de la backproperty Etiquettes
            Etiquettes = boxNames.Text;
            #endregion
        }

        private void boxManipulated_TextChanged(object sender, EventArgs e)
        {
            #region Mise à jour de la backproperty Manipules
            Manipules = boxManipulated.Text;
            BioDyn_MajListManipules(ListFromString(Manipules));
            #endregion
        }

        private void boxRelais_TextChanged(object sender, EventArgs e)
        {
            #region Mise à jour de la backproperty Relais
            Relais = boxRelais.Text;
            #endregion
        }

        private void button_move_Click(object sender, EventArgs e)
        {
            biodyn_toolTip.Show(Etiquettes, button_move);
        }

        private void BioDyn_VisibleChanged(object sender, EventArgs e)
        {
        }

        public virtual void BioDynDesign_OnInit()
        {
            #region Methode a appeler dans Design lors de l'execution OnInit()
            InterfaceToRealLocation();

            // Enregistrement de l'état actual

            _oldLeft = Left;
            _oldTop = Top;

            // Mise a jour des sousControlles
            BioDyn_MajListManipules(ListFromString(Manipules));
            _ListManipulesCourante = _ListManipules;
            BioDyn_MajListRelais(ListFromString(Relais));

            LblTitre.Text = Titre;
            boxNames.Text = Etiquettes;
            boxManipulated.Text = Manipules;
            boxRelais.Text = Relais;

            _init = true;
            #endregion
        }

        public virtual void BioDynDesign_OnPaint(object sender, PaintEventArgs e)
        {
            // methode vide pour etre surchargee
        }

        public virtual void BioDynDesign_OnClick(int mouse_x, int mouse_y)
        {
            #region Methode a appeler dans Design lors de l'execution OnClick()

            // On recupere la position du control dans le formulaire parent plus le positionnement dans le control

            int mouse_x_dans_form_parent = ParentForm.PointToClient(Cursor.Position).X;
            int mouse_y_dans_form_parent = ParentForm.PointToClient(Cursor.Position).Y;

            // Mise a jour des sousControlles

            BioDyn_MajListManipules(ListFromString(Manipules));
            #endregion
        }

        public virtual void BioDynDesign_OnMove(int dx, int dy)
        {
            #region Methode a appeler dans Design lors de l'execution OnMove(dx, dy)
            if (dx == 0 && dy == 0)
                return;

            InterfaceToRealLocation();

            // maj affichage des relations
            AfficherRelationsPartout();
            #endregion
        }

        public virtual void BioDynDesign_OnResize(int dx, int dy)
        {
            #region Methode a appeler dans Design lors de l'execution OnResize(dx, dy)
            if (dx == 0 && dy == 0)
                return;

            InterfaceToRealLocation();
            #endregion
        }

        public virtual void BioDynExec_OnInit()
        {
            #region Método a appeler en Mode Execution lors de OnInit()
            InterfaceToRealLocation();

            // Enregistrement de l'état actual
            _oldLeft = Left;
            _oldTop = Top;

            // Mise a jour des sousControlles
            LblTitre.Text = Titre;
            BioDyn_MajListManipules(ListFromString(Manipules));
            _ListManipulesCourante = _ListManipules;
            BioDyn_MajAllControls();// on met a jour les controles pour que tous les controles de la liste aient la liste des objets actuels

            _init = true;
            #endregion
        }

        public virtual void BioDynExec_OnPaint(Graphics gfx)
        {
            #region Methode a appeler en Mode Execution lors de OnPaint()
            // Surchargé dans Manipulateurs et Ecran
            #endregion
        }

        public virtual void BioDynExec_OnMove(int dx, int dy)
        {
            #region Methode a appeler en Mode Execution lors de OnMove()


            // Mise à jour de la position logique de l'objet
            InterfaceToRealLocation();
            
            #endregion
        }

        public virtual void BioDynExec_Relayer(List<BioDyn> lstManip)
        {
            // An empty list stops here, before Relais is consulted.
            if (lstManip.Count == 0) return; // pas de relayer pour les manipulateurs

            // Un relai pour 1 control est une liste de biodyn qui l'ont dans leur liste de manipulés

            if (Relais == "") return;

            if (_ListRelais.Count <= 0) return;

            // One relay is drawn uniformly at random per call and receives the list. That relay's
            // BioDynExec_Principale then filters it by its own Manipules. A relay loop that comes
            // back to this control while it relays stops there.
            if (_relais_en_cours) return;
            _relais_en_cours = true;
            _ListRelais[rnd.Next(_ListRelais.Count)].BioDynExec_Principale(null, lstManip);
            _relais_en_cours = false;
        }

        public virtual void BioDynExec_Principale(string msg, List<BioDyn> lstManip)
        {
            // Elapsed time advances on every call, before the ParentForm check, so calls made
            // while off any form still count. Example: 5 calls with _timeStep 0.1 give 0.5.
            _temps_ecoule += _timeStep;

            Form f = ParentForm;
            if (f == null)
                return;
            
            // NB le relai est dans Mobile.cs

            // dans tous les cas main doit maj les manipules 
            if (lstManip == null) 
            {
                // This shares _ListManipules itself, not a copy. Both fields point at the same
                // list until BioDyn_MajListManipules assigns a new list to _ListManipules.
                _ListManipulesCourante = _ListManipules; // tous
            }
            else if (Manipules != null)
            {
                // A non-empty Manipules keeps only the relayed controls that carry one of its
                // tags. An empty or null Manipules takes the caller's list object itself, shared
                // rather than copied.
                if(Manipules != "")
                    _ListManipulesCourante = BioDyn_GetBiodynControls(ListFromString(Manipules), lstManip);
                else //rien car vide
                    _ListManipulesCourante = lstManip; //recopie
            }
            else
                _ListManipulesCourante = lstManip; // pas d'étiquette donnée : recopie de la liste
        }

        public virtual BioDyn BioDynExec_Clone() // J'ai moi-meme a cloner pour pouvoir dupliquer par exemple en binaire
        {
            // cf implementation dans Mobile.cs
            BioDyn ctrl = new BioDyn();
            setAttributesLikeMine(ctrl);

            return ctrl;
        }

        #region loi de désintegration

        // fonction générale de désintegration

        public long demiVie(double demiVie_) // en heres
        {
            // A negative half-life gives 0 and a zero half-life releases every represented entity.
            // A _timeStep at or below zero gives 0 before any division.
            double rand, rat, prob;

            if (demiVie_ < 0) return 0; // nb normal
            
            // on fait sortir toutes les particules
            if (demiVie_ == 0)
                return Representativite;
             
            if(_timeStep <= 0) return 0; //'erreur
           
            // on tire un nombre alea
            rand = rnd.NextDouble();

            // on transorme la demi vie en tic
            rat = demiVie_ / _timeStep; // facteur resultant
            
            // calcul de la probabilité
            // half-life of isotope = t1s2 = duration of half-life = ln(2) / decay constant
            // decay constant for isotope = lambda

            // Probability of isotope decaying within time t
            // p = 1 - e-lambda * t
            // p = 1 - 2^(-1/rat)

            prob = 1.0 - Math.Pow(2.0, -1.0/rat);

            // Worked example: half-life 2 and _timeStep 1 give rat 2 and prob = 1 - 2^-0.5 ≈
            // 0.293. With Representativite 1000 and rand 0.5 the result is floor(146.4) = 146.
            // Since rand < 1, the result never exceeds prob × Representativite.
            return (long) Math.Floor(prob * rand * Representativite);
        }

        #endregion


        #endregion

        #region Methodes protégées

        protected virtual void setAttributesLikeMine(BioDyn ctrl)
        {
            // These setters run before ctrl is on a form, so the list rebuilds they trigger find
            // no ParentForm and come back empty. The lists are filled only by a later rebuild.
            ctrl.Etiquettes = Etiquettes;
            ctrl.Manipules = Manipules;
            ctrl.Representativite = Representativite;
            ctrl._scaleSize = _scaleSize;
            ctrl.TimeStep = TimeStep;
            // A non-null Region is cloned, so the two controls never share one Region object.
            if (this.Region == null)
                ctrl.Region = this.Region;
            else
                ctrl.Region = (Region)this.Region.Clone();

            ctrl.Left = this.Left;
            ctrl.Top = this.Top;
            ctrl.Width = this.Width;
            ctrl.Height = this.Height;

            ctrl.DisplayClockBox = DisplayClockBox;
            ctrl.DisplayManipulatedField = DisplayManipulatedField;
            ctrl.DisplayMoveBox = DisplayMoveBox;
            ctrl.DisplayNamesField = DisplayNamesField;
            ctrl.DisplayRelationsBox = DisplayRelationsBox;

            ctrl.Titre = Titre;
            ctrl.BackColor = this.BackColor;
            ctrl.BackgroundImage = this.BackgroundImage;

            // si je met un parent par défaut classique à ctrl il ne veut pas que je l'ajoute
            // il me faut a tout pris un control dérivé
            ParentForm.Controls.Add(ctrl);

            // Adding a control to another Controls collection removes it from the previous one, so
            // ctrl ends up under this control's Parent. This requires this control to be on a
            // form.
            ctrl.Parent = Parent;

            if (Parent != null)
            {
                Parent.Controls.Add(ctrl);
            }

            // Pixel geometry and _scaleSize are already copied, so the real coordinates are
            // recomputed from them rather than copied.
            ctrl.InterfaceToRealLocation();
            ctrl.Visible = Visible;
            
            if (ctrl.Visible)
            {
                ctrl.Show();
                ctrl.BringToFront();
            }
        }

        #endregion

        #region Méthodes réutilisables et utiles

        /*-------------------------------------*/
        /* Methodes de gestion interfacelogique*/
        /*-------------------------------------*/

        public void RealToInterfaceLocation() // on met à jour le champ dans BioDyn_NetMolecule
        {
            // En interfaceLoc le pont = 1 pixel
            Left = (int)(_real_position_x / _scaleSize);
            // Each division truncates toward zero: 2.9e-9 at _scaleSize 1e-9 gives 2 pixels.
            // _scaleSize must be non-zero.
            Top = (int)(_real_position_y / _scaleSize);
            Width = (int)(_real_size_x / _scaleSize);
            Height = (int)(_real_size_y / _scaleSize);
        }

        /// <summary>
        /// Recomputes every real coordinate from the pixel geometry. Example: Left 100 at
        /// _scaleSize 1e-9 gives _real_position_x 1e-7. The real values are cached, so this must
        /// follow any change of pixels or _scaleSize.
        /// </summary>
        public void InterfaceToRealLocation() // on met à jour le champ dans BioDyn_NetMolecule
        {
            // En interfaceLoc le pont = 1 pixel
            _real_size_x = Size.Width * _scaleSize;
            _real_size_y = Size.Height * _scaleSize;
            _real_size_z = _size_z * _scaleSize;
            _real_position_x = Left * _scaleSize;
            _real_position_y = Top * _scaleSize;
            _real_position_z = _deep * _scaleSize;
        }

        // Centre de gravité des contrôles de la liste
        public int BarycentreXManipules(List<BioDyn> lst_)
        {
            if (lst_.Count == 0) return 0;

            int sum = 0; 
            for (int i = 0; i < lst_.Count; i++)
            {
                BioDyn b = lst_[i];
                sum += (b.Left + b.Right) / 2;
            }
            // Each centre and the mean use truncating integer division: centres 10 and 15 give 12.
            // An empty list gives 0.
            return sum / lst_.Count;
        }
        public int BarycentreYManipules(List<BioDyn> lst_)
        {
            if (lst_.Count == 0) return 0;

            int sum = 0; 
            for (int i = 0; i < lst_.Count; i++)
            {
                BioDyn b = lst_[i];
                sum += (b.Top + b.Bottom) / 2;
            }
            return sum / lst_.Count;
        }


        /*-------------------------------------*/
        /*        Methodes de gestion des      */
        /*             relations entre         */
        /*            objets BioDyn            */
        /*-------------------------------------*/
        public void AfficherRelationsPartout()
        {
            Graphics g = null;
            Pen pen = new Pen(Color.Black);

            if (ParentForm == null)
                return;

            List<Control> tous = PrendreTousLesSousControles(MainForm());
            tous.Add(MainForm());

            // Relays are re-read from Relais before drawing. Manipulated controls come from
            // _ListManipules as it stands.
            BioDyn_MajListRelais(ListFromString(Relais));
            List<BioDyn> manipules = new List<BioDyn>(_ListManipules);
            for(int i=0; i<_ListRelais.Count; i++)
                manipules.Add(_ListRelais[i]);
            
            Point p1 = PointToScreen(new Point(0, 0));

            // pour chaque controle que l'on manipule on trace
            for (int j = 0; j < manipules.Count; j++)
            {
                Point p2 = manipules[j].PointToScreen(new Point(0, 0));
                // The same segment, between the top-left corners of this control and of each
                // manipulated or relay control, is drawn on every control of the main form and on
                // the form itself, each time in that surface's client coordinates. It is drawn
                // outside any Paint handler, so the next repaint of a surface erases it.
                for (int k = 0; k < tous.Count; k++)
                {
                    Point p3 = tous[k].PointToClient(p1);
                    Point p4 = tous[k].PointToClient(p2);

                    g = Graphics.FromHwnd(tous[k].Handle);
                    g.DrawLine(pen, p3, p4);
                    g.Dispose();
                }
            }
            pen.Dispose();

        }

        /*-------------------------------------*/
        /*        Methodes de maj des controls */
        /*        dans l'ordre de leurs        */
        /*         manipulations               */
        /*-------------------------------------*/
        
        // appelé par chaque control
        public List<Control> PrendreTousLesSousControles(Control ctrl)
        {
            List<Control> rien = new List<Control>();

            for (int i = 0; i < ctrl.Controls.Count; i++)
            {
                rien.Add(ctrl.Controls[i]);
            }
            List<Control> tmp = null;
            
          
            // The start index is fixed when the loop begins, so descendants appended during the
            // loop are not visited again. Each control appears once, direct children first.
            for (int i = rien.Count - 1; i >= 0; i--)
            {
                tmp = PrendreTousLesSousControles(rien[i]);
                for (int j = 0; j < tmp.Count; j++)
                {
                    rien.Add(tmp[j]);
                }
            }

            return rien;
        }

        public void BioDyn_MajAllControls() //maj de la liste de controls manipulés par moi
        {
            List<BioDyn> liste = BioDyn_GetAllBiodynControls();

            // Every control is matched against one shared snapshot of the form's BioDyn controls,
            // which includes this one.
            for (int i = 0; i < liste.Count; i++)
            {
                // on fait la maj de la liste des manipulants de chaque controle
                liste[i].BioDyn_MajListManipules(ListFromString(liste[i].Manipules), liste);
                liste[i].BioDyn_MajListRelais(ListFromString(liste[i].Relais), liste);
            }
        }

        public void BioDyn_MajAllControls(BioDyn biodyn_exclu) //maj de la liste de controls manipulés par moi
        {
            List<BioDyn> liste = BioDyn_GetAllBiodynControls();
            // With biodyn_exclu removed from the snapshot, no remaining control keeps it in its
            // manipulated or relay list.
            liste.Remove(biodyn_exclu);

            for (int i = 0; i < liste.Count; i++)
            {
                // on fait la maj de la liste des manipulants de chaque controle
                liste[i].BioDyn_MajListManipules(ListFromString(liste[i].Manipules), liste);
                liste[i].BioDyn_MajListRelais(ListFromString(liste[i].Relais), liste);
            }

        }

        /*-------------------------------------*/
        /*          Gestion de la boite        */
        /*       de move d'un controle         */
        /*-------------------------------------*/
        private void pictureBox_move_MouseDown(object sender, MouseEventArgs e)
        {
            // The position is taken in ParentForm coordinates before the control moves onto
            // MainForm. It keeps its place on screen when ParentForm is MainForm itself.
            int x0 = LeftDansParentForm();
            int y0 = TopDansParentForm();

            // on passe dans le main form
            Parent = MainForm();
            Left = x0;
            Top = y0;
	 
            BringToFront();

            if (e.Button == MouseButtons.Left)
            {
                if (!this._move_box)
                {
                    this._move_box = true;
                    // The grab point is recorded only at the start of a drag, in button_move
                    // coordinates.
                    this._x0 = e.X;
                    this._y0 = e.Y;
                }
            }
            _selected = true;
        }

        /* pour voir quel container au dessus*/
        Control GetContainerAtPoint(Control ctrl, Control container, Point pt)
        {
            // When nothing lies under the point, the deepest container found so far is returned.
            Control child = ctrl.GetChildAtPoint(pt);
            if (child == null)
                return container;

            // if child is a panel, tabPage, groupbox set as container
            Point point = ctrl.PointToScreen(pt);
            Point p = child.PointToClient(point); // for child: p

            // Only controls whose type is exactly Panel or TabControl become the container. For a
            // TabControl, the selected page is chosen. GroupBox, subclasses of Panel and
            // everything else are descended into but never chosen.
            if (child.GetType() == typeof(Panel))
            {
                container = child;
            }
            if (child.GetType() == typeof(TabControl))
            {
                child = ((TabControl)child).SelectedTab;
                container = child;
            }

            // p is pt expressed in the child's client coordinates, since each level's
            // GetChildAtPoint works in its own coordinates.
            return GetContainerAtPoint(child, container, p);
        }

        Control GetFinalChildAtPoint(Control ctrl, Point pt)
        {
            Control child = ctrl.GetChildAtPoint(pt);
            if (child == null)
                return ctrl;

            Point p = ctrl.PointToScreen(pt);
            Point p_child = child.PointToClient(p); // le pt sur le Child

            return GetFinalChildAtPoint(child, p_child);
        }

        private void pictureBox_move_MouseUp(object sender, MouseEventArgs e)
        {
            _move_box = false;
            _x0 = _x1;
            _y0 = _y1;
            _selected = false;

            Point position_moment_lacher = PointToScreen(new Point(0, 0));

            // The drop target is chosen from the control's top-left corner, not from the mouse
            // position. The corner is taken relative to MainForm's outer position minus fixed
            // offsets.
            Control container = GetContainerAtPoint(MainForm(), MainForm(), new Point(position_moment_lacher.X - MainForm().Left -4, position_moment_lacher.Y - MainForm().Top  - 4 - 32));
            Parent = container;
            container.Controls.Add(this);
            // The corner's screen point is converted into the new container, so the control keeps
            // its on-screen place while changing parent.
            Point position_control_dans_container = container.PointToClient(position_moment_lacher);
            Left = position_control_dans_container.X;
            Top = position_control_dans_container.Y;

            InterfaceToRealLocation();

            BringToFront();

            // on fait la maj des listes car on a lâché un control
            BioDyn_MajAllControls();
        }

        private void pictureBox_move_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this._move_box)
                {
                    // e.X and e.Y are relative to button_move, which moves with the control, so
                    // the offset from the fixed grab point _x0, _y0 is the step to take. Example:
                    // grabbed at (5, 10), mouse at (8, 10) gives dx 3. After the move the mouse
                    // sits again at (5, 10) in the box.
                    _x1 = e.X;
                    _y1 = e.Y;

                    // direction
                    int dx = (_x1 - _x0);
                    int dy = (_y1 - _y0);

                    // assignation
                    int x = Left + dx;
                    int y = Top + dy;

                    Left = x;
                    Top = y;

                    _x1 = _x0;
                    _y1 = _y0;

                    BioDynExec_OnMove(dx, dy);
                }
            }
        }

        protected void display_move_button(bool dspl)
        {
            #region Affichage bouton de manipulation
            button_move.Visible = dspl;
            #endregion
        }

        /*-------------------------------------*/
        /*          Gestion des Relations      */
        /*             appartenant             */
        /*            a la classe              */
        /*-------------------------------------*/

        private void button_timer_Click(object sender, EventArgs e)
        {
            Image ancienne = button_timer.BackgroundImage;
            if (!biodyn_timer.Enabled)
            {
                // on active les threads de tous les enfants
                lance_a_vrai();
                // A WinForms Timer rejects an Interval below 1, so TimerInterval must be at least
                // 1 before the start.
                biodyn_timer.Interval = _timerInterval;
                biodyn_timer.Start();
                // The resource name must match the embedded manifest resource exactly.
                button_timer.BackgroundImage = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("biodyn_net.Resources.biodyn_ocx_timer3.bmp"));
            }
            else
            {
                // on désactive les threads de tous les enfants
                biodyn_timer.Stop();
                lance_a_faux();
                RePaintAll(_ListManipulesCourante);
                button_timer.BackgroundImage = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("biodyn_net.Resources.biodyn_ocx_timer.bmp"));
            }
            // l'image remplacée est libérée
            if (ancienne != null) ancienne.Dispose();
        }

        public void lance_a_vrai()
        {
            List<BioDyn> arbre = getArbreRelais();
            // Only this control and its relay tree are flagged; manipulated controls are not.
            _lance = true; // pour main
            for (int i = 0; i < arbre.Count; i++)
            {
                arbre[i]._lance = true;
            }
        }

        public void lance_a_faux()
        {
            List<BioDyn> arbre = getArbreRelais();
            _lance = false; // pour main
            for (int i = 0; i < arbre.Count; i++)
            {
                arbre[i]._lance = false;
            }
        }

        /// <summary>
        /// Depth-first: each relay is followed by its own relays. A relay reached by two paths
        /// appears twice. A control met again while its own tree is walked (a relay loop, or a
        /// relay to itself) is listed but not walked again.
        /// </summary>
        public List<BioDyn> getArbreRelais() // lstRelais peut etre vide
        {
            List<BioDyn> liste = new List<BioDyn>();
            if (_parcours_relais) return liste;
            _parcours_relais = true;

            for (int i = 0; i < _ListRelais.Count; i++)
            { 
                liste.Add(_ListRelais[i]);

                List<BioDyn> sous_relais = _ListRelais[i].getArbreRelais();
                for (int j = 0; j < sous_relais.Count; j++)
                {
                    liste.Add(sous_relais[j]);
                }
            }

            _parcours_relais = false;
            return liste;
        }

       protected void display_timer_button(bool dspl)
        {
            #region Affichage bouton d'exécution
            button_timer.Visible = dspl;
            #endregion
        }

        /*-------------------------------------*/
        /*   Gestion des Relations d'affichage */
        /*-------------------------------------*/

        private void button_display_relations_Click(object sender, EventArgs e)
        {
            Graphics g = null;
            Form f = ParentForm;

            if (Parent == null)
                g = Graphics.FromHwnd(f.Handle);
            else
                g = Graphics.FromHwnd(Parent.Handle);
            g.Dispose();
            
            AfficherRelationsPartout();


            if (!_display_relations_in_exec )
                _display_relations_in_exec = true;
            else
                _display_relations_in_exec = false;
        }

        protected void display_relations_button(bool dspl)
        {
            #region Affichage bouton pour les relations
            button_display_relations.Visible = dspl;
            #endregion
        }

        /*-------------------------------------*/
        /*          Methodes utiles            */
        /*-------------------------------------*/

        #region Points dans les controles

        public bool EstDansLeControl(BioDyn ctrl)
        {
            // les x doivent être plus grand
            if (LeftDansParentForm() < ctrl.LeftDansParentForm())
                return false;
            // True only when this control's rectangle lies wholly inside ctrl's, in parent-form
            // coordinates. Shared edges still count as inside.
            if (TopDansParentForm() < ctrl.TopDansParentForm())
                return false;

            // les width par contre doivent etre plus petit
            if (LeftDansParentForm() + this.Width > ctrl.LeftDansParentForm() + ctrl.Width)
                return false;
            if (TopDansParentForm() + this.Height > ctrl.TopDansParentForm() + ctrl.Height)
                return false;

            return true;
        }

        //Point exterieur au control
        public int ParentPositionXVersControlPositionX(int parentPositionX)
        {
            return parentPositionX - LeftDansParentForm();
        }

        public int ParentPositionYVersControlPositionY(int parentPositionY)
        {
            return parentPositionY - TopDansParentForm();
        }

        public int LeftDansParentForm() // sert pour le déplacement (maintenir son echelle)
        {
            Control bio = Parent; 
            int sum_parent_gauche = 0;

            // Adds the Left of each container up to, but not including, the ParentForm. Example:
            // Left 10 inside a panel at Left 50 on the form gives 60.
            while (bio != null && bio != this.ParentForm)
            {
                sum_parent_gauche += bio.Left;
                bio = bio.Parent;
            }
              
            return sum_parent_gauche + Left;
        }

        public int TopDansParentForm() // sert pour le déplacement (maintenir son echelle)
        {
            Control bio = Parent;
            int sum_parent_top = 0;

            while (bio != null && bio != this.ParentForm)
            {
                sum_parent_top += bio.Top;
                bio = bio.Parent;
            }

            return sum_parent_top + Top;
        }

        #endregion

        #region Methodes > Controls

        //Point exterieur au control
        public int ParentPositionXVersControlPositionX(int parentPositionX, Control ctrl)
        {
            return parentPositionX - LeftDansParentForm(ctrl);
        }

        public int ParentPositionYVersControlPositionY(int parentPositionY, Control ctrl)
        {
            return parentPositionY - TopDansParentForm(ctrl);
        }

        public int LeftDansParentForm(Control ctrl) // sert pour le déplacement (maintenir son echelle)
        {
            Form f = ctrl.FindForm();
            int sum_parent_gauche = 0;
            // Unlike the parameterless version, this ignores intermediate containers. It adds to
            // ctrl.Left the Left of the enclosing form and of each parent form above it, up to the
            // top-level one.
            while (f != null && f != f.ParentForm)
            {
                sum_parent_gauche += f.Left;
                f = f.ParentForm;
            }

            return sum_parent_gauche + ctrl.Left;
        }

        public int TopDansParentForm(Control ctrl) // sert pour le déplacement (maintenir son echelle)
        {
            Form f = ctrl.FindForm();
            int sum_parent_top = 0;
            while (f != null && f != f.ParentForm)
            {
                sum_parent_top += f.Top;
                f = f.ParentForm;
            }

            return sum_parent_top + ctrl.Top;
        }
        #endregion

        #region Plus court Distance
        public int Distance(BioDyn ctrl1, BioDyn ctrl2)
        {
            if (ctrl1 == null || ctrl2 == null) return -1;

            // Pythagore
            double dx = 1.0*(ctrl2.Left - ctrl1.Left), dy = 1.0*(ctrl2.Top - ctrl1.Top);

            // The distance is measured between top-left corners and truncated: (0,0) to (3,4)
            // gives 5. -1 comes only from a null argument.
            return (int)Math.Sqrt(dx * dx + dy * dy);
        }

        public double SurfaceReal()
        {
            // pour BcI on fait la difference entre les parties entieres
            return _real_size_x * _real_size_y;
        }
        public int SurfaceInt()
        {
            // pour BcI on fait la difference entre les parties entieres
            return Width * Height;
        }
        #endregion

        #region TestCollisions

        public bool TestCollision11(BioDyn ctrl1, BioDyn ctrl2) // ctrl2 pas, forcement dans la liste
        {
            #region utilisation du controle sans trucs hyperlentes comme getchildatpoint
            // on prend le centre du control 2

            double x = ctrl2.Left + ctrl2.Width / 2.0 - (ctrl1.Left + ctrl1.Width / 2.0);
            double y = ctrl2.Top + ctrl2.Height / 2.0 - (ctrl1.Top + ctrl1.Height / 2.0);

            // Half sizes use integer division, so odd sizes shrink the range. Widths 5 and 5 give
            // range_x 4, while the centre offset keeps its fractions. Because the test uses <=,
            // touching edges count as a hit. Example: two 10×10 controls at Left 0 and 10 give x =
            // 10 and range_x = 10, a collision.
            double range_x = ctrl1.Width / 2 + ctrl2.Width / 2;
            double range_y = ctrl1.Height / 2 + ctrl2.Height / 2;
            
            if (Math.Abs(x) <= range_x && Math.Abs(y) <= range_y)
            {
                return true;
            }
            #endregion
            return false;
        }

        public int TestCollision1N(BioDyn bd_ctrl, List<BioDyn> lst_) // teste la collision avec un control sur une liste
        {
            // The scan direction is drawn at random. When several controls overlap bd_ctrl, the
            // first or the last in list order is returned with equal chance.
            int sens_parcours = rnd.Next(2);

            if (sens_parcours == 0)
            {
                for (int i = 0; i < lst_.Count; i++)
                {
                    #region Test Collision

                    // on ne teste pas ce control sur lui meme
                    if (lst_[i] == bd_ctrl) continue;

                    // on peut renvoyer le control sur lequel il y a collision
                    if (TestCollision11(bd_ctrl, lst_[i]))
                    {
                        return i;
                    }
                    #endregion
                }
            }
            else
            {
                for (int i = lst_.Count - 1; i >= 0; i--)
                {
                    #region Test Collision

                    // on ne teste pas ce control sur lui meme
                    if (lst_[i] == bd_ctrl) continue;

                    // on peut renvoyer le control sur lequel il y a collision
                    if (TestCollision11(bd_ctrl, lst_[i]))
                    {
                        return i;
                    }
                    #endregion
                }
            }

            return -1;
        }

        public int TestCollision1N(BioDyn bd_ctrl, string avec) // avec est une etiquette
        {
            int sens_parcours = rnd.Next(2);

            if (sens_parcours == 0)
            {
                // Unlike the list overload, this one searches _ListManipulesCourante, and the
                // returned index is a position in that list.
                for (int i = 0; i < _ListManipulesCourante.Count; i++)
                {
                    #region Test Collision

                    // on ne teste pas ce control sur lui meme
                    if (_ListManipulesCourante[i] == bd_ctrl) continue;

                    // on peut renvoyer le control sur lequel il y a collision
                    if (_ListManipulesCourante[i].TrouveEtiquette(avec) != -1) 
                    {
                        if (TestCollision11(bd_ctrl, _ListManipulesCourante[i]))
                        {
                            return i;
                        }
                    }
                    #endregion
                }
            }
            else
            {
                for (int i = _ListManipulesCourante.Count - 1; i >= 0; i--)
                {
                    #region Test Collision

                    // on ne teste pas ce control sur lui meme
                    if (_ListManipulesCourante[i] == bd_ctrl) continue;

                    // on peut renvoyer le control sur lequel il y a collision
                    if (_ListManipulesCourante[i].TrouveEtiquette(avec) != -1)
                    {
                        if (TestCollision11(bd_ctrl, _ListManipulesCourante[i]))
                        {
                            return i;
                        }
                    }
                    #endregion
                }
            }

            return -1;
        }
        #endregion

        #region Deplacement

        #region Methodes exclusives à ce control

        public int FindClosestBioDynControl(List<BioDyn> lst_ctrl)
        {
            // on fait -1 le resultat si aucun y a pas de control autour

            int ctrl_index= -1;
            BioDyn ctrl = null;

            double d_mini = -1;
            double d = -1;

            for (int i = 0; i < lst_ctrl.Count; i++)
            {
                ctrl = lst_ctrl[i];


                if (ctrl != this)
                {
                    d = Distance(this, ctrl);

                    // The strict < keeps the earliest control when distances are equal. -1 means
                    // the list held no control other than this one.
                    if (d < d_mini || d_mini == -1)
                    {
                        d_mini = d;
                        ctrl_index = i;
                    }
                }
            }

            return ctrl_index;
        }

        public int FindClosestBioDynControl(List<BioDyn> lst_ctrl, string name)
        {
            // on fait -1 le resultat si aucun y a pas de control autour

            int ctrl_index = -1;
            BioDyn ctrl = null;

            double d_mini = -1 ;
            double d = -1;

            for (int i = 0; i < lst_ctrl.Count; i++)
            {
                ctrl = lst_ctrl[i];
                d = Distance(this, ctrl);

                // Distance is compared before the tag test, so controls without the tag never
                // change d_mini.
                if (d < d_mini || d_mini == -1)
                {
                    if (ctrl != this)
                    {
                        if (ctrl.TrouveEtiquette(name) != -1)
                        {
                            d_mini = d;
                            ctrl_index = i;
                        }
                    }
                }
            }
            
            return ctrl_index;
        }
        #endregion

        #region methodes partagées avec tout les manipulateurs

        public void moveManipulatedControls(int dx, int dy)
        {
            for (int i = 0; i < _ListManipulesCourante.Count; i++)
            {
                BioDyn bd_tmp = _ListManipulesCourante[i];
              
                // on ne met pas à jour les translations et zooms (déjà fait dans onExec())
                if (bd_tmp.GetType() == typeof(ManipulateurZoom)) continue;
                if (bd_tmp.GetType() == typeof(ManipulateurTranslation)) continue;

                // Pixel and real positions move together, so no InterfaceToRealLocation call is
                // needed. Example: dx 3 at _scaleSize 1e-9 adds 3e-9. Only the exact types
                // ManipulateurZoom and ManipulateurTranslation are skipped; their subclasses are
                // moved.
                bd_tmp.Left += dx; // on les bouge
                bd_tmp.Top += dy;
                
                // Mise à jour de la position logique de l'objet
                bd_tmp._real_position_x += dx * bd_tmp._scaleSize;
                bd_tmp._real_position_y += dy * bd_tmp._scaleSize;
            }
        }

        public void zoomManipulatedControls(int cx, int cy, double ratio) // provoque un recadrage
        {
            for (int i = 0; i < _ListManipulesCourante.Count; i++)
            {
                BioDyn bd_tmp = _ListManipulesCourante[i];

                // on ne met pas à jour les translations et zooms (déjà fait dans onExec())
                if (bd_tmp.GetType() == typeof(ManipulateurZoom)) continue;
                if (bd_tmp.GetType() == typeof(ManipulateurTranslation)) continue;

                double center_x = 2 * cx * bd_tmp._scaleSize;
                double center_y = 2 * cy * bd_tmp._scaleSize;

                // on fait vers le centre
                double px = (bd_tmp._real_position_x - center_x) * ratio;
                // Each position moves away from the centre by ratio times its offset, so it scales
                // by 1 + ratio, while _scaleSize shrinks by 1 - ratio. Example: real x 100, centre
                // 0, ratio 0.1, scale 1 give x 110, scale 0.9 and Left = (int)(110 / 0.9) = 122.
                // ratio must stay below 1: at 1 _scaleSize becomes 0 and RealToInterfaceLocation
                // divides by it.
                double py = (bd_tmp._real_position_y - center_y) * ratio;
                bd_tmp._real_position_x += px;
                bd_tmp._real_position_y += py;

                // on fait le zoom
                bd_tmp._scaleSize = bd_tmp._scaleSize * (1 - ratio);


                // Mise à jour de la position logique de l'objet
                bd_tmp.RealToInterfaceLocation();
            }
        }

        #endregion

        #endregion

        #region Manipulation contenus textes

        // pour exporter
        public string FieldAndData(string field)
        {
            string tmp = field + "(";
            int i = field.IndexOf(tmp);
            int last = field.IndexOf(')', tmp.Length);

            // on recupere le contenu
            string contenu = field.Substring(i, last - i);
            return contenu;
        }

        public string StringFromList(List<string> lst)
        {
            // Items are joined with ',' and no spaces, so ["a","b","c"] gives "a,b,c" and an empty
            // list gives "". This round-trips through ListFromString for non-empty tags without
            // commas.
            string retour = "";
            if (lst.Count > 0)
            {
                retour = lst[0];
                if (lst.Count >= 2)
                {
                    for (int i = 1; i < lst.Count - 1; i++)
                    {
                        retour += "," + lst[i];
                    }
                    retour += "," + lst[(lst.Count - 1)];
                }
            }

            return retour;
        }

        // méthode qui à partir d'une chaine "etiquette1, etiquette2) renvoi une liste de sting contenant les étiquettes
        // on evite les paramètres : séparateur -> ','
        public List<string> ListFromString(string str) // retour liste etiquettes
        {
            List<string> rien = new List<string>();
            int start_parsing = 0;

            // null and "" both give an empty list.
            if (str == null) return rien;

            int length = str.Length;

            if (length == 0) return rien;

            // Tags are split on ',' only and are not trimmed, so "a, b" gives "a" and " b", and "
            // b" does not match "b". The last character always closes the final tag: "a," gives
            // the single tag "a,", while ",a" gives "" and "a".
            for (int ind = start_parsing; ind < length; ind++)
            {
                if (ind == length - 1) // derniere
                {
                    string etiquette = str.Substring(start_parsing, ind - start_parsing + 1);
                    rien.Add(etiquette);
                }
                else if (str[ind] == ',')
                {
                    string etiquette = str.Substring(start_parsing, ind - start_parsing);
                    rien.Add(etiquette);
                    start_parsing = ind + 1;
                }
            }

            return rien;
        }

        // liste etiquettes ex manipules pour ocx < Hardcodé en fonction du type du controle Manipules(etiquette1, etiquette2)
        public List<string> ListFromString(string champ, string str) // retour liste etiquettes
        {
            List<string> rien = new List<string>();

            string str_cherche = champ + "(";

            // Only the first "champ(" is read. "Manipules(x,y)" with champ "Manipules" gives "x"
            // and "y". Without a ')' after it, IndexOf gives -1 and the list stays empty.
            if (str.Contains(str_cherche))
            {
                int indice_debut_parenthese = str.IndexOf(str_cherche) + str_cherche.Length;
                int indice_fin_parenthese = str.IndexOf(')', indice_debut_parenthese);//par coherence

                // commence a la 1ere parenthese
                for (int i = indice_debut_parenthese; i <= indice_fin_parenthese; i++)// de 1ere a derniere parenthese
                {
                    if (str[i] == ',' || str[i] == ')') // on met l'etiquette dans la liste
                    {
                        rien.Add(str.Substring(indice_debut_parenthese, i - indice_debut_parenthese));
                        indice_debut_parenthese = i + 1;
                    }
                }
            }

            return rien;
        }
        #endregion

        #region Mise à jour de la liste de Biodyn
        public virtual void BioDyn_MajListManipules(List<string> lst_names)
        {
            //liste des controles a modifier par la suite
            _ListManipules = BioDyn_GetAllBiodynControls(lst_names);
        }
        public virtual void BioDyn_MajListRelais(List<string> lst_names)
        {
            //liste des controles a modifier par la suite
            _ListRelais = BioDyn_GetAllBiodynControls(lst_names);
        }

        // methode qui renvoi si besoin des controles à partir d'une liste
        public virtual void BioDyn_MajListManipules(List<string> lst_names, List<BioDyn> lst)
        {
            //liste des controles a modifier par la suite
            _ListManipules = BioDyn_GetBiodynControls(lst_names, lst);
        }
        public virtual void BioDyn_MajListRelais(List<string> lst_names, List<BioDyn> lst)
        {
            //liste des controles a modifier par la suite
            _ListRelais = BioDyn_GetBiodynControls(lst_names, lst);
        }
        #endregion

        #region Get BioDyn

        // méthode qui renvoi le formulaire racine = fenetre où execute le biodyn
        public Form MainForm()
        {
            Form f = ParentForm;
            if (f == null) return null;

            // Climbs the ParentForm links to the top-level form; null when this control is on no
            // form.
            while (f.ParentForm != null)
            {
                f = f.ParentForm;
            }
            return f;
        }

        // utilisé par les controles BioDyn
        public List<BioDyn> BioDyn_GetBiodynControls(List<string> lst_names, List<BioDyn> lst_ctrl)
        {
            List<BioDyn> lst_ctrl_retour = new List<BioDyn>();

            Form f = ParentForm;
            // With no ParentForm the result is empty even when lst_ctrl is not.
            if (f == null)
            {
                return lst_ctrl_retour;
            }

            // on ajoute les controls a la liste des manipulés
            for (int i = 0; i < lst_ctrl.Count; i++)
            {
                BioDyn ctrl = lst_ctrl[i];
                for (int j = 0; j < lst_names.Count; j++)
                {
                    // "*" adds every control of lst_ctrl. A control matching several names is
                    // added once for each, so the result can hold duplicates, in lst_ctrl order.
                    if (lst_names[j] == "*") lst_ctrl_retour.Add(ctrl);
                    else
                    {
                        if (ctrl.TrouveEtiquette(lst_names[j]) != -1)
                        {
                            lst_ctrl_retour.Add(ctrl);
                        }
                    }
                }
            }

            return lst_ctrl_retour;
        }

        // parcourt depuis ce control toute les liste en arrière et depuis ce control toute les liste en avant
        public List<BioDyn> BioDyn_GetAllBiodynControls(List<string> lst_names)
        {
            List<BioDyn> controles = new List<BioDyn>();

            Form f = ParentForm;
            if (f == null)
            {
                return controles;
            }

            // sens 0 walks backward from this control in tab order and sens 1 walks forward.
            // GetNextBioDynControl returns null at either end, and this control itself is never
            // visited.
            for (int sens = 0; sens <= 1; sens++)
            {
                BioDyn biodyn_ctrl_cherche = null;

                bool forward = true;
                if (sens == 0) forward = false;
                else forward = true;

                for (biodyn_ctrl_cherche = GetNextBioDynControl(this, forward); biodyn_ctrl_cherche != null; biodyn_ctrl_cherche = GetNextBioDynControl(biodyn_ctrl_cherche, forward))
                {
                    // on ajoute les controls a la liste des manipulés
                    for (int i = 0; i < lst_names.Count; i++)
                    {
                        // "*" returns every control, this one included, but only from inside the
                        // loop. With no other BioDyn on the form it yields an empty list. A
                        // control that matches several names is added once per name.
                        if (lst_names[i] == "*") return BioDyn_GetAllBiodynControls();
                        
                        if (biodyn_ctrl_cherche.TrouveEtiquette(lst_names[i]) != -1) // le control possede cette etiquette
                        {
                            controles.Add(biodyn_ctrl_cherche);
                        }
                    }
                }                
            }

            return controles;
        }

        // renvoi le premier biodyn_ctrl de cette liste dont une des etiquette est n
        public BioDyn BioDyn_GetOneBioDynControl(List<BioDyn> lst_, string n)
        {
            for (int i = 0; i < lst_.Count; i++)
            {
                BioDyn biodyn_ctrl = lst_[i];

                if (biodyn_ctrl.TrouveEtiquette(n) != -1) // le control possede cette etiquette
                {
                    return biodyn_ctrl;
                }
            }

            return null;
        }
        public BioDyn BioDyn_GetOneBioDynControlAmongAll(string n)
        {
            List<BioDyn> lst_ = BioDyn_GetAllBiodynControls();
            for (int i = 0; i < lst_.Count; i++)
            {
                BioDyn biodyn_ctrl = lst_[i];

                if (biodyn_ctrl.TrouveEtiquette(n) != -1) // le control possede cette etiquette
                {
                    return biodyn_ctrl;
                }
            }

            return null;
        }

        // parcourt depuis ce control toute les liste en arrière et depuis ce control toute les liste en avant
        public List<BioDyn> BioDyn_GetAllBiodynControls()
        {
            List<BioDyn> controles = new List<BioDyn>();

            Form f = ParentForm;
            if (f == null)
            {
                return controles;
            }

            for (int sens = 0; sens <= 1; sens++)
            {
                BioDyn biodyn_ctrl_cherche = null;

                bool forward = true;
                if (sens == 0) forward = false;
                else forward = true;

                for (biodyn_ctrl_cherche = GetNextBioDynControl(this, forward); biodyn_ctrl_cherche != null; biodyn_ctrl_cherche = GetNextBioDynControl(biodyn_ctrl_cherche, forward))
                {
                    controles.Add(biodyn_ctrl_cherche);
                }
            }

            controles.Add(this); // éviter aux autres de le créer

            return controles;
        }

        // renvoi null s'il n'y a pas d'autres contrôles
        protected BioDyn GetNextBioDynControl(BioDyn ctrl, bool forward)
        {
            Form f = ParentForm;
            if (f == null) return null;

            // on recupere le control suivant dans le formulaire qui appartient à cette classe
            Control tmp = f.GetNextControl(ctrl, forward);
            // Only types derived from BioDyn pass IsSubclassOf. A control whose type is exactly
            // BioDyn, such as the copy made by the base BioDynExec_Clone, is skipped by every tag
            // search and by BioDyn_MajAllControls.
            while (tmp != null && !(tmp.GetType().IsSubclassOf(typeof(BioDyn))))
            {
                tmp = f.GetNextControl(tmp, forward);
            }

            // on retourne le controle trouver
            // on le fait remonter au formulaire de base pour qu'il trouve toutes les étiquettes
            return (BioDyn)tmp;
        }
        #endregion

        #region Gestion Etiquettes
        // concaténation de 2 lists
        public List<string> ConcatenationListes(List<string> lst1, List<string> lst2)
        {
            List<string> lst_retour = new List<string>();

            for (int i = 0; i < lst1.Count; i++) // on ajoute le 1er
            {
                lst_retour.Add(lst1[i]);
            }

            for (int i = 0; i < lst2.Count; i++) // on ajoute le 2eme
            {
                lst_retour.Add(lst2[i]);
            }

            return lst_retour;
        }

        public int TrouveEtiquette(string etiquette) // la position dans le string
        {
            List<string> liste = ListFromString(Etiquettes);
            int position = 0;
            for (int i = 0; i < liste.Count; i++)
            {
                if (liste[i] == etiquette)
                {
                    return position;
                }

                // The result is a character offset into Etiquettes, not a list index. With
                // Etiquettes "ab,c", "c" gives 3 and "ab" gives 0, so callers must test against
                // -1, not against 0.
                position += (liste[i].Length + 1); // nb de l'etiquette plus la virgule
            }
            return -1; // pas trouvée
        }

        public void AjouterEtiquettes(string etiquettes_)
        {
            List<string> lst1 = ListFromString(Etiquettes);
            List<string> lst2 = ListFromString(etiquettes_);
            // Duplicates are kept, and the write goes through the Etiquettes setter, which
            // rebuilds every control's lists.
            Etiquettes = StringFromList(ConcatenationListes(lst1, lst2));
        }

        public void RemplacerEtiquette(string etiquette, string nouvelleEtiquette)// + fail safe
        {
            List<string> liste = ListFromString(Etiquettes);
            // Walking backward keeps RemoveAt from shifting unvisited entries. Every occurrence is
            // replaced, and an empty replacement removes the tag instead of leaving an empty one.
            for (int i = liste.Count - 1; i >= 0; i--)
            {
                // si on trouve l'etiquette dans la liste
                if (liste[i] == etiquette)
                {
                    // on remplace
                    liste[i] = nouvelleEtiquette;
                    
                    // si elle est vide on fail safe
                    if (nouvelleEtiquette == "")
                    {
                        // on efface
                        liste.RemoveAt(i);
                    }
                }
            }

            Etiquettes = StringFromList(liste);
        }
        #endregion

        #region Gestion Listes de controls

        public int TrouveDansListe(List<BioDyn> lst, BioDyn bd)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i] == bd)
                {
                    return i;
                }
            }

            return -1;
        }
        #endregion

        #region BackProperties

        [Category("BioDyn:Relations"),
        Description("Etiquettes de l'objet. Placer étiquette1,étiquette2...")]
        public string Etiquettes
        {
            get
            {
                return _etiquettes;
            }
            set
            {
                // on met à jour les champs
                biodyn_toolTip.SetToolTip(button_move, value);
                biodyn_toolTip.SetToolTip(button_timer, value);
                biodyn_toolTip.SetToolTip(button_display_relations, value);
                // Writing boxNames raises TextChanged, whose handler sets Etiquettes again with
                // the same text. That nested call writes an unchanged text, so the recursion stops
                // after one level, and BioDyn_MajAllControls runs for both calls.
                boxNames.Text = value;
                _etiquettes = value;
                // Item 0 must be the title item added first in the constructor.
                _MenuContextuel.MenuItems[0].Text = "--> " + value + " <--";
                // Any change to Etiquettes, Manipules or Relais rebuilds the lists of every BioDyn
                // on the form, because other controls may name this one.
                BioDyn_MajAllControls();
            }

        }
        [Category("BioDyn:Relations"),
        Description("Etiquettes des objets manipulés. Placer étiquette1,étiquette2...")]
        public string Manipules
        {
            get
            {
                return _manipules;
            }
            set
            {
                // on met à jour les champs
                _manipules = value;
                // Writing the text box raises TextChanged, whose handler sets Manipules again with
                // the same text. It then also rebuilds this control's manipulated list from the
                // whole form.
                boxManipulated.Text = value;
                BioDyn_MajAllControls();
            }

        }
        [Category("BioDyn:Relations"),
        Description("Etiquettes des objets relais. Placer étiquette1,étiquette2...")]
        public string Relais
        {
            get
            {
                return _relais;
            }
            set
            {
                // on met à jour les champs
                _relais = value;
                boxRelais.Text = value;
                BioDyn_MajAllControls();
            }
        }

        [Category("BioDyn:Echelles"),
        Description("Size scale of the Biodyn controls. e.g 1e-9m for molecules")]
        public double ScaleSize
        {
            get
            {
                return _scaleSize;
            }
            set
            {
                // Setting the scale does not recompute the real coordinates;
                // InterfaceToRealLocation must follow.
                _scaleSize = value;
            }
        }

        [Category("BioDyn:Echelles"),
        Description("Pas de temps. e.g 1e-12s pour les molécules")]
        public double TimeStep
        {
            get
            {
                return _timeStep;
            }
            set
            {
                // A value at or below zero makes demiVie return 0.
                _timeStep = value;
            }
        }

        [Category("BioDyn:Echelles"),
        Description("Interval d'exécution de l'horloge")]
        public int TimerInterval
        {
            get
            {
                return _timerInterval;
            }
            set
            {
                _timerInterval = value;
            }
        }

        [Category("BioDyn:Echelles"),
        Description("Nombre d'entités réelles que représente cette entité informatique. Généralement vaut 1.")]
        public long Representativite
        {
            get
            {
                return _representativite;
            }
            set
            {
                // This is the upper bound of what demiVie can return.
                _representativite = value;
            }
        }

        [Category("BioDyn:Apparence"),
        Description("Titre du control")]
        public string Titre
        {
            get
            {
                return _titre;
            }
            set
            {
                LblTitre.Text = value;
                _titre = value;
            }
        }
        [Category("BioDyn:Apparence"),
        Description("Activate the design behaviors.")]
        public bool DisplayRelationsBox
        {
            get
            {
                return _displayRelationsBox;
            }
            set
            {
                button_display_relations.Visible = value;
                _displayRelationsBox = value;
            }
        }
        [Category("BioDyn:Apparence"),
        Description("Activate the design behaviors.")] 
        public bool DisplayClockBox
        {
            get
            {
                return _displayClockBox;
            }
            set
            {
                button_timer.Visible = value;
                _displayClockBox = value;
            }
        }
        [Category("BioDyn:Apparence"),
        Description("Show or hide the move box.")]
        public bool DisplayMoveBox
        {
            get
            {
                return _displayMoveBox;
            }
            set
            {
                button_move.Visible = value;
                _displayMoveBox = value;
            }
        }
        [Category("BioDyn:Apparence"),
        Description("Saisie des noms pendant l'exécution")]
        public bool DisplayNamesField
        {
            get
            {
                return _displayNamesField;
            }
            set
            {
                boxNames.Visible = value;
                _displayNamesField = value;
            }
        }
        [Category("BioDyn:Apparence"),
        Description("Saisie des manipulés pendant la simulation")]
        public bool DisplayManipulatedField
        {
            get
            {
                return _displayManipulatedField;
            }
            set
            {
                boxManipulated.Visible = value;
                _displayManipulatedField = value;
            }
        }
        [Category("BioDyn:Apparence"),
        Description("Saisie des relais pendant la simulation")]
        public bool DisplayRelaisField
        {
            get
            {
                return _displayRelaisField;
            }
            set
            {
                boxRelais.Visible = value;
                _displayRelaisField = value;
            }
        }
        [Category("BioDyn:Mise au point"),
        Description("Activer le comportement de mise au point")] 
        public bool DesignBehaviors
        {
            get
            {
                return _designBehaviors;
            }
            set
            {
                _designBehaviors = value;
            }
        }
        #endregion

        #region Methodes virtuelles


        public void RePaintAll(List<BioDyn> lst_) // hyper important pour l'execution correcte
        {
            for (int i = 0; i < lst_.Count; i++)
            {
                lst_[i].Refresh();
            }
        }

        public void MenuContextuelEnlever(object sender, EventArgs e)
        {
            // The other controls' lists are rebuilt without this control before Dispose, so none
            // still points at it afterwards.
            BioDyn_MajAllControls(this); // liste sans this

            Dispose();
        }

        public void MenuContextuelEditer(object sender, EventArgs e)
        {
            int width = 200;
            int height = 370;
            Form f = new Form();
            f.Width = width + 8;
            f.Height = height + 8;
            f.Show();

            PropertyGrid pg = new PropertyGrid();
            // The grid edits this control through its public properties, so changing Etiquettes,
            // Manipules or Relais there rebuilds the relation lists. The window is not modal.
            pg.SelectedObject = this;
            pg.Width = width;
            pg.Height = height;

            f.Controls.Add(pg);
            pg.Show();
        }
        #endregion

        #region Méthodes

        // mini not pratic
        public string InputBox(string titre)
        {
            TextBox txt = new TextBox();
            txt.Width = 300;
            txt.Height = 30;

            Button ok = new Button();
            ok.Left = 300;
            ok.Top = 0;
            ok.Width = 30;
            ok.Height = 30;
            ok.Text = "OK";
            ok.BackColor = Color.LightGreen;
            ok.DialogResult = DialogResult.OK;

            Form f = new Form();
            f.Width = 334;
            f.Height = 62;
            f.Text = titre;

            txt.Parent = f;
            ok.Parent = f;

            // ShowDialog blocks until the form closes. The OK button's DialogResult closes it, and
            // the typed text is returned however the form was closed.
            f.ShowDialog();
            string texte = txt.Text;
            f.Dispose();

            return texte;
        }
        #endregion

        #endregion
    }
}
