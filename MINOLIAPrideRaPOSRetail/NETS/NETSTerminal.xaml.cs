using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Utilities;
using System.Threading;
using MINOLIA.PrideRa.Entities;
using NETSHelper = MINOLIA.PrideRa.Entities.NETSHelper;
using MINOLIA.PrideRa.POSRetail.Constants;
using System.Windows.Forms;
namespace MINOLIA.PrideRa.POSRetail.NETS
{
    /// <summary>
    /// Interaction logic for NETSTerminal.xaml
    /// </summary>
    public partial class NETSTerminal : Window
    {
        #region Constructor
        
        /// <summary>
        /// Window Constructor
        /// </summary>
        /// <param name="Amount">amount to be paid through the terminal</param>
        public NETSTerminal(decimal Amount)
        {
            InitializeComponent();
            Tag = false;
            ClosePort();
            _Amount = Amount;
            WindowTimer = new System.Windows.Forms.Timer();
        }
        #endregion
        #region Events - Window_closing
        
        /// <summary>
        /// performing activities at Window closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void window_closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                this.Dispatcher.BeginInvoke(new Action(() => comPort.Close()));
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #region Global Variables
        System.Windows.Forms.Timer WindowTimer;
        NETSHelper.TransactionType CurrentType;

        SerialPort comPort = new SerialPort();

        #region Response Message Variable
        /// <summary>
        /// returns Terminal Message from Port
        /// </summary>
        public string ReturnMessage = string.Empty;
        /// <summary>
        /// returns Request Message from POS
        /// </summary>
        public string RequestMessage = string.Empty;
        /// <summary>
        /// returns Response Message from NETS
        /// </summary>
        public string ResponseMessage = string.Empty;
        #endregion

        #region Transaction Checking Variable
        private int ExecCount = 0;
        private bool ReceivedAck = false;
        private bool ResponseReceived = false;
        private decimal _Amount = 0;
        #endregion
        #endregion
        #region Methods
        #region Method - InitTime
        /// <summary>
        /// Initilize Timer and fires up events
        /// </summary>
        public void InitTimer()
        {
            WindowTimer?.Dispose();
            WindowTimer = new System.Windows.Forms.Timer();
            WindowTimer.Tick += new EventHandler(WindowTimer_Tick);
            // System.Windows.Forms.Timer.Interval is in milliseconds, so NETSTimeout is the wait
            // between resends.
            WindowTimer.Interval = AppSession.NETSTimeout;
            WindowTimer.Start();
        }
        #endregion
        #region Method - WindowTimer_Tick
        /// <summary>
        /// Resends the request until a response arrives or the attempts run out
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowTimer_Tick(object sender, EventArgs e)
        {
            // ExecCount counts sends made by the timer and by NAK handling. Up to three are made,
            // then the attempt is abandoned and the counters are reset so Pay can start over.
            if (!ResponseReceived && ExecCount < 3)
            {
                ExecCount++;
                SendRequest(CurrentType);
            }
            else if (ExecCount >= 3)
            {
                // The handler is removed before the reset, so the old timer makes no further sends
                // for this attempt.
                WindowTimer.Tick -= new EventHandler(WindowTimer_Tick);
                if (!ResponseReceived)
                {
                    App.ShowErrorMessageBox("Request Timed Out. Please try again");

                    ClosePort();
                    btnManual.Dispatcher.BeginInvoke(new Action(() => btnManual.IsEnabled = true));
                    btnPay.Dispatcher.BeginInvoke(new Action(() => btnPay.IsEnabled = true));
                    ExecCount = 0;
                    ReturnMessage = string.Empty;
                    ReceivedAck = false;
                    ResponseReceived = false;
                }
            }
            else
            {
                return;
            }
        }
        #endregion
        #region Methods-UI Events
        #region Method- btnCancel_clicked
        /// <summary>
        /// Cancelling the trasaction 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Disposing the timer stops the resends once the window is gone.
                WindowTimer.Dispose();
                ClosePort();
                this.Tag = false;
                this.Close();
            }
            catch (Exception)
            {
                App.ShowErrorMessageBox("Transaction Failed! Please try again");
                this.Dispatcher.BeginInvoke(new Action(() => Close()));
            }
        }
        #endregion
        #region Method- btnPay_Click
        /// <summary>
        ///requesting for payment
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnPay.Dispatcher.BeginInvoke(new Action(() => btnPay.IsEnabled = false));
                btnManual.Dispatcher.BeginInvoke(new Action(() => btnManual.IsEnabled = false));
                OpenPort();
                // Contactless sends a Regular transaction. Normal Sales sends Initialise.
                if (rbContactless.IsChecked.Value)
                    CurrentType = NETSHelper.TransactionType.Regular;
                else
                    CurrentType = NETSHelper.TransactionType.Initialise;
                SendRequest(CurrentType);
            }
            catch (Exception ex)
            {
                this.btnManual.IsEnabled = true;
                SaveTerminalLogToFile<Exception>(ex);
                App.ShowErrorMessageBox(ex.Message);
                this.Dispatcher.BeginInvoke(new Action(() => comPort.Close()));
            }
            finally
            {
                // The retry timer is started whether or not the first send succeeded.
                InitTimer();
            }
        }
        #endregion
        #region Method- btnTapClick
        /// <summary>
        /// tap and display events for radio check
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTapClick(object sender, RoutedEventArgs e)
        {
            rbContactless.IsChecked = true;
            rbNormalSales.IsChecked = false;
        }
        #endregion
        #region Method- btnNormalClick
        /// <summary>
        /// non contactless for display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNormalClick(object sender, RoutedEventArgs e)
        {
            rbNormalSales.IsChecked = true;
            rbContactless.IsChecked = false;
        }
        #endregion
        #region Method - comPort_DataReceived
        /// <summary>
        /// Method to handle data received from com port
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">serial data arguments</param>
        private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // SerialPort raises DataReceived on a worker thread, so DisplayData is queued on
                // the window's Dispatcher, where the retry timer also ticks, and the two never
                // change the attempt counters at once. A chunk may hold part of a frame or
                // several frames.
                int bytes = comPort.BytesToRead;
                byte[] comBuffer = new byte[bytes];
                comPort.Read(comBuffer, 0, bytes);
                // Bytes become spaced hex text here. Every later search for "03" and every
                // substring offset in DisplayData depends on that "XX " layout.
                string hex = ByteToHex(comBuffer);
                this.Dispatcher.BeginInvoke(new Action(() => DisplayData(NETSHelper.MessageType.Incoming, hex)));
            }
            catch (Exception)
            {
                this.Dispatcher.BeginInvoke(new Action(() => comPort.Close()));
            }
        }
        #endregion
        #endregion
        #region Method - WriteData
        /// <summary>
        /// writing into the port -  to communticate   
        /// </summary>
        /// <param name="msg">msg to be send to port</param>
        /// <returns>Response from port</returns>
        public string WriteData(string msg)
        {
            byte[] _HexString;
            try
            {
                _HexString = HexToByte(msg);

                if (!comPort.IsOpen)
                    OpenPort();

                comPort.Write(_HexString, 0, _HexString.Length);

            }
            catch (Exception)
            {
                App.ShowErrorMessageBox("Transaction Failed! Please try again");
                this.Dispatcher.BeginInvoke(new Action(() => Close()));
            }
            // The write does not wait for a reply. Replies arrive later through
            // comPort_DataReceived, so this returns whatever ReturnMessage has gathered so far.
            return ReturnMessage;
        }
        #endregion
        #region Messages - Acknowledgement and Complete
        #region Method - SendAcknowledgement
        /// <summary>
        /// Ack send method
        /// </summary>
        private void SendAcknowledgement()
        {
            // Hex text. HexToByte turns it into a single byte before writing.
            WriteData(StringValueAttribute.GetStringValue(NETSHelper.ControlCharacter.ACK));
        }
        #endregion
        #region Method - SendNegativeAcknowledgement
        /// <summary>
        /// NAK send method
        /// </summary>
        private void SendNegativeAcknowledgement()
        {
            WriteData(StringValueAttribute.GetStringValue(NETSHelper.ControlCharacter.NAK));
        }
        #endregion
        #region Method - DisplayData
        /// <summary>
        /// Analysis on Incoming data and then do the rest
        /// </summary>
        /// <param name="type"></param>
        /// <param name="msg"></param>
        private void DisplayData(NETSHelper.MessageType type, string msg)
        {
            try
            {
                if (ExecCount < 3)
                {
                    #region Outgoing Response from NETS
                    ReturnMessage += msg;
                    // The retry handler is detached on every chunk. The NAK and bad-check branches
                    // attach it again when another round is expected.
                    WindowTimer.Tick -= new EventHandler(WindowTimer_Tick);
                    if (type == NETSHelper.MessageType.Incoming)
                    {
                        // Any incoming chunk, even a bare ACK, counts as a response and stops
                        // WindowTimer_Tick from resending.
                        ResponseReceived = true;
                        // Only the first ACK or NAK before an ACK is acted on. Once ReceivedAck is
                        // set, later chunks are treated as body text even if they contain the same
                        // control value. Bytes after the ACK in the same chunk are the start of the
                        // response and are read as body text below.
                        if (!ReceivedAck && (msg.Contains(StringValueAttribute.GetStringValue(NETSHelper.ControlCharacter.ACK)) || msg.Contains(StringValueAttribute.GetStringValue(NETSHelper.ControlCharacter.NAK))))// if ack  then decline it
                        {
                            #region If Ack then save and wait for next transmission
                            if (msg.Contains(StringValueAttribute.GetStringValue(NETSHelper.ControlCharacter.ACK)))
                            {
                                ReceivedAck = true;
                                ResponseMessage = string.Empty;
                                msg = msg.Substring(msg.IndexOf(StringValueAttribute.GetStringValue(NETSHelper.ControlCharacter.ACK)) + 3);
                            }
                            else if (msg.Contains(StringValueAttribute.GetStringValue(NETSHelper.ControlCharacter.NAK)))
                            {
                                // On NAK the request is sent again and the timer handler is
                                // attached again. Each NAK uses up one of the three attempts, the
                                // same as a timeout resend.
                                ResponseReceived = false;
                                SendRequest(CurrentType);
                                WindowTimer.Tick += new EventHandler(WindowTimer_Tick);
                                ExecCount++;
                                ResponseMessage = string.Empty;
                            }
                            #endregion
                        }
                        if (ReceivedAck)//if the transmission is there then get the rest part
                        {
                            #region Get the Remaining Part of the Transmission and analyse
                            bool isLastByte = false;
                            // The end marker is looked for in all the text gathered, this chunk
                            // included. It is the byte before the last, which is the check byte and
                            // may itself be "03".
                            string received = ResponseMessage + msg;
                            int endIndex = received.Length - 6;
                            isLastByte = (endIndex >= 0 && received.Substring(endIndex, 2) == "03");
                            if (isLastByte)
                            {
                                // An "03" with ten or fewer characters before it (under four "XX "
                                // bytes) is not taken as the end. It is appended as ordinary data
                                // and reading goes on.
                                if (!(endIndex > 10))
                                {
                                    isLastByte = false;
                                }
                            }
                            #region Last Msg for this transaction and analyse it
                            if (!isLastByte)
                            {
                                ResponseMessage += msg;
                            }
                            else if (isLastByte)
                            {
                                ResponseMessage += msg;
                                // ResponseMessage holds bytes as "XX " groups, so endIndex + 3
                                // skips the marker and its space and takes the two hex digits
                                // after it. For "AA 31 32 03 5C " this gives "5C" as the
                                // terminal's check value.
                                string _TerminalLRC = ResponseMessage.Substring(endIndex + 3, 2);
                                // Skips the first three characters, which are the first byte and
                                // its space, then cuts after the end marker. For "AA 31 32 03 5C "
                                // the checked text is "31 32 03".
                                string _CalculateLRCHexString = ResponseMessage.Substring(3, ResponseMessage.Length - 3);
                                _CalculateLRCHexString = _CalculateLRCHexString.Substring(0, endIndex - 3 + 2);
                                // This is an exact string match against two hex digits taken from
                                // the frame, so the computed check value must come back as the
                                // same two-character text, with the same case and a leading zero.
                                string _LRC = NETSHelper.TransactionResponse.CalculateLongitudinalRedundancyCheck(_CalculateLRCHexString.Trim()).ToString().PadLeft(2, '0');
                                if (_TerminalLRC.Equals(_LRC))
                                {
                                    SendAcknowledgement();
                                    AssimilateMessage(ResponseMessage);
                                    ClosePort();
                                    WindowTimer.Tick -= new EventHandler(WindowTimer_Tick);
                                }
                                else
                                {
                                    SendNegativeAcknowledgement();
                                    ResponseMessage = string.Empty;
                                    WindowTimer.Tick += new EventHandler(WindowTimer_Tick);
                                }
                            }
                            #endregion
                            #endregion
                        }
                        #endregion
                    }
                    #endregion
                }
                else
                {
                    App.ShowErrorMessageBox("Transaction Declined - Exceeded Max. Number of attempts.");
                    ClosePort();
                    btnPay.Dispatcher.BeginInvoke(new Action(() => btnPay.IsEnabled = true));
                    btnManual.Dispatcher.BeginInvoke(new Action(() => btnManual.IsEnabled = true));
                    return;
                }
            }
            catch (Exception ex)
            {
                SaveTerminalLogToFile<Exception>(ex);
                btnManual.Dispatcher.BeginInvoke(new Action(() => btnManual.IsEnabled = true));
                ClosePort();
                App.ShowErrorMessageBox("Transaction Failed! Please try again");
                this.Dispatcher.BeginInvoke(new Action(() => Close()));
            }
            finally
            {

            }
        }
        #endregion
        #region Method - AssimilateMessage
        /// <summary>
        /// Analyse the real-time msg from nets terminal
        /// </summary>
        /// <param name="ResponseMessage">real-time msg from port</param>
        private void AssimilateMessage(string ResponseMessage)
        {
            NETSHelper.TransactionResponse _txResponse = new NETSHelper.TransactionResponse() { DeviceRequest = RequestMessage, DeviceResponse = ResponseMessage };
            _txResponse.ProcessResponseString();
            if (_txResponse.IsApproved)
            {
                // Tag = true tells the opener the payment went through. It is read only after the
                // window has closed.
                AppSession.CurrentNETSTransaction = _txResponse;
                this.Dispatcher.BeginInvoke(new Action(() => this.Tag = true));
                this.Dispatcher.BeginInvoke(new Action(() => Close()));
            }
            else
            {
                App.ShowErrorMessageBox("Transaction Declined " + _txResponse.ResponseText);
                btnPay.Dispatcher.BeginInvoke(new Action(() => btnPay.IsEnabled = true));
                btnManual.Dispatcher.BeginInvoke(new Action(() => btnManual.IsEnabled = true));
            }
            // All exchange state is cleared for both approval and decline, so a following Pay
            // starts from the first attempt.
            this.ReturnMessage = string.Empty;
            this.ResponseMessage = string.Empty;
            ExecCount = 0;
            ReceivedAck = false;
            ResponseReceived = false;
            ClosePort();
        }
        #endregion
        #endregion
        #region NETS Log Insertion
        #region Method - SaveLogMessage
        /// <summary>
        /// Get the error messages from nets and pass on the to the method
        /// </summary>
        /// <typeparam name="T">exception</typeparam>
        /// <param name="LogMessage">exception message</param>
        private void SaveTerminalLogToFile<T>(T LogMessage)
        {
            // One file per day in the user's temp folder, appended to by every failure of that
            // day.
            using (StreamWriter _File = File.AppendText(Path.GetTempPath() + "NETSlog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"))
            {
                Type TError = typeof(T);
                string _ErrorMessage = "";
                // The check is on the static type T, so exception details are only expanded when
                // the call is made with <Exception>. Each public property of Exception is written
                // as "Name - value".
                if (TError == typeof(System.Exception))
                {
                    foreach (System.Reflection.PropertyInfo Prop in typeof(System.Exception).GetProperties())
                    {
                        _ErrorMessage += String.Format("{0} - {1}{2}", Prop.Name, Prop.GetValue(LogMessage), Environment.NewLine);
                    }
                }
                else
                {
                    _ErrorMessage = LogMessage.ToString();
                }
                _File.WriteLine(_ErrorMessage);
            }
        }
        #endregion
        #endregion
        #region Method - HexToByte
        /// <summary>
        /// converting the msg to byte and
        /// send it to nets
        /// </summary>
        /// <param name="msg">msg to covert into byte format</param>
        /// <returns>returns byte value</returns>
        public byte[] HexToByte(string msg)
        {
            byte[] comBuffer = new byte[2];
            try
            {
                //remove any spaces from the string
                msg = msg.Replace(" ", "");
                //create a byte array the length of the
                //number of characters
                comBuffer = new byte[msg.Length / 2];
                //loop through the length of the string
                //and convert each pair of characters
                //to a byte
                for (int i = 0; i < msg.Length; i += 2)
                    comBuffer[i / 2] = Convert.ToByte(msg.Substring(i, 2), 16);
            }
            catch (Exception)
            {
                App.ShowErrorMessageBox("Transaction Failed! Please try again");
                this.Dispatcher.BeginInvoke(new Action(() => Close()));
            }
            return comBuffer;
        }
        #endregion
        #region Method - ByteToHex
        /// <summary>
        /// Convert byte format informtion to hex values
        /// </summary>
        /// <param name="comByte">byte </param>
        /// <returns>string value in hex</returns>
        public string ByteToHex(byte[] comByte)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                builder = new StringBuilder(comByte.Length * 3);
                foreach (byte data in comByte)
                    builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            catch (Exception)
            {
                App.ShowErrorMessageBox("Transaction Failed! Please try again");
                this.Dispatcher.BeginInvoke(new Action(() => Close()));
            }
            return builder.ToString().ToUpper();
        }
        #endregion
        #region Port Open and Close
        #region Method - OpenPort
        /// <summary>
        /// Open a port to communicate with NETS
        /// </summary>
        /// <returns>success >>true | failure >>false</returns>
        public bool OpenPort()
        {
            try
            {
                // Closing first lets the settings below apply to a fresh open when Pay is pressed
                // again.
                if (comPort.IsOpen) comPort.Close();

                // Settings are parsed from AppSession strings. The enum values must match StopBits
                // and Parity member names, or Open is never reached and the catch shows the error.
                comPort.BaudRate = int.Parse(AppSession.NETSTerminalBaudRate);
                comPort.DataBits = int.Parse(AppSession.NETSTerminalDataBits);
                comPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), AppSession.NETSTerminalStopBits);
                comPort.Parity = (Parity)Enum.Parse(typeof(Parity), AppSession.NETSTerminalParity);
                comPort.PortName = AppSession.NETSTerminalPortName;
                comPort.Handshake = Handshake.None;
                comPort.ReadTimeout = 2000;
                comPort.WriteTimeout = 2000;

                comPort.Open();
                // Detached first, so a port opened again keeps a single handler.
                comPort.DataReceived -= comPort_DataReceived;
                comPort.DataReceived += comPort_DataReceived;
                return true;
            }
            catch (Exception ex)
            {
                SaveTerminalLogToFile<Exception>(ex);
                App.ShowErrorMessageBox("Error in communicating to terminal - " + ex.Message);
                btnManual.IsEnabled = true;
                return false;
            }
        }
        #endregion
        #region Method - SendRequest
        /// <summary>
        /// final sending message to nets
        /// </summary>
        /// <param name="ttype"></param>
        private void SendRequest(NETSHelper.TransactionType ttype)
        {
            NETSHelper.TransactionRequest _TxRequest = new NETSHelper.TransactionRequest()
            {
                TransactionType = ttype,
                ReceiptNumber = AppSession.CurrentOrders.OrderNumber,
                Amount = _Amount,
                Currency = "SGD"
            };
            // Kept so AssimilateMessage can store the request text next to the terminal reply.
            RequestMessage = _TxRequest.ToString();
            WriteData(RequestMessage);
        }
        #endregion
        #region Method - ClosePort
        /// <summary>
        /// Close the port with nets
        /// </summary>
        /// <returns>success>>true| failure>>false</returns>
        public bool ClosePort()
        {
            try
            {
                if (comPort.IsOpen) comPort.Close();
                return true;
            }
            catch (Exception ex)
            {
                DisplayData(NETSHelper.MessageType.Error, ex.Message);
                return false;
            }
        }
        #endregion
        #endregion
        #region Manual Entry for Reference Number 07-09-2016
        #region Event - Click on Manual Button calc_btnManual_Click_1
        /// <summary>
        /// manual button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnManual_Click_1(object sender, RoutedEventArgs e)
        {
            // Manual mode disables Pay so that a terminal request cannot be started while a
            // reference is being typed.
            btnOK.Dispatcher.BeginInvoke(new Action(() => btnOK.IsEnabled = true));
            btnPay.Dispatcher.BeginInvoke(new Action(() => btnPay.IsEnabled = false));
            txtReferenceNumber.BorderThickness = new System.Windows.Thickness(1);
            txtReferenceNumber.BorderBrush = System.Windows.Media.Brushes.Red;

        }
        #endregion
        #region Event - click on btnOK calc_btnOK_Click_1
        /// <summary>
        /// manual calc btnOK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click_1(object sender, RoutedEventArgs e)
        {
            // Whitespace-only input passes this check, and the value is then stored trimmed.
            if (string.IsNullOrEmpty(txtReferenceNumber.Text))
            {
                App.ShowMessageBox("Please enter Reference Number once the transaction is complete");
            }
            else
            {
                // A manual entry makes no exchange with the terminal. It is recorded as an
                // approved TD response with the typed reference in BatchNumber, so it
                // needs an admin user in AppSession.
                var NETSResponse = new NETSHelper.TransactionResponse()
                {
                    UniqueID = System.Guid.NewGuid(),
                    IsActive = true,
                    AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID,
                    DeviceRequest = "Manual Request",
                    DeviceResponse = string.Empty,
                    IsApproved = true,
                    TDTransactionAmount = _Amount,
                    ResponseType = NETSHelper.TransactionType.TDResponse,
                    BatchNumber = txtReferenceNumber.Text.Trim()
                };
                AppSession.CurrentNETSTransaction = NETSResponse;
                Tag = true;
                Close();
                ClosePort();
            }
        }
        #endregion
        #endregion
    }
}
