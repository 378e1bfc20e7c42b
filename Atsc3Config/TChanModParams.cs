using System;
using System.Collections;

namespace Atsc3Config
{
	/// <summary>
	/// Summary description for TChanModParams.
	/// </summary>
	public class TChanModParams
	{
		//****** If you add, delete or change any private data, also check both operators=   *******////		

  		private bool enabled;
		private double snrDb;
		private bool snrDbEnabled;
		private bool xpdEnabled;
		private TPolar[] xpdMatrix;
		private bool pathsEnabled;
		private ArrayList txmitPaths;
		/// <summary>
		/// Enable channel modelling
		/// </summary>
		public bool Enabled		{
			get { return this.enabled; }
			set { this.enabled= value; }
		}
		/// <summary>
		/// SNR Used for Noise in Db
		/// </summary>
		public double SnrDb
		{
			get {return this.snrDb; }
			set {this.snrDb = value; }
		}
		/// <summary>
		/// If false SNR is ignored.
		/// </summary>
		public bool  SnrDbEnabled
		{
			get { return this.snrDbEnabled; }
			set { this.snrDbEnabled = value; }
		}
		/// <summary>
		/// if False, no XPD
		/// </summary>
		public bool XpdEnabled  
		{
			get {return this.xpdEnabled; }
			set {this.xpdEnabled = value; }
		}
		/// <summary>
		/// Matrix of 4 complex Numbers
		/// </summary>
		public TPolar[] XpdMatrix
		{
			get { return this.xpdMatrix; }
			set {this.xpdMatrix = value; }
		}
		/// <summary>
		/// If False, Tap Coefficients are Ignored
		/// </summary>
		public bool PathsEnabled
		{
			get { return this.pathsEnabled; }
			set { this.pathsEnabled = value; }
		}

		/// <summary>
		/// TChModPathParams Array
		/// </summary>
		public ArrayList TxmitPaths
		{
			get { return txmitPaths; }
			set { txmitPaths = value; }

		}



		//****** If you add, delete or change any private data, also check both operators=   *******////		

		public bool Equals(TChanModParams config) 
		{
			int t;
			int cs;

			if(enabled != config.enabled)
			{
				return false;
			}

			if (snrDb != config.snrDb)
				return false;

			if( snrDbEnabled != config.snrDbEnabled)
				return false;

			if ( xpdEnabled != config.xpdEnabled)
				return false;

			cs = 0;
			// Matrix entries are compared only while XPD is enabled, so two configs that differ
			// only in a disabled matrix count as equal; config.xpdMatrix must be at least as long
			// as this one.
			while (xpdEnabled && (cs < xpdMatrix.Length))
			{
				if(!xpdMatrix[cs].Equals(config.xpdMatrix[cs]))
				{
					return false;
				}

				cs++;
			}

			if (pathsEnabled != config.pathsEnabled)
				return false;

			// Paths are compared in order even when pathsEnabled is false, so a disabled path list
			// still affects equality.
			if (txmitPaths.Count !=  config.txmitPaths.Count)
				return false;
			TChModPathParams chmp;
			TChModPathParams o;
			for (t = 0; t < txmitPaths.Count; t++)
			{
				chmp = (TChModPathParams)txmitPaths[t];
				o = (TChModPathParams)config.txmitPaths[t];

				if(!chmp.Equals(o))
				{
					return false;
				}
			}
			return true;


		}

		//****** If you add, delete or change any private data, also check both operators=   *******////		

		public TChanModParams()
		{
			this.enabled = false;
			this.snrDb = 0;
			this.snrDbEnabled = false;
			this.xpdEnabled = false;

			// Defaults to an identity-like matrix: elements 0 and 3 (the diagonal) have amplitude
			// 1, and the cross terms 1 and 2 keep their default TPolar value.
			this.xpdMatrix = new TPolar[4];
			for (int i = 0; i < this.xpdMatrix.Length ; i++)
			{
				this.xpdMatrix[i] = new TPolar();
			}
			this.xpdMatrix[3].Amp = 1;  //second Diagonal Cross polarization is 1, Element 4
			this.xpdMatrix[0].Amp = 1;  //first Diagonal Cross polarization is one, Element[0]
			this.pathsEnabled = false;

			this.txmitPaths = new ArrayList();

		}

		/// <summary>
		/// Copies every field of chMod into this instance and returns this, so calls can be
		/// chained; assigning an instance to itself returns at once and changes nothing.
		/// </summary>
		public TChanModParams op_Assign(TChanModParams chMod) 
		{
			int t;


			if (this == chMod)
			{
				return this;
			}
			this.enabled = chMod.enabled;

			this.snrDb = chMod.snrDb;

			this.snrDbEnabled = chMod.snrDbEnabled;

			this.xpdEnabled = chMod.xpdEnabled;

			for (t = 0; t < xpdMatrix.Length; t++)
			{
				// TPolar is a value type, so each entry is copied and the two matrices stay apart.
				xpdMatrix[t] = chMod.xpdMatrix[t];
			}

			this.pathsEnabled = chMod.pathsEnabled;

			// Each path gets a new TChModPathParams filled by op_Assign, so later edits to one
			// config's paths do not change the other's.
			this.txmitPaths = new ArrayList();
			for (int i = 0; i < chMod.txmitPaths.Count ; i++)
			{
				TChModPathParams o = new TChModPathParams();
				o.op_Assign((TChModPathParams)chMod.txmitPaths[i]);
				this.txmitPaths.Add(o);
			}
			return this;

		}

		public void FromXmlParams(ModulationParametersChannelModelling extCm)
		{
			this.enabled = extCm.enable;
			// When _Noise is present but snr_enable was never set, SNR counts as enabled; with no
			// _Noise it is disabled and snrDb keeps its earlier value.
			this.snrDbEnabled = (extCm._Noise != null) && (!extCm._Noise.snr_enableSpecified || extCm._Noise.snr_enable);

			if (extCm._Noise != null)
			{
				this.snrDb = extCm.Noise.snr_db;
			}
			if (extCm._CrossPolarizationDistortion != null)
			{
				ModulationParametersChannelModellingCrossPolarizationDistortion extXpd = extCm._CrossPolarizationDistortion;
				this.xpdEnabled = extXpd.xpd_enable;
				// Writes into the existing 4-element matrix, so a serialized matrix with more than
				// 4 entries throws; entries beyond the serialized count keep their earlier values.
				for (int t = 0; t < extXpd.XpdMatrix.Count; t++)
				{
					this.xpdMatrix[t] = new TPolar(extXpd.XpdMatrix[t].amplitude, extXpd.XpdMatrix[t].phase);
				}
			}
			else
			{
				this.xpdEnabled = false;
			}

			this.pathsEnabled = extCm.paths_enable;


			// The path list is rebuilt from scratch, so paths loaded earlier are discarded rather
			// than merged.
			this.txmitPaths = new ArrayList();

			for (int i = 0; i < extCm.TxmitPath.Count ; i++)
			{
				TChModPathParams o = new TChModPathParams();
				o.FromXmlParams(extCm.TxmitPath[i]);
				this.txmitPaths.Add(o);
			}

		}

		public ModulationParametersChannelModelling ToXmlParams()
		{
			ModulationParametersChannelModelling extCm = new ModulationParametersChannelModelling();
			extCm.enable = this.enabled;
			extCm.Noise.snr_enable = this.snrDbEnabled;
			extCm.Noise.snr_db = this.snrDb;
			extCm.CrossPolarizationDistortion.xpd_enable = this.xpdEnabled;
			// All matrix entries are written even when XPD is disabled, so a later FromXmlParams
			// restores the same values.
			for (int i = 0; i < this.xpdMatrix.Length; i++)
			{
				tPolar item = new tPolar();
				item.amplitude = this.xpdMatrix[i].Amp;
				item.phase = this.xpdMatrix[i].Phase;
				extCm.CrossPolarizationDistortion.XpdMatrix.Add(item);
			}

			extCm.paths_enable = this.pathsEnabled;
			for (int i = 0; i < this.txmitPaths.Count; i++)
			{
				extCm.TxmitPath.Add(((TChModPathParams) this.txmitPaths[i]).ToXmlParams());
			}
			return extCm;
		}
	}
}
