using System;

namespace MINOLIA.PrideRa.POSRetail.Controls.Loading
{
    /// <summary>
    /// How an operation run by ProgressDialog ended.
    /// </summary>
    public class ProgressDialogResult
    {
        public bool OperationFailed { get { return Error != null; } }
        public Exception Error { get; set; }
    }
}
