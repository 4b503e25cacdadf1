#region Header
/**
 * OrderedDictionaryEnumerator.cs
 *   IEnumerator wrapper for the object returned by OrderedDictionary.GetEnumerator()
 **/
#endregion


using System.Collections;
using System.Collections.Generic;


namespace LitJson
{
	/// <summary>
	/// Adapts a generic enumerator over string-keyed JsonData pairs to IDictionaryEnumerator, and
	/// every move or reset is delegated to it.
	/// </summary>
	internal class OrderedDictionaryEnumerator: IEnumerator, IDictionaryEnumerator
	{
		IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;

		
		public object Current
		{
			// Current returns the boxed DictionaryEntry, so non-generic callers get both key and
			// value.
			get { return Entry; }
		}

		public System.Collections.DictionaryEntry Entry
		{
			get
			{
				// All accessors read the wrapped enumerator's current pair, so they are meaningful
				// only after MoveNext has returned true.
				KeyValuePair<string, JsonData> curr = list_enumerator.Current;
				return new DictionaryEntry (curr.Key, curr.Value);
			}
		}

		public object Key
		{
			get { return list_enumerator.Current.Key; }
		}

		public object Value
		{
			get { return list_enumerator.Current.Value; }
		}

		public OrderedDictionaryEnumerator (IEnumerator<KeyValuePair<string, JsonData>> enumerator)
		{
			list_enumerator = enumerator;
		}

		public bool MoveNext ()
		{
			return list_enumerator.MoveNext ();
		}

		public void Reset ()
		{
			list_enumerator.Reset ();
		}
	}
}
