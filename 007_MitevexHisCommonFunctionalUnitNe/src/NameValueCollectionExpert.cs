/*
 * Adds to NameValueCollection a ToString that writes the entries as key=value pairs joined by '&'.
 * Every constructor passes its arguments straight to the base class.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Runtime.Serialization;

namespace Mitevex.His.Common.Functional.Unit.NetworkTool {
    /// <summary>
    /// NameValue集合处理方法
    /// </summary>
    public class NameValueCollectionExpert : NameValueCollection {
        public NameValueCollectionExpert()
            : base() {
        }

        public NameValueCollectionExpert(IEqualityComparer equalityComparer)
            : base(equalityComparer) {
        }

        public NameValueCollectionExpert(int capacity)
            : base(capacity) {
        }

        public NameValueCollectionExpert(NameValueCollection col)
            : base(col) {
        }

        public NameValueCollectionExpert(int capacity, NameValueCollection col)
            : base(capacity, col) {
        }

        public NameValueCollectionExpert(int capacity, IEqualityComparer equalityComparer)
            : base(capacity, equalityComparer) {
        }

        protected NameValueCollectionExpert(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            // Values are written as the indexer returns them, without URL encoding. A key with
            // several values prints them comma-joined, so {a:1, b:[2,3]} gives "a=1&b=2,3". An
            // empty collection gives an empty string.
            foreach (string key in this.AllKeys) {
                // The separator goes before every pair except the first.
                if(sb.Length > 0) {
                    sb.AppendFormat("&");
                }
                sb.AppendFormat("{0}={1}", key, this[key]);
            }
            return sb.ToString();
        }
    }
}
