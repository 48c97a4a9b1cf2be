/*
 * Takes a card payment for a given amount through a payment terminal on a serial port, with a
 * manual fallback in which the cashier types a reference number. Pay opens the port and sends a
 * request as hex text. It also starts a timer that sends the request again, up to three times,
 * while no reply has arrived. Replies arrive on the serial thread and are turned into hex text.
 * DisplayData handles them on the Dispatcher: it waits for an acknowledgement, gathers the
 * response until an end marker and check byte, checks it, then answers with an acknowledgement or
 * a rejection. The attempt counter and the flags hold the state between these steps, and are reset
 * after a timeout or a finished response. The outcome reaches the caller through Tag and
 * AppSession.CurrentNETSTransaction.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Timers;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MINOLIA.PrideRa.Entities.NETSHelper;
using MINOLIA.PrideRa.Utilities;
using System.Windows.Markup;
using System.ComponentModel;
using System.Windows.Threading;
using MINOLIA.PrideRa.POSFB.Constants;

namespace MINOLIA.PrideRa.POSFB.NETS
{
    /// <summary>
    /// Interaction logic for NETSTerminal.xaml
    /// </summary>
    public partial class NETSTerminal : Window
    {
        #region Private Members
        /// <summary>
        /// Text of every chunk passed to DisplayData while attempts remain, incoming or port
        /// status; cleared after a finished response or a timeout, and returned by WriteData.
        /// </summary>
        public string ReturnMessage = string.Empty;
        /// <summary>
        /// Last request sent, kept so AssimilateMessage can store it next to the response.
        /// </summary>
        public string RequestMessage = string.Empty;
        /// <summary>
        /// Hex text of the response gathered after the acknowledgement, up to and including the
        /// check byte.
        /// </summary>
        public string ResponseMessage = string.Empty;
        /// <summary>
        /// Counts resends made by the timer or after a negative acknowledgement; at 3 the timer
        /// stops resending and DisplayData turns away further data.
        /// </summary>
        private int ExecCount = 0; 
        /// <summary>
        /// Once set, incoming chunks are no longer searched for control characters and are treated
        /// as response data.
        /// </summary>
        private bool ReceivedAck = false;
        /// <summary>
        /// Set by any incoming chunk and cleared by a negative acknowledgement; the timer resends
        /// only while it is false.
        /// </summary>
        private bool ResponseReceived = false;
        /// <summary>
        /// WinForms timer; its Tick runs on the thread that started it, here the UI thread in
        /// btnPay_Click.
        /// </summary>
        private System.Windows.Forms.Timer WindowTimer;
        /// <summary>
        /// Kept so every resend uses the type chosen when Pay was pressed.
        /// </summary>
        private TransactionType CurrentType;
        // Create the serial port with basic settings
        private SerialPort comPort = new SerialPort();

        /// <summary>
        /// Set once by the constructor and used in every request and in a manual entry.
        /// </summary>
        private decimal _Amount;
        #endregion

        #region Ctors
        public NETSTerminal(decimal Amount)
        {
            InitializeComponent();
            // Tag carries the result to the caller; it stays false unless a payment is approved,
            // so closing the window any other way reports no payment.
            Tag = false;
            ClosePort();
            _Amount = Amount;

            // Created but not started; InitTimer replaces it when Pay is pressed.
            WindowTimer = new System.Windows.Forms.Timer();
        }
        #endregion

        #region Private Methods
        private void window_closing(object sender, CancelEventArgs e)
        {
            try
            {
                // The port close is queued, so it runs after this closing handler has returned.
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    comPort.Close();
                }));
            }
            catch (Exception ex)
            {
                return;
            }
        }

        public void InitTimer()
        {
            // Disposes any earlier timer, so pressing Pay again does not leave two timers
            // resending.
            WindowTimer?.Dispose();
            WindowTimer = new System.Windows.Forms.Timer();
            WindowTimer.Tick += new EventHandler(WindowTimer_Tick);
            // Without negative acknowledgements, the request goes out at most four times, once
            // from Pay and three times from ticks. The timeout message follows on the next tick.
            WindowTimer.Interval = AppSession.NETSTimeout; // in miliseconds
            WindowTimer.Start();
        }


        private void WindowTimer_Tick(object sender, EventArgs e)
        {
            // Ticks do nothing while a reply is being handled, because ResponseReceived is true.
            if (!ResponseReceived && ExecCount < 3)
            {
                ExecCount++;
                SendRequest(CurrentType);
            }
            else if (ExecCount >= 3)
            {
                // Removal matches on target and method, so this detaches the handler that
                // InitTimer added; the timer keeps running but no longer does anything.
                WindowTimer.Tick -= new EventHandler(WindowTimer_Tick);
                if (!ResponseReceived)
                {
                    App.ShowErrorMessageBox("Request Timed Out. Please try again", "PrideRa");

                    ClosePort();
                    btnManual.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        btnManual.IsEnabled = true;
                    }));
                    btnPay.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        btnPay.IsEnabled = true;
                    }));

                    // Reset so that a new Pay press starts again from zero attempts.
                    ExecCount = 0;
                    ReturnMessage = string.Empty;
                    ReceivedAck = false;
                    ResponseReceived = false;
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Disposing the timer stops the resends once the window is gone.
                WindowTimer.Dispose();
                ClosePort();
                // False tells the caller that no payment was made.
                this.Tag = false;
                Close();
            }
            catch (Exception ex)
            {
                App.ShowErrorMessageBox("Transaction Failed! Please try again", "PrideRa");
                this.Dispatcher.BeginInvoke((Action)(() => { Close(); }));
            }
        }

        private void btnPay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both buttons stay disabled until a timeout, a decline, the attempt limit or an
                // error enables them again.
                btnPay.Dispatcher.BeginInvoke((Action)(() => { btnPay.IsEnabled = false; }));
                btnManual.Dispatcher.BeginInvoke((Action)(() => { btnManual.IsEnabled = false; }));
                OpenPort();
                // The tap option (rbContactless) sends a Normal request; the other option sends
                // Manual.
                if (rbContactless.IsChecked.Value)
                    CurrentType = TransactionType.Normal;
                else
                    CurrentType = TransactionType.Manual;
                // OpenPort's result isn't checked here; if the port is still closed, WriteData
                // tries to open it again before writing.
                SendRequest(CurrentType);
            }
            catch (Exception ex)
            {
                // Only the manual button is enabled again here; Pay stays disabled.
                btnManual.IsEnabled = true;
                SaveTerminalLogToFile(ex);
                App.ShowErrorMessageBox(ex.Message, "PrideRa");
                this.Dispatcher.BeginInvoke((Action)(() => { comPort.Close(); }));
            }
            finally
            {
                // Runs whether or not the send succeeded, so the retry timer always starts after
                // Pay.
                InitTimer();
            }
        }

        private void btnTapClick(object sender, RoutedEventArgs e)
        {
            // This handler and btnNormalClick keep exactly one of the two options checked.
            rbContactless.IsChecked = true;
            rbNormalSales.IsChecked = false;
        }

        private void btnNormalClick(object sender, RoutedEventArgs e)
        {
            rbNormalSales.IsChecked = true;
            rbContactless.IsChecked = false;
        }
        #endregion

        #region NETS Logic
        private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                //Determine how many bytes have been read from the serial port
                int bytes = comPort.BytesToRead;
                // DataReceived runs on a secondary thread, and one reply can arrive in several
                // chunks. Each chunk is passed on as hex text and put back together in
                // DisplayData, which is queued on the window's Dispatcher, where the retry timer
                // also ticks, so the two never change the attempt counters at once.
                byte[] buffer = new byte[bytes];

                //Read the number of bytes from the serial port
                comPort.Read(buffer, 0, bytes);

                // Each byte becomes two hex digits and a space, as ByteToHex builds them.
                string hex = ByteToHex(buffer);
                this.Dispatcher.BeginInvoke((Action)(() => DisplayData(MessageType.Incoming, hex)));
            }
            catch (Exception ex)
            {
                // On a read error the port is closed from the Dispatcher and the chunk is dropped.
                this.Dispatcher.BeginInvoke((Action)(() => { comPort.Close(); }));
            }
        }

        public string WriteData(string msg)
        {
            byte[] comByte;
            try
            {
                // msg must be hex text; HexToByte ignores spaces.
                comByte = HexToByte(msg);
                // A closed port is opened again with the settings from AppSession.
                if (!comPort.IsOpen)
                    OpenPort();
                comPort.Write(comByte, 0, comByte.Length);
            }
            catch (Exception ex)
            {
                App.ShowErrorMessageBox("Transaction Failed! Please try again", "PrideRa");
                this.Dispatcher.BeginInvoke((Action)(() => { Close(); }));
            }
            // Returns the text DisplayData has gathered so far; replies arrive later through
            // DataReceived, so this is not the reply to this write.
            return ReturnMessage;
        }

        private void SendAcknowledgement()
        {
            // The control-character values are converted by HexToByte, so they are held as hex
            // text.
            WriteData(StringValueAttribute.GetStringValue(ControlCharacter.Acknowledgment));
        }

        private void SendNegativeAcknowledgement()
        {
            WriteData(StringValueAttribute.GetStringValue(ControlCharacter.NegativeAcknowledgment));
        }

        private void DisplayData(MessageType type, string msg)
        {
            bool validLRC = false;
            try
            {
                // Once three attempts are used up, any further data ends the payment with a
                // decline message.
                if(ExecCount < 3)
                {
                    ReturnMessage += msg;
                    // Detaching stops resends while this reply is handled; the
                    // negative-acknowledgement and bad-check paths attach the handler again.
                    WindowTimer.Tick -= new EventHandler(WindowTimer_Tick);

                    if (type == MessageType.Incoming)
                    {
                        ResponseReceived = true;
                        // ACK and NAK are recognised only until the first ACK. After that every
                        // chunk is treated as part of the response. The match is on hex text, so
                        // the control-character strings must have the same form as ByteToHex
                        // output. Bytes after the ACK in the same chunk are the start of the
                        // response and are read as such below.
                        if (!ReceivedAck && (msg.Contains(StringValueAttribute.GetStringValue(ControlCharacter.Acknowledgment)) || msg.Contains(StringValueAttribute.GetStringValue(ControlCharacter.NegativeAcknowledgment))))
                        {
                            if (msg.Contains(StringValueAttribute.GetStringValue(ControlCharacter.Acknowledgment)))
                            {
                                ReceivedAck = true;
                                ResponseMessage = string.Empty;
                                // Adding 3 skips the ACK's two hex digits and its trailing space,
                                // so msg keeps only what followed it in the same chunk.
                                msg = msg.Substring(msg.IndexOf(StringValueAttribute.GetStringValue(ControlCharacter.Acknowledgment)) + 3);
                            }
                            else if (msg.Contains(StringValueAttribute.GetStringValue(ControlCharacter.NegativeAcknowledgment)))
                            {
                                // A negative acknowledgement counts as an attempt: the request is
                                // sent again at once and the timer handler is attached again.
                                ResponseReceived = false;
                                SendRequest(CurrentType);
                                WindowTimer.Tick += new EventHandler(WindowTimer_Tick);
                                ExecCount++;
                                ResponseMessage = string.Empty;
                            }

                        }
                        if (ReceivedAck)
                        {
                            validLRC = false;
                            // "03" is looked for in the hex text gathered so far, this chunk
                            // included, as the byte before the last, which is the check byte and
                            // may itself be "03".
                            string received = ResponseMessage + msg;
                            // The last byte starts at Length - 6 + 3, so the byte before it starts
                            // at endIndex. Example: "02 41 42 43 44 03 5A " is 21 characters,
                            // endIndex is 15, the substring is "03", and 15 is above 10, so it
                            // counts as an end marker.
                            int endIndex = received.Length - 6;
                            if (endIndex >= 0 && received.Substring(endIndex, 2) == "03")
                                validLRC = true;
                            if (validLRC)
                            {
                                // The end marker counts only if more than 10 characters come
                                // before it, which is at least 4 bytes at 3 characters each.
                                if (endIndex <= 10)
                                    validLRC = false;
                            }
                            // Without an end marker, the chunk is kept and the next chunk is
                            // awaited.
                            if (!validLRC)
                                ResponseMessage += msg;
                            else
                            {
                                ResponseMessage += msg;

                                // The two hex digits of the last byte, which hold the received
                                // check value.
                                string lrc = ResponseMessage.Substring(endIndex + 3, 2);
                                // Drops the first byte, then cuts after the end marker. For
                                // example, "02 41 42 03 5A " gives "41 42 03".
                                string calculate = ResponseMessage.Substring(3, ResponseMessage.Length - 3);
                                calculate = calculate.Substring(0, endIndex - 3 + 2);
                                // The two values are compared as text, so the computed value's
                                // string form, padded to two characters, must match the received
                                // hex digits exactly.
                                string calculatedLrc = TransactionResponse.CalculateLongitudinalRedundancyCheck(calculate.Trim()).ToString().PadLeft(2, '0');

                                if (lrc.Equals(calculatedLrc))
                                {
                                    // Accepted response: it is acknowledged and processed, then
                                    // the port is closed and resends stop.
                                    SendAcknowledgement();
                                    AssimilateMessage(ResponseMessage);
                                    ClosePort();
                                    WindowTimer.Tick -= new EventHandler(WindowTimer_Tick);
                                }
                                else
                                {
                                    // Rejected: ReceivedAck stays true and the buffer is emptied,
                                    // so the chunks that follow are gathered as a new response.
                                    SendNegativeAcknowledgement();
                                    ResponseMessage = string.Empty;
                                    WindowTimer.Tick += new EventHandler(WindowTimer_Tick);
                                }
                            }
                        }
                    }
                }
                else
                {
                    App.ShowErrorMessageBox("Transaction Declined - Exceeded Max. Number of attempts.", "PrideRa");
                    ClosePort();
                    btnPay.Dispatcher.BeginInvoke((Action)(() => { btnPay.IsEnabled = true; }));
                    btnManual.Dispatcher.BeginInvoke((Action)(() => { btnManual.IsEnabled = true; }));
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any error logs the exception, enables only the manual button, closes the port
                // and queues the window close.
                SaveTerminalLogToFile(ex);
                btnManual.Dispatcher.BeginInvoke((Action)(() => { btnManual.IsEnabled = true; }));
                ClosePort();
                App.ShowErrorMessageBox("Transaction Failed! Please try again", "PrideRa");
                this.Dispatcher.BeginInvoke((Action)(() => { Close(); }));
            }
        }


        /// <summary>
        /// Tag and Close are queued on the Dispatcher, so they run after the reply handling. A Tag of
        /// true tells the caller that payment was approved.
        /// </summary>
        private void AssimilateMessage(string ResponseMessage)
        {
            TransactionResponse resp = new TransactionResponse()
            {
                DeviceRequest = RequestMessage,
                DeviceResponse = ResponseMessage
            };

            resp.ProcessResponseString();
            if ((resp.IsApproved))
            {
                Constants.AppSession.CurrentNETSTransaction = resp;
                this.Dispatcher.BeginInvoke((Action)(() => { this.Tag = true; }));
                this.Dispatcher.BeginInvoke((Action)(() => { Close(); }));
            }
            else
            {
                App.ShowErrorMessageBox("Transaction Declined " + resp.ResponseText, "PrideRa");
                btnPay.Dispatcher.BeginInvoke((Action)(() => { btnPay.IsEnabled = true; }));
                btnManual.Dispatcher.BeginInvoke((Action)(() => { btnManual.IsEnabled = true; }));
            }

            ReturnMessage = string.Empty;
            ResponseMessage = string.Empty;
            ExecCount = 0;
            ReceivedAck = false;
            ResponseReceived = false;
            ClosePort();
        }
        private void SaveTerminalLogToFile<T>(T LogMessage)
        {
            // Appends to one log file per day in the temp folder, with the date in the name as
            // yyyyMMdd.
            using (System.IO.StreamWriter writer = System.IO.File.AppendText(System.IO.Path.GetTempPath() + "NETSlog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"))
            {
                Type type = typeof(T);
                string msg = "";
                // Taken only when T is exactly Exception. Callers pass variables typed Exception,
                // so T is inferred as Exception. Each public property of Exception is then written
                // as "name - value" on its own line. Other types are written with ToString.
                if (type == typeof(System.Exception))
                {
                    foreach (System.Reflection.PropertyInfo pi in typeof(System.Exception).GetProperties())
                    {
                        msg += String.Format("{0} - {1}{2}", pi.Name, pi.GetValue(LogMessage), System.Environment.NewLine);
                    }
                }
                else
                {
                    msg = LogMessage.ToString();
                }

                writer.WriteLine(msg);
            }
        }

        #endregion

        #region NETS Methods

        #region Serial Commucation
        public byte[] HexToByte(string msg)
        {
            // Example: "02 4F" loses its space to become "024F", and each pair is read as base 16,
            // giving the bytes 0x02 and 0x4F.
            byte[] comBuffer = new byte[2];
            try
            {
                //remove any spaces from the string
                msg = msg.Replace(" ", "");
                //create a byte array the length of the
                //divided by 2 (Hex is 2 characters in length)
                comBuffer = new byte[msg.Length / 2];
                //loop through the length of the provided string
                for (int i = 0; i < msg.Length; i += 2)
                    //convert each set of 2 characters to a byte
                    //and add to the array
                    comBuffer[i / 2] = Convert.ToByte(msg.Substring(i, 2), 16);
            }
            catch (Exception ex)
            {
                // A conversion error ends the whole payment window, not only this write.
                App.ShowErrorMessageBox("Transaction Failed! Please try again", "PrideRa");
                this.Dispatcher.BeginInvoke((Action)(() => { Close(); }));
            }

            return comBuffer;
        }

        /// <summary>
        /// The trailing space makes each byte exactly three characters long; DisplayData's offsets
        /// (+3, Length - 6, Substring(3)) depend on this. Hex letters come out uppercase.
        /// </summary>
        public string ByteToHex(byte[] comByte)
        {
            StringBuilder builder = new StringBuilder();
            try
            {
                //create a new StringBuilder object
                builder = new StringBuilder(comByte.Length * 3);
                //loop through each byte in the array
                foreach (byte data in comByte)
                    //convert the byte to a string and add to the stringbuilder
                    builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            catch (Exception ex)
            {
                App.ShowErrorMessageBox("Transaction Failed! Please try again", "PrideRa");
                this.Dispatcher.BeginInvoke((Action)(() => { Close(); }));
            }
            //return the converted value
            return builder.ToString().ToUpper();
        }

        public bool OpenPort()
        {
            try
            {
                // Closed first so the new settings apply to a freshly opened port.
                if (comPort.IsOpen)
                    comPort.Close();
                // Settings come from AppSession as strings; StopBits and Parity must be enum
                // member names or numbers, and any parse failure ends up in the catch below.
                comPort.BaudRate = Int32.Parse(AppSession.NETSTerminalBaudRate);
                comPort.DataBits = Int32.Parse(AppSession.NETSTerminalDataBits);
                comPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), AppSession.NETSTerminalStopBits);
                comPort.Parity = (Parity)Enum.Parse(typeof(Parity), AppSession.NETSTerminalParity);
                comPort.PortName = AppSession.NETSTerminalPortName;
                comPort.Handshake = Handshake.None;
                // Read and write calls time out after 2 seconds.
                comPort.ReadTimeout = 2000;
                comPort.WriteTimeout = 2000;
                comPort.Open();
                // Detached first, so a port opened again keeps a single handler.
                comPort.DataReceived -= new SerialDataReceivedEventHandler(comPort_DataReceived);
                comPort.DataReceived += new SerialDataReceivedEventHandler(comPort_DataReceived);
                return true;
            }
            catch (Exception ex)
            {
                SaveTerminalLogToFile(ex);
                App.ShowErrorMessageBox("Error in communicating to terminal - " + ex.Message, "PrideRa");
                // Enables the manual option so the cashier can still complete the payment by hand.
                btnManual.IsEnabled = true;
                return false; ;
            }
        }

        private void SendRequest(TransactionType ttype)
        {

            // The receipt number is the current order's number; the currency is always SGD.
            TransactionRequest req = new TransactionRequest()
            {
                TransactionType = ttype,
                ReceiptNumber = Constants.AppSession.CurrentOrders.OrderNumber,
                Amount = _Amount,
                Currency = "SGD"
            };
            // req.ToString() must produce hex text, since WriteData converts it to bytes.
            RequestMessage = req.ToString();
            WriteData(RequestMessage);
        }

        public bool ClosePort()
        {
            try
            {
                if (comPort.IsOpen)
                    comPort.Close();
                return true;
            }
            catch (Exception ex)
            {
                // A failed close is passed to DisplayData as port status. There it is only
                // appended to ReturnMessage, and it detaches the timer handler while attempts
                // remain.
                DisplayData(MessageType.PortStatus, ex.Message);
                return false;
            }
        }
        #endregion

        #endregion

        private void btnManual_Click_1(object sender, RoutedEventArgs e)
        {
            // Manual path: Pay is disabled, OK is enabled, and the reference box gets a red
            // outline to prompt for the reference.
            btnOK.Dispatcher.BeginInvoke((Action)(() => { btnOK.IsEnabled = true; }));
            btnPay.Dispatcher.BeginInvoke((Action)(() => { btnPay.IsEnabled = false; }));
            txtReferenceNumber.BorderThickness = new Thickness(1);
            txtReferenceNumber.BorderBrush = Brushes.Red;
        }

        private void btnOK_Click_1(object sender, RoutedEventArgs e)
        {
            // An empty reference keeps the window open until one is typed.
            if (string.IsNullOrEmpty(txtReferenceNumber.Text))
            {
                App.ShowMessageBox("Please enter Reference Number once the transaction is complete", "PrideRa");
                return;
            }
            else
            {
                // Records an approved transaction without terminal messages; the typed reference
                // goes into BatchNumber, and the current admin user becomes the account.
                Entities.NETSHelper.TransactionResponse resp = new Entities.NETSHelper.TransactionResponse()
                {
                    UniqueID = Guid.NewGuid(),
                    IsActive = true,
                    AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID,
                    DeviceRequest = "Manual Request",
                    DeviceResponse = string.Empty,
                    IsApproved = true,
                    TDTransactionAmount = _Amount,
                    ResponseType = Entities.NETSHelper.TransactionType.TDResponse,
                    BatchNumber = txtReferenceNumber.Text.Trim()
                };

                Constants.AppSession.CurrentNETSTransaction = resp;
                // True reports approval to the caller, the same as an approval from the terminal.
                this.Tag = true;
                Close();
                ClosePort();
            }
        }
    }
}
