/*
 * Runs one card sale on a payment terminal attached to a serial port and reports the result back
 * through the window's Tag and AppSession.CurrentOCBCTransaction. The amount constructor opens the
 * port and sends the sale request at once. Requests are hex text turned into bytes, and incoming
 * bytes are turned back into spaced hex text. Until an ACK arrives, each reply is matched against
 * ACK/NACK and the request may be resent. After the ACK, chunks are collected until the ETX marker
 * appears, then the LRC is checked, answered with ACK or NACK, and an approved code stores the
 * transaction and closes the window. All displayed text is also gathered into a log that ClosePort
 * appends to a daily file in the temp folder.
 */
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Entities.OCBCHelper;
using MINOLIA.PrideRa.POSFB.Constants;
using MINOLIA.PrideRa.POSFB.OCBC;
using MINOLIA.PrideRa.Utilities;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using System.IO;
using System.Windows.Threading;

namespace MINOLIA.PrideRa.POSFB.OCBC
{
    /// <summary>
    /// Interaction logic for OCBCTerminal.xaml
    /// </summary>
    public partial class OCBCTerminal : Window
    {
        private int Timeout { get; set; }

        /// <summary>
        /// Number of request resends still allowed after a non-ACK reply; SendData sets it to 2 and
        /// comPort_DataReceived counts it down.
        /// </summary>
        private int Retries { get; set; }

        /// <summary>
        /// A single port object is reused for every attempt; OpenPort closes and reconfigures it
        /// each time it runs.
        /// </summary>
        private SerialPort comPort = new SerialPort();

        /// <summary>
        /// Hex text of everything received after the ACK; a frame can arrive over several
        /// DataReceived events, so it grows until the ETX marker shows up.
        /// </summary>
        private string ResponseMessage = string.Empty;
        /// <summary>
        /// Hex text of the last sale request, later stored in the response's DeviceRequest.
        /// </summary>
        private string RequestMessage = string.Empty;

        /// <summary>
        /// Gathers every DisplayData message until SaveTerminalLogToFile writes it out and clears
        /// it.
        /// </summary>
        private string LogMessage = string.Empty;

        private OCBCTransactionRequest request;
        /// <summary>
        /// Decides how comPort_DataReceived treats incoming bytes: false means it expects ACK/NACK,
        /// true means it collects response data.
        /// </summary>
        private bool IsAckReceived = false;
        private bool ACKResult = false;
        private decimal Amount;

        public OCBCTerminal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tag starts false and becomes true only when a transaction is stored. SendData runs here,
        /// so the request is sent before the window is shown.
        /// </summary>
        public OCBCTerminal(decimal amount)
        {
            InitializeComponent();
            Tag = false;
            Amount = amount;
            SendData();
        }

        #region Events

        /// <summary>
        /// Retry restarts the whole exchange: port reopened, state reset and request resent.
        /// </summary>
        private void btnRetry_Click(object sender, RoutedEventArgs e)
        {
            this.SendData();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.ClosePort();
            this.Close();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends Data to terminal
        /// </summary>
        private void SendData()
        {
            // Per-attempt state is reset so a retry starts with fresh ACK state, two resends and
            // empty buffers.
            txtDisplayWindow.Text = string.Empty;
            RequestMessage = ResponseMessage = string.Empty;
            Retries = 2;
            IsAckReceived = false;
            ACKResult = false;
            btnRetry.IsEnabled = false;

            // If opening fails, the error is displayed and WriteData tries once more to open the
            // port before writing.
            this.OpenPort();

            DisplayData(MessageType.Information, string.Format("-------------{0}------------------{1}", "Started at " + DateTime.Now.ToString(), Environment.NewLine));
            request = new OCBCTransactionRequest()
            {
                TransactionType = TransactionType.Sale,
                ReceiptNumber = AppSession.CurrentOrders.OrderNumber,
                Amount = Amount,
                TerminalRefNo = 0,
                Currency = "SGD"
            };
            // The request's text must be hex digit pairs (spaces allowed), because WriteData
            // passes it through HexToByte.
            RequestMessage = request.ToString();
            this.WriteData(RequestMessage);
            DisplayData(MessageType.Information, "Sent Request at " + DateTime.Now + Environment.NewLine + RequestMessage + Environment.NewLine);
        }

        /// <summary>
        /// Opens port for communication
        /// </summary>
        /// <returns></returns>
        public bool OpenPort()
        {
            try
            {
                // The port must be closed before its settings are reapplied; SerialPort rejects a
                // PortName change on an open port.
                if (comPort.IsOpen)
                    comPort.Close();

                // Settings are strings from AppSession. A bad number or enum name makes Parse
                // throw, which is caught below, displayed, and returns false.
                comPort.BaudRate = int.Parse(AppSession.OCBCTerminalBaudRate);
                comPort.DataBits = int.Parse(AppSession.OCBCTerminalDataBits);
                comPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), AppSession.OCBCTerminalStopBits);
                comPort.Parity = (Parity)Enum.Parse(typeof(Parity), AppSession.OCBCTerminalParity);
                comPort.PortName = AppSession.OCBCTerminalPortName;
                comPort.Handshake = Handshake.None;
                comPort.ReadTimeout = 2000;
                comPort.WriteTimeout = 2000;

                comPort.Open();
                // Removing the handler before adding it keeps a single subscription, although
                // OpenPort runs on every send and retry.
                comPort.DataReceived -= comPort_DataReceived;
                comPort.DataReceived += comPort_DataReceived;
                DisplayData(MessageType.Information, "Port opened at " + DateTime.Now + Environment.NewLine);

                return true;
            }
            catch (Exception ex)
            {
                DisplayData(MessageType.Error, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Closes port
        /// </summary>
        /// <returns></returns>
        public bool ClosePort()
        {
            try
            {
                if (comPort.IsOpen)
                {
                    // The handler is detached before closing so no further reads run against the
                    // closed port.
                    comPort.DataReceived -= comPort_DataReceived;
                    comPort.Close();
                }
                DisplayData(MessageType.Information, "Port Closed at " + DateTime.Now + Environment.NewLine);
                DisplayData(MessageType.Information, string.Format("-------------{0}------------------{1}", "Ended at " + DateTime.Now.ToString(), Environment.NewLine));
                // Every ClosePort, including the one inside SendAcknowledgement, appends the log
                // gathered so far.
                SaveTerminalLogToFile();
                return true;
            }
            catch (Exception ex)
            {
                DisplayData(MessageType.Error, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Flushes Buffer for communication port
        /// </summary>
        public void FlushBuffer()
        {
            // Both discards need an open port; ClosePort runs only after them.
            comPort.DiscardInBuffer();
            comPort.DiscardOutBuffer();
            this.ClosePort();
        }

        /// <summary>
        /// Writes data to port
        /// </summary>
        /// <param name="msg"></param>
        public void WriteData(string msg)
        {
            // The hex text is converted before the open check, so malformed text throws before the
            // port is touched.
            byte[] data = HexToByte(msg);
            if (!comPort.IsOpen)
                OpenPort();

            if (comPort.IsOpen)
                comPort.Write(data, 0, data.Length);
            else
                DisplayData(MessageType.Error, "Error in sending message to the Terminal. Try retry again or use Manual transaction.");
        }

        /// <summary>
        /// Compares the trimmed hex text with the string values of ACK and NACK; anything else
        /// gives None. Only an ACK sets IsAckReceived, so NACK and None both leave the caller in
        /// ACK-waiting mode.
        /// </summary>
        private TwoStepProtocol WaitForResponse(string acknowledgement)
        {
            TwoStepProtocol response = TwoStepProtocol.None;
            if (acknowledgement.Trim().Equals(StringValueAttribute.GetStringValue(TwoStepProtocol.ACK)))
            {
                DisplayData(MessageType.Response, "Tml Reply ACK at " + DateTime.Now + Environment.NewLine);
                response = TwoStepProtocol.ACK;
                IsAckReceived = true;
            }
            else if (acknowledgement.Trim().Equals(StringValueAttribute.GetStringValue(TwoStepProtocol.NACK)))
            {
                DisplayData(MessageType.Response, "Tml Reply NACK at " + DateTime.Now + Environment.NewLine);
                response = TwoStepProtocol.NACK;
            }
            return response;
        }

        /// <summary>
        /// After the final ACK the port is closed, which also writes the log file.
        /// </summary>
        private void SendAcknowledgement()
        {
            this.WriteData(StringValueAttribute.GetStringValue(TwoStepProtocol.ACK));
            this.ClosePort();
        }

        private void SendNegativeAcknowledgement()
        {
            // Clearing the buffer lets the terminal's resent frame start from empty. IsAckReceived
            // stays true and the port stays open, so the next bytes are collected as a response.
            this.ResponseMessage = string.Empty;
            this.WriteData(StringValueAttribute.GetStringValue(TwoStepProtocol.NACK));
        }

        #endregion

        #region Hooked Events

        /// <summary>
        /// SerialPort raises this on a worker thread, not the UI thread, which is why every screen
        /// update below goes through a Dispatcher.
        /// </summary>
        private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int bytes = comPort.BytesToRead;
            byte[] buffer = new byte[bytes];
            comPort.Read(buffer, 0, bytes);
            // Each byte becomes two uppercase hex digits and a space, e.g. a single byte 0x06
            // gives "06 ". The comparisons trim that trailing space.
            string msg = ByteToHex(buffer);

            if (!IsAckReceived)
            {
                ACKResult = WaitForResponse(msg) == TwoStepProtocol.ACK ? true : false;
                // Any other reply resends the request once; the terminal's next reply is checked
                // when it arrives.
                if (!ACKResult && Retries > 0)
                {
                    Retries--;
                    WriteData(request.ToString());
                }
            }
            else
            {
                ResponseMessage += msg;
                // Completion is detected when the ETX's hex text appears anywhere in the collected
                // text, not only at its end.
                if (ResponseMessage.Trim().Contains(StringValueAttribute.GetStringValue(TwoStepProtocol.ETX)))
                {
                    //Process resposne
                    ProcessResponseToTransactionResult();
                }
            }
        }

        #endregion


        #region Private Methods 

        /// <summary>
        /// Displays data on message window
        /// </summary>
        /// <param name="type"></param>
        /// <param name="msg"></param>
        void DisplayData(MessageType type, string msg)
        {
            // The log is appended on the calling thread at once. The three UI updates are queued
            // to the UI thread and run there in order: append text, move caret, scroll.
            LogMessage += msg;
            txtDisplayWindow.Dispatcher.BeginInvoke(new Action(delegate
            {
                txtDisplayWindow.Text += msg;
            }));
            txtDisplayWindow.Dispatcher.BeginInvoke(new Action(delegate
            {
                txtDisplayWindow.CaretIndex = txtDisplayWindow.Text.Length;
            }));

            txtDisplayWindow.Dispatcher.BeginInvoke(new Action(delegate
            {
                txtDisplayWindow.ScrollToEnd();
            }));
        }

        private void SaveTerminalLogToFile()
        {
            // One file per calendar day in the temp folder; AppendText creates it if it does not
            // exist yet.
            using (StreamWriter outputFile = File.AppendText(System.IO.Path.GetTempPath() + "OCBClog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"))
            {
                outputFile.WriteLine(LogMessage);
            }
            LogMessage = string.Empty;
        }

        /// <summary>
        /// Processes Response message from OCBC terminal
        /// </summary>
        private void ProcessResponseToTransactionResult()
        {
            if (!string.IsNullOrEmpty(ResponseMessage))
            {
                DisplayData(MessageType.Response, "Received Response at " + DateTime.Now + Environment.NewLine + ResponseMessage + Environment.NewLine);
                OCBCTransactionResponse response = 
                    new OCBCTransactionResponse 
                    {  UniqueID = Guid.NewGuid(), IsActive = true, AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID, DeviceRequest = RequestMessage, DeviceResponse = ResponseMessage };
                DisplayData(MessageType.Response, "Verifying LRC at " + DateTime.Now + Environment.NewLine);
                // ProcessResponseString runs only when the LRC matches, and only after the ACK is
                // written and the port closed.
                if (response.VerifyLRC())
                {
                    DisplayData(MessageType.Response, "Sending ACK at " + DateTime.Now + Environment.NewLine);
                    SendAcknowledgement();
                    response.ProcessResponseString();
                }
                else
                {
                    DisplayData(MessageType.Response, "Sending NACK at " + DateTime.Now + Environment.NewLine);
                    SendNegativeAcknowledgement();
                }

                if (response.ResponseCode.Equals(StringValueAttribute.GetStringValue(TransactionType.Approved)))
                {
                    Action d = new Action(() =>
                    {
                        AppSession.CurrentOCBCTransaction = response;
                        Tag = true;
                        Close();
                    });
                    // Runs on the serial thread, so storing the result, setting Tag and closing
                    // are marshalled to the UI thread at Send priority.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, d);
                }
                else
                {
                    // RC07 is the fallback whenever "RC" plus the response code is not an enum
                    // name, because Enum.Parse throws and the catch swallows it. For example, code
                    // "51" gives "RC51" only if that name exists.
                    OCBCReponseCode code = OCBCReponseCode.RC07;
                    try
                    {
                        code = (OCBCReponseCode)Enum.Parse(typeof(OCBCReponseCode), "RC" + response.ResponseCode);
                    }
                    catch
                    { }

                    string errormessage = StringValueAttribute.GetStringValue(code);
                    // Retry is re-enabled on the UI thread so the cashier can start a new
                    // exchange.
                    btnRetry.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        btnRetry.IsEnabled = true;
                    }));

                    App.ShowErrorMessageBox("Transaction Declined please try again." + Environment.NewLine + errormessage, "OCBC Terminal Response");
                }
            }
        }

        /// <summary>
        /// Converts Hex to Byte
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public byte[] HexToByte(string msg)
        {
            // Spaces are removed, then each digit pair is parsed in base 16, e.g. "06 15 " becomes
            // "0615" and then {0x06, 0x15}. An odd digit count makes the last Substring throw.
            msg = msg.Replace(" ", "");
            byte[] comBuffer = new byte[msg.Length / 2];
            for (int i = 0; i < msg.Length; i += 2)
                comBuffer[i / 2] = Convert.ToByte(msg.Substring(i, 2), 16);
            return comBuffer;
        }

        /// <summary>
        /// Converts Bytes to Hex
        /// </summary>
        /// <param name="comByte"></param>
        /// <returns></returns>
        public string ByteToHex(byte[] comByte)
        {
            // Capacity allows three characters per byte. Convert.ToString(10, 16) gives "a", which
            // is padded to "0a " and upper-cased to "0A ".
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            return builder.ToString().ToUpper();
        }

        #endregion

        /// <summary>
        /// Switches to manual entry: OK is enabled, Retry is disabled and the reference box is
        /// outlined in red to draw attention to it.
        /// </summary>
        private void btnManual_Click_1(object sender, RoutedEventArgs e)
        {
            btnOK.IsEnabled = true;
            btnRetry.IsEnabled = false;
            txtRefNumber.BorderThickness = new Thickness(1);
            txtRefNumber.BorderBrush = System.Windows.Media.Brushes.Red;
        }

        /// <summary>
        /// Records an approved sale without any terminal exchange, using the window's amount and
        /// the typed reference. A reference is required first, then Tag is set and the port is
        /// closed.
        /// </summary>
        private void btnOK_Click_1(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtRefNumber.Text))
            {
                App.ShowMessageBox("Please enter Reference Number once the transaction is complete", "PrideRa");
                return;
            }

            OCBCTransactionResponse response =
                    new OCBCTransactionResponse
                    {

                        UniqueID = Guid.NewGuid(),
                        IsActive = true,
                        AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID,
                        DeviceRequest = "Manual Request",
                        DeviceResponse = string.Empty,
                        NetAmount = Amount,
                        ECRReferenceNo = txtRefNumber.Text.Trim(),
                        ResponseType = TransactionType.SaleResponse,
                        ResponseCode = StringValueAttribute.GetStringValue(TransactionType.Approved)
                    };

            AppSession.CurrentOCBCTransaction = response;
            Tag = true;
            this.ClosePort();
            Close();
        }
    }
}
