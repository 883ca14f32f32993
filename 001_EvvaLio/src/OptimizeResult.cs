/*
 * Carries the outcome of an optimize call as a success flag, an error category and a message.
 * Success is independent of the other two fields.
 */
namespace EvvaLio
{
    class OptimizeResult
    {
        public enum Error
        {
            None,
            Login,
            Uknown
        }

        private Error _errorCode;
        public bool Success { get; set; }
        public Error ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                _errorCode = value;
            }
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
                // For example, with ErrorCode at None, setting the message "timeout" makes the
                // code Uknown, while " " or null leaves it at None. A code assigned later still
                // wins, and clearing the message never resets the code.
                if(!string.IsNullOrWhiteSpace(value) && ErrorCode == Error.None)
                {
                    ErrorCode = Error.Uknown;
                }
            }
        }
    }
}
