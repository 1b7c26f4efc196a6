using System.Collections;
namespace ZalvaVo
{
	/// <summary>
	/// A document to index: its fields, where one name can hold several values.
	/// </summary>
	/// <remarks>
	/// <p>Where there is nothing to give, the members give null.</p>
	/// </remarks>
	public sealed class SearchDocument : IEnumerable
	{
		#region MEMBERS
		internal ArrayList fields = new ArrayList();
		#endregion

		#region METHODS

		/// <summary>Add a field, also under a name that the document already has.</summary>
		/// <param name="field">The field to add</param>
		public void AddField(DocumentField field)
		{
			fields.Add(field);
		}

		/// <summary>All fields in the order added.</summary>
		public DocumentField[] Fields
		{
			get { return _ToArray(fields); }
		}

		/// <summary>Each field name once, in order of first use.</summary>
		public string[] FieldNames
		{
			get
			{
				ArrayList names = new ArrayList();
				foreach (DocumentField field in fields)
				{
					if (!names.Contains(field.name))
					{
						names.Add(field.name);
					}
				}
				return names.Count == 0 ? null : (string[])names.ToArray(typeof(string));
			}
		}

		/// <summary>The fields with that name.</summary>
		public DocumentField[] GetFields(string name)
		{
			return _ToArray(_Named(name));
		}

		/// <summary>The values of the fields with that name.</summary>
		public string[] GetValues(string name)
		{
			ArrayList named = _Named(name);
			if (named.Count == 0)
			{
				return null;
			}
			string[] values = new string[named.Count];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = ((DocumentField)named[i]).value;
			}
			return values;
		}

		/// <summary>The first field with that name.</summary>
		public DocumentField GetField(string name)
		{
			ArrayList named = _Named(name);
			return named.Count == 0 ? null : (DocumentField)named[0];
		}

		/// <summary>The first value of the fields with that name.</summary>
		public string this[string name]
		{
			get
			{
				DocumentField field = GetField(name);
				return field == null ? null : field.value;
			}
		}

		/// <summary>Remove the first field with that name.</summary>
		public void RemoveField(string name)
		{
			fields.Remove(GetField(name));
		}

		/// <summary>Remove every field with that name.</summary>
		public void RemoveFields(string name)
		{
			foreach (DocumentField field in _Named(name))
			{
				fields.Remove(field);
			}
		}

		/// <summary>The fields in the order added.</summary>
		public IEnumerator GetEnumerator()
		{
			return fields.GetEnumerator();
		}

		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// The engine's document: Hidden fields are not stored, and Searchable, Query, OrderBy and
		/// INDEX fields are indexed.
		/// </summary>
		internal Document _Document
		{
			get
			{
				FieldAttributes indexed = FieldAttributes.Searchable | FieldAttributes.Query | FieldAttributes.OrderBy | FieldAttributes.INDEX;
				Document document = new Document();
				foreach (DocumentField field in fields)
				{
					document.Add(new Field(field.name, field.value,
						(field.attributes & FieldAttributes.Hidden) == 0, (field.attributes & indexed) != 0));
				}
				return document;
			}
		}

		internal ArrayList _Named(string name)
		{
			ArrayList named = new ArrayList();
			foreach (DocumentField field in fields)
			{
				if (field.name == name)
				{
					named.Add(field);
				}
			}
			return named;
		}

		internal static DocumentField[] _ToArray(ArrayList list)
		{
			return list.Count == 0 ? null : (DocumentField[])list.ToArray(typeof(DocumentField));
		}

		#endregion
	}
}
