/*
 * Holds eight boolean flags and eight matching values (preset, measured and exposed lengths, two
 * wave speeds, a diameter, design and measured compactness). Every property stores into its
 * private field and raises PropertyChanged with its own name only when the new value differs from
 * the stored one. Listeners therefore see real changes, and repeated assignments of the same value
 * are silent. Flags and values are paired by name only: no setter here reads or changes another
 * property.
 */
using System.ComponentModel;

namespace OBROVIA
{
    /// <summary>
    /// FixArgs参数
    /// </summary>
    public class FixArgs : INotifyPropertyChanged
    {
		/// <summary>
		/// 设计预留管长度否
		/// </summary>
		private bool m_BIsFixPreGanLength = false;
		/// <summary>
		/// Each BIsFix flag starts false, and setting it neither clears nor checks the value
		/// property with the same name stem.
		/// </summary>
		public bool BIsFixPreGanLength
		{
			get { return m_BIsFixPreGanLength; }
			set
			{
				// Because equal values are skipped, assigning false to a fresh instance raises
				// nothing. A two-way binding that writes back the same value also triggers no
				// further notification.
				if (value != this.m_BIsFixPreGanLength)
				{
					this.m_BIsFixPreGanLength = value;
					// The string must match the property name exactly; after a rename, bindings
					// keyed on the name stop updating while the code still compiles.
					this.OnPropertyChanged("BIsFixPreGanLength");
				}
			}
		}

		/// <summary>
		///  量测长度是
		/// </summary>
		private bool m_BIsFixMeasureLength = false;
		public bool BIsFixMeasureLength
		{
			get { return m_BIsFixMeasureLength; }
			set
			{
				if (value != this.m_BIsFixMeasureLength)
				{
					this.m_BIsFixMeasureLength = value;
					this.OnPropertyChanged("BIsFixMeasureLength");
				}
			}
		}

		/// <summary>
		///  杆系的声速否
		/// </summary>
		private bool m_BIsFixGanXiWaveSpeed = false;
		public bool BIsFixGanXiWaveSpeed
		{
			get { return m_BIsFixGanXiWaveSpeed; }
			set
			{
				if (value != this.m_BIsFixGanXiWaveSpeed)
				{
					this.m_BIsFixGanXiWaveSpeed = value;
					this.OnPropertyChanged("BIsFixGanXiWaveSpeed");
				}
			}
		}

		/// <summary>
		///   杆体的声速否
		/// </summary>
		private bool m_BIsFixGanTiWaveSpeed = false;
		public bool BIsFixGanTiWaveSpeed
		{
			get { return m_BIsFixGanTiWaveSpeed; }
			set
			{
				if (value != this.m_BIsFixGanTiWaveSpeed)
				{
					this.m_BIsFixGanTiWaveSpeed = value;
					this.OnPropertyChanged("BIsFixGanTiWaveSpeed");
				}
			}
		}

		/// <summary>
		///  贤管的直径否
		/// </summary>
		private bool m_BIsFixMaoGanDiameter = false;
		public bool BIsFixMaoGanDiameter
		{
			get { return m_BIsFixMaoGanDiameter; }
			set
			{
				if (value != this.m_BIsFixMaoGanDiameter)
				{
					this.m_BIsFixMaoGanDiameter = value;
					this.OnPropertyChanged("BIsFixMaoGanDiameter");
				}
			}
		}

		/// <summary>
		/// 暴露长度否
		/// </summary>
		private bool m_BIsFixExposeLength = false;
		public bool BIsFixExposeLength
		{
			get { return m_BIsFixExposeLength; }
			set
			{
				if (value != this.m_BIsFixExposeLength)
				{
					this.m_BIsFixExposeLength = value;
					this.OnPropertyChanged("BIsFixExposeLength");
				}
			}
		}

		/// <summary>
		/// 设计密实度
		/// </summary>
		private bool m_BIsFixDesignCompactness = false;
		public bool BIsFixDesignCompactness
		{
			get { return m_BIsFixDesignCompactness; }
			set
			{
				if (value != this.m_BIsFixDesignCompactness)
				{
					this.m_BIsFixDesignCompactness = value;
					this.OnPropertyChanged("BIsFixDesignCompactness");
				}
			}
		}

		/// <summary>
		/// 量测密实
		/// </summary>
		private bool m_BIsFixMeasureCompactness = false;
		public bool BIsFixMeasureCompactness
		{
			get { return m_BIsFixMeasureCompactness; }
			set
			{
				if (value != this.m_BIsFixMeasureCompactness)
				{
					this.m_BIsFixMeasureCompactness = value;
					this.OnPropertyChanged("BIsFixMeasureCompactness");
				}
			}
		}



		/// <summary>
		/// 设计预留管长度
		/// </summary>
		private float m_FPresetLength = 0;
		/// <summary>
		/// For float properties the check is plain !=, so 1.0f followed by 1.0000001f counts as a
		/// change. NaN never equals itself, so assigning NaN raises the event every time.
		/// </summary>
		public float FPresetLength
		{
			get { return m_FPresetLength; }
			set
			{
				if (value != this.m_FPresetLength)
				{
					this.m_FPresetLength = value;
					this.OnPropertyChanged("FPresetLength");
				}
			}
		}

		/// <summary>
		///  量测长度
		/// </summary>
		private float m_FMeasureLength = 0;
		public float FMeasureLength
		{
			get { return m_FMeasureLength; }
			set
			{
				if (value != this.m_FMeasureLength)
				{
					this.m_FMeasureLength = value;
					this.OnPropertyChanged("FMeasureLength");
				}
			}
		}

		/// <summary>
		///  杆系的声速
		/// </summary>
		private int m_I32GanXiWaveSpeed = 0;
		/// <summary>
		/// Wave speeds and the diameter are whole numbers with no range check; zero is the default,
		/// and negative values are stored as given.
		/// </summary>
		public int I32GanXiWaveSpeed
		{
			get { return m_I32GanXiWaveSpeed; }
			set
			{
				if (value != this.m_I32GanXiWaveSpeed)
				{
					this.m_I32GanXiWaveSpeed = value;
					this.OnPropertyChanged("I32GanXiWaveSpeed");
				}
			}
		}

		/// <summary>
		/// 杆体的声速
		/// </summary>
		private int m_I32GanTiWaveSpeed = 0;
		public int I32GanTiWaveSpeed
		{
			get { return m_I32GanTiWaveSpeed; }
			set
			{
				if (value != this.m_I32GanTiWaveSpeed)
				{
					this.m_I32GanTiWaveSpeed = value;
					this.OnPropertyChanged("I32GanTiWaveSpeed");
				}
			}
		}

		/// <summary>
		///  贤管的直径
		/// </summary>
		private int m_I32MaoGanDiameter = 0;
		public int I32MaoGanDiameter
		{
			get { return m_I32MaoGanDiameter; }
			set
			{
				if (value != this.m_I32MaoGanDiameter)
				{
					this.m_I32MaoGanDiameter = value;
					this.OnPropertyChanged("I32MaoGanDiameter");
				}
			}
		}

		/// <summary>
		/// 暴露长度
		/// </summary>
		private float m_FExposedLength = 0;
		public float FExposedLength
		{
			get { return m_FExposedLength; }
			set
			{
				if (value != this.m_FExposedLength)
				{
					this.m_FExposedLength = value;
					this.OnPropertyChanged("FExposedLength");
				}
			}
		}

		/// <summary>
		/// 设计密实
		/// </summary>
		private int m_DesignFullness = 0;
		/// <summary>
		/// Design compactness defaults to 0 while MeasuredFullness below defaults to 100, so a new
		/// instance already holds two different values.
		/// </summary>
		public int DesignFullness
		{
			get { return m_DesignFullness; }
			set
			{
				if (value != this.m_DesignFullness)
				{
					this.m_DesignFullness = value;
					this.OnPropertyChanged("DesignFullness");
				}
			}
		}

		/// <summary>
		///  量测密实
		/// </summary>
		private int m_MeasuredFullness = 100;
		public int MeasuredFullness
		{
			get { return m_MeasuredFullness; }
			set
			{
				if (value != this.m_MeasuredFullness)
				{
					this.m_MeasuredFullness = value;
					this.OnPropertyChanged("MeasuredFullness");
				}
			}
		}



        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only if at least one handler is attached; with none, a setter change
        /// just updates the field. Handlers run synchronously on the setter's thread before the
        /// setter returns.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
