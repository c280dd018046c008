/*
 * Carries one HTTP call's outcome as WebHelper fills it: success flag, response text, numeric
 * status code and status description.
 */
using System.Text;

namespace Mitevex.His.Common.Functional.Unit.NetworkTool.Models {
    public class Result {
        public bool Success {
            get;
            set;
        }
        public StringBuilder Response {
            get;
            set;
        }

        public int StatusCode {
            get;
            set;
        }

        public StringBuilder StatusDescription {
            get;
            set;
        }
    }
}
