/*
 * Pairs a session key with an error record; IsError reports failure only when the error code is
 * above zero.
 */
namespace Zenlavo.CardConnectApi {
    public class ConnectBoltServerResponse {
        public string SessionKey { get; private set; }
        public ErrorResponse ErrorResponse { get; private set; }

        public bool IsError {
            get {
                var retVal =
                    false;
                // The default ErrorResponse has code -1, so a response built without an error, or
                // with a null one, reads as success. A code of 0 is also treated as success.
                if(ErrorResponse.errorCode > 0) {
                    retVal =
                        true;
                }
                return retVal;
            }
        }

        public ConnectBoltServerResponse() {
            this.SessionKey = "";
            this.ErrorResponse = new ErrorResponse();
        }
        public ConnectBoltServerResponse(string sessionkey, ErrorResponse error) : this() {
            this.SessionKey = sessionkey;
            if(error != null) {
                this.ErrorResponse = error;
            }
        }
    }
}
