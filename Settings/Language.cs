namespace Settings
{
	/// <summary>
	/// Language entry with short name and display name.
	/// </summary>
	public class Language
	{
		private string m_strShort;
		private string m_strName;

		#region "Properties"
		
		/// <summary>
		/// Kurzbz.
		/// </summary>
		public string Short
		{
			get
			{
				return m_strShort;
			}
			set
			{
				m_strShort = value;
			}
		}

		/// <summary>
		/// Sprachname
		/// </summary>
		public string Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName = value;
			}
		}

		#endregion

		/// <summary>
		/// Returns the display name rather than Short, and returns null until Name has been
		/// assigned.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
	}
}
