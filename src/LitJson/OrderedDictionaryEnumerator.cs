/*
 * Adapts a generic enumerator of string-to-JsonData pairs to the non-generic IDictionaryEnumerator
 * interface, so callers reading DictionaryEntry, Key and Value see the wrapped sequence in its own
 * order. Every member reads or advances the wrapped enumerator directly, so MoveNext must return
 * true before any value is read.
 */
using System.Collections;
using System.Collections.Generic;

namespace LitJson
{
	class OrderedDictionaryEnumerator : IDictionaryEnumerator
	{
		IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;

		public object Current {
			get { return Entry; }
		}

		public DictionaryEntry Entry {
			get {
				KeyValuePair<string, JsonData> curr = list_enumerator.Current;
				return new DictionaryEntry (curr.Key, curr.Value);
			}
		}

		public object Key {
			get { return list_enumerator.Current.Key; }
		}

		public bool MoveNext ()
		{
			return list_enumerator.MoveNext ();
		}

		public void Reset ()
		{
			list_enumerator.Reset ();
		}

		public object Value {
			get { return list_enumerator.Current.Value; }
		}

		public OrderedDictionaryEnumerator (IEnumerator<KeyValuePair<string, JsonData>> enumerator)
		{
			list_enumerator = enumerator;
		}
	}
}
