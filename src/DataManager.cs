using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace NorberoEngine
{
	/// <summary>
	/// Reads the tables stored as Resources/Tables/&lt;table id&gt;.txt: tab-separated, a header line of
	/// field names, the row id in the first column. Each table is parsed once and kept.
	/// </summary>
	public class DataManager : Singleton<DataManager>
	{
		private Dictionary<int, string[]> headers = new Dictionary<int, string[]> ();
		private Dictionary<int, Dictionary<int, string[]>> tables = new Dictionary<int, Dictionary<int, string[]>> ();

		/// <summary>
		/// Returns a new T with its public fields or properties filled from the columns of the same
		/// name, or null when the table or the row does not exist. Columns without a member are skipped.
		/// </summary>
		public T GetModel<T> (int tableId, int id) where T : new()
		{
			Dictionary<int, string[]> rows = GetTable (tableId);
			string[] cells;
			if (rows == null || !rows.TryGetValue (id, out cells))
				return default(T);
			string[] header = headers [tableId];
			object model = new T ();
			for (int i = 0; i < header.Length && i < cells.Length; i++) {
				FieldInfo field = typeof(T).GetField (header [i]);
				PropertyInfo property = field == null ? typeof(T).GetProperty (header [i]) : null;
				Type type = field != null ? field.FieldType : property != null && property.CanWrite ? property.PropertyType : null;
				if (type == null || (cells [i].Length == 0 && type != typeof(string)))
					continue;
				object value = ToValue (cells [i], type);
				if (field != null)
					field.SetValue (model, value);
				else
					property.SetValue (model, value);
			}
			return (T)model;
		}

		private Dictionary<int, string[]> GetTable (int tableId)
		{
			Dictionary<int, string[]> rows;
			if (tables.TryGetValue (tableId, out rows))
				return rows;
			TextAsset asset = Resources.Load<TextAsset> ("Tables/" + tableId);
			if (asset == null) {
				Debug.LogError ("table not found: " + tableId);
				return null;
			}
			rows = new Dictionary<int, string[]> ();
			foreach (string line in asset.text.Split ('\n')) {
				string text = line.TrimEnd ('\r');
				if (text.Length == 0)
					continue;
				string[] cells = text.Split ('\t');
				if (!headers.ContainsKey (tableId))
					headers [tableId] = cells;
				else
					rows [int.Parse (cells [0])] = cells;
			}
			tables [tableId] = rows;
			return rows;
		}

		private static object ToValue (string text, Type type)
		{
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.Parse (type, text, true);
			if (type == typeof(bool))
				return text == "1" || text.Equals ("true", StringComparison.OrdinalIgnoreCase);
			return Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
		}
	}
}
