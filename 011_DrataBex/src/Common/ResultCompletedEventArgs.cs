namespace DrataBex.Common {
    
    
    /// <summary>
    /// What the portal's own SOAP proxies (WSCust, WSPayByCC) hand to a method's Completed event: the
    /// reply of the call as its Result, or the error or cancellation of the call.
    /// </summary>
    public abstract class ResultCompletedEventArgs<T> : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        protected ResultCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public T Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((T)(this.results[0]));
            }
        }
    }
}
