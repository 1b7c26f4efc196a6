namespace ZalvaVo
{
	/// <summary>
	/// A named value of a <see cref="SearchDocument"/>.
	/// </summary>
	public sealed class DocumentField
	{
		#region MEMBERS
		internal string name;
		internal string value;
		internal FieldAttributes attributes;
		#endregion

		/// <summary>
		/// Construct a field.
		/// </summary>
		/// <param name="name">Name of the field</param>
		/// <param name="value">Value of the field</param>
		/// <param name="attributes">How the field is indexed</param>
		public DocumentField(string name, string value, FieldAttributes attributes)
		{
			this.name = name;
			this.value = value;
			this.attributes = attributes;
		}

		/// <summary>Name of the field.</summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>Value of the field.</summary>
		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}
	}
}
