using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Timers;
using System.ComponentModel.Design;
using biodyn_net.Properties;

namespace biodyn_net
{
	/// <summary>
	/// The Brownian diffusion motor.
	/// Provides brownian diffusion characteristics to forms.
	/// </summary>
	/// <remarks>
	/// All based on the Stokes-Einstein law:
	///  http://en.wikipedia.org/wiki/Brownian_motion
	///  http://en.wikipedia.org/wiki/Einstein_relation
	/// </remarks>
	[Designer(typeof(SmartTagMoteurDeDiffusionBrownien))]
	public	class MoteurDeDiffusionBrownien : BioDyn
	{
		/// <summary>
		/// Needed for RND
		/// </summary>
		private Random _rnd = new Random(DateTime.Now.Millisecond);

		/// <summary>
		/// Dynamic viscosity; 1e-3 corresponds to water.
		/// </summary>
		public double _viscosity = 1e-3;

		/// <summary>
		/// Temperature in kelvins; 311 is human body temperature.
		/// </summary>
		public double _temperature = 311;

		/// <summary>
		/// Only 2 and 3 move particles; any other value leaves them where they are.
		/// </summary>
		public int _dimension = 2;

		/// <summary>
		/// Needed for DESIGN-MODE
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MoteurDeDiffusionBrownien() : base()
		{ 
			InitializeComponent();
		} 
		#region "EXEC METHODES"
		/// <param name="msg"></param>
		/// <param name="lstManip"></param>
		public override void BioDynExec_Principale(string msg, List<BioDyn> lstManip)
		{
			base.BioDynExec_Principale(msg, lstManip);

			// Positions are moved before the list is relayed, so the receivers see the particles
			// where they are after this step.
			DiffusionInWater();

			BioDynExec_Relayer(this._ListManipulesCourante);
		}

		public void DiffusionInWater()
		{
			BioDyn bd = null;
			// The temporary X and Y coordinates
			double[] temp_X = new double[_ListManipulesCourante.Count];
			double[] temp_Y = new double[_ListManipulesCourante.Count];
			double[] temp_Z = new double[_ListManipulesCourante.Count];
			for (int i = 0; i < _ListManipulesCourante.Count; i++)
			{
				bd = _ListManipulesCourante[i];


				//-- For a sphere: R = dimension_characteristique / 2                   
				double hydrolicRadius = (bd.Width+ bd.Height)* bd._scaleSize/ 4;

				// calculate the viscosity coef
				double coef = GetViscosityCoef(hydrolicRadius);
				// the time is already in seconds

				// calculate the D eq
				// D12 = (1/6*PI)(k * T / (eta * R)) // The usual Stokes Einstein relation:
				double AvogadroNumber = 6.02257E+23;
				double GasLaw = 8.314;  // joules per mole of gas
				// R/N_A is Boltzmann's constant (about 1.38e-23 J/K), so deq = kT / (6·pi·eta·R),
				// the Stokes-Einstein diffusion coefficient. At 311 K in water (1e-3) with R =
				// 1e-6 this gives roughly 2.3e-13.
				double deq = GasLaw * _temperature / (AvogadroNumber * coef);
				double X_2, Y_2;
				double theta, psi;
				double delta_x, delta_y;
				if (_dimension == 2)
				{
					// Calculate the length of the shift
					theta = 2 * Math.PI * _rnd.NextDouble();				// for 2D
					X_2 = Math.Cos(theta);
					Y_2 = Math.Sin(theta);
					// Step length is sqrt(2·D·d·dt) with d = 2, the mean square displacement for
					// two dimensions; the random angle only sets the direction, so every step has
					// this same length.
					delta_x = X_2 * Math.Sqrt(2 * deq * _dimension * _timeStep);
					delta_y = Y_2 * Math.Sqrt(2 * deq * _dimension * _timeStep);
					
					// Only x and y change in 2D; z keeps its current value.
					temp_X[i] = bd._real_position_x + delta_x;
					temp_Y[i] = bd._real_position_y + delta_y;
				}
				else if (_dimension == 3)
				{
					// Calculate the length of the shift
					double r = Math.Sqrt(2 * deq * _dimension * _timeStep);
					theta = 2 * Math.PI * _rnd.NextDouble();				// for 2D
					psi = 2 * Math.PI * _rnd.NextDouble();					// for 3D

					delta_x = r * Math.Sin(psi) * Math.Cos(theta);
					delta_y = r * Math.Sin(psi) * Math.Sin(theta);
					double delta_z2 = r * Math.Cos(psi);
					
					temp_X[i] = bd._real_position_x + delta_x;
					temp_Y[i] = bd._real_position_y + delta_y;
					temp_Z[i] = bd._real_position_z + delta_z2;
				}
			} // for numbers of particules


			// New positions are stored first and applied only after every particle's step is
			// computed, so the loop above always reads the positions from before this step.
			if (_dimension == 2)
			{
				for (int i = 0; i < _ListManipulesCourante.Count; i++)
				{
					bd = _ListManipulesCourante[i];
					// now assign the new values to the particules
					bd._real_position_x = temp_X[i];
					bd._real_position_y = temp_Y[i];
					bd.RealToInterfaceLocation();
				}
			}
			else if (_dimension == 3)
			{
				for (int i = 0; i < _ListManipulesCourante.Count; i++)
				{
					bd = _ListManipulesCourante[i];
					// now assign the new values to the particules
					bd._real_position_x = temp_X[i];
					bd._real_position_y = temp_Y[i];
					bd._real_position_z = temp_Z[i];
					bd.RealToInterfaceLocation();
				}
			}
		}

		/// <summary>
		/// Provide the viscosity coef 
		/// </summary>
		///<param name="hydrolicRadius"> the hydrolic radius for a given shape</param>
		///
		///<returns>
		///viscosity coef
		///</returns>
		public double GetViscosityCoef(double hydrolicRadius)
		{
			// A zero radius would make the drag zero and the diffusion coefficient infinite; a
			// tiny radius keeps the division finite, though the steps then become very large.
			if (hydrolicRadius == 0) hydrolicRadius = 0.0000000001;
			return 6 * Math.PI * this._viscosity * hydrolicRadius;
		}
		#endregion

		#region "MOUSE EVT PROC"
		private void biodyn_diffusion_ctrl_MouseDown(object sender, MouseEventArgs e)
		{
			// Both lists are rebuilt from their text form when the control is clicked.
			this.ListFromString(this.Etiquettes);
			this.ListFromString(this.Manipules);
		}
		#endregion

		#region "Properties"
		/// <summary>
		/// Make the Viscosity property available to drawit.
		/// </summary>
		/// <remarks>
		/// (,1e-3)
		/// </remarks>
		[Description("Viscosité dynamique. Par exemple, l'eau vaut 1e-3")]
		[Category("BioDyn:Spécifique")]
		public double ViscositeDynamique
		{
			get
			{return _viscosity;}
			set
			{_viscosity = value;}
		}

		/// <summary>
		/// Make the temperature property available to drawit.
		/// </summary>
		/// <remarks>
		/// Kelvins
		/// </remarks>
		[Category("BioDyn:Spécifique")]
		[Description("Température en Kelvins. Par exemple, le corps humain fait 311")]
		public double Temperature
		{
			get {return _temperature ;}
			set {_temperature  = value;}
		}
		#endregion

		#region "PRIVATE METHODES"
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Needed for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{ 
			((System.ComponentModel.ISupportInitialize)(this.button_move)).BeginInit();
			this.SuspendLayout();
			// 
			// button_move
			// 
			this.button_move.BackgroundImage = global::biodyn_net.Properties.Resources.icone_grand_diffusion;
			this.button_move.BackgroundImageLayout = ImageLayout.Stretch;
			
			// 
			// LblTitre
			// 
			this.LblTitre.Size = new System.Drawing.Size(48, 13);
			this.LblTitre.Text = "Diffusion";
			// 
			// boxNames
			// 
			this.boxNames.Size = new System.Drawing.Size(82, 20);
			// 
			// boxManipulated
			// 
			this.boxManipulated.Size = new System.Drawing.Size(82, 20);
			// 
			//	MoteurDeDiffusionBrownien;
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImageLayout = ImageLayout.None;
			this.Name = "MoteurDeDiffusionBrownien";
			this.Size = new System.Drawing.Size(109, 56);
			this.Titre = "Diffusion";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.biodyn_diffusion_ctrl_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.button_move)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		} 
		#endregion
	}

}
