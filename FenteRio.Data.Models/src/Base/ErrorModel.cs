/*
 * Copies a .NET Exception into a plain object: string members, a key/value array and a nested copy
 * of its inner exception. This lets it be serialized and rebuilt without the Exception type. The
 * converting constructor fills every member at once, while the parameterless constructor and the
 * setters let a serializer fill it member by member.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace ErrorModel
    {
        public class SerializableException
        {
            private String _helpLink = "";
            private String _message = "";
            private String _source = "";
            private String _stackTrace = "";
            private KeyValuePair<Object, Object>[] _data;
            private SerializableException _innerException;

            public SerializableException() { }
            /// <summary>
            /// A null pException throws NullReferenceException, because InitializeException reads
            /// pException.Data first.
            /// </summary>
            public SerializableException(Exception pException)
            {
                this.InitializeException(pException);
            }

            public SerializableException InnerException
            {
                get { return this._innerException; }
                set { this._innerException = value; }
            }

            /// <summary>
            /// Never returns null. When _data is unset, as after the parameterless constructor, it
            /// returns a new empty array.
            /// </summary>
            public KeyValuePair<Object, Object>[] Data
            {
                get { return (this._data ?? new KeyValuePair<Object, Object>[] { }); }
                set { this._data = value; }
            }
            public String HelpLink
            {
                get { return this._helpLink; }
                set { this._helpLink = value; }
            }
            public String Message
            {
                get { return this._message; }
                set { this._message = value; }
            }
            public String Source
            {
                get { return this._source; }
                set { this._source = value; }
            }
            public String StackTrace
            {
                get { return this._stackTrace; }
                set { this._stackTrace = value; }
            }


            /// <summary>
            /// Recurses through the constructor, so an exception with two nested inner exceptions
            /// yields three linked objects. Null members become empty strings; StackTrace, for
            /// example, is null for an exception that was never thrown.
            /// </summary>
            private void InitializeException(Exception pException)
            {
                this.SetData(pException.Data);

                if (pException.InnerException != null)
                    this._innerException = new SerializableException(pException.InnerException);

                this._helpLink = pException.HelpLink ?? String.Empty;
                this._message = pException.Message ?? String.Empty;
                this._source = pException.Source ?? String.Empty;
                this._stackTrace = pException.StackTrace ?? String.Empty;
            }

            /// <summary>
            /// Starts from an empty array so _data is never left null. It then copies each Data
            /// entry through a DictionaryEntry array into key/value pairs, in the collection's
            /// enumeration order.
            /// </summary>
            private void SetData(ICollection pCollection)
            {
                this._data = new KeyValuePair<Object, Object>[] { };
                if (pCollection != null && pCollection.Count > 0)
                {
                    var entries = new DictionaryEntry[pCollection.Count];
                    pCollection.CopyTo(entries, 0);
                    this._data = new KeyValuePair<Object, Object>[entries.Length];
                    for (int i = 0; i < entries.Length; i++)
                        this._data[i] = new KeyValuePair<Object, Object>(entries[i].Key, entries[i].Value);
                }
            }
        }
    }
}
