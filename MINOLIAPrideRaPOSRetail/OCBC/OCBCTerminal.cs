/*
 * Runs one card sale on a payment terminal over a serial port and stores the result in AppSession.
 * If the terminal cannot be used, the operator can type the terminal's reference number instead.
 * The amount constructor calls SendData, which opens the port and writes the request as bytes
 * decoded from hex text. comPort_DataReceived first waits for the terminal's ACK and resends on
 * any other reply, then gathers hex text until the ETX value appears and passes it to
 * ProcessResponseToTransactionResult. Tag turns true only when a sale is approved or entered
 * manually. DisplayData collects every step in LogMessage, which ClosePort writes to file.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Linq;
using MINOLIA.PrideRa.Entities;
using System.Net.Sockets;
using MINOLIA.PrideRa.Entities.OCBCHelper;
using MINOLIA.PrideRa.Utilities;
using System.Text;
using System.IO.Ports;
using MINOLIA.PrideRa.POSRetail.Constants;
using Microsoft.Win32;

namespace MINOLIA.PrideRa.POSRetail.OCBC
{
    public partial class OCBCTerminal : Window
    {
        #region Private Variables
        /// <summary>
        /// One SerialPort serves the whole window; OpenPort reconfigures and reopens it for each
        /// attempt.
        /// </summary>
        SerialPort comPort = new SerialPort();
        private String ResponseMessage = String.Empty;
        private String RequestMessage = String.Empty;
        private String LogMessage = String.Empty;
        /// <summary>
        /// Switches comPort_DataReceived from ACK checking to response collection; SendData resets
        /// it for each attempt.
        /// </summary>
        private Boolean IsAckReceived = false;
        int Timeout { get; set; }
        /// <summary>
        /// Resends left after a non-ACK reply; SendData sets 2, so one attempt writes the request
        /// at most three times.
        /// </summary>
        int Retries { get; set; }
        private decimal Amount = 0;
        /// <summary>
        /// Kept so resends in comPort_DataReceived write the same request again.
        /// </summary>
        OCBCTransactionRequest request;
        bool ACKResult = false; 
        #endregion

        #region Constructors
        public OCBCTerminal()
        {
            InitializeComponent();
        }

        public OCBCTerminal(Decimal amount)
        {
            InitializeComponent();
            // Tag stays false unless an approved response or btnOK_Click_1 sets it to true, so it
            // marks whether the window ended with a completed sale.
            Tag = false;
            this.Amount = amount;
            // Sending starts inside the constructor, so the request goes out before the window is
            // shown.
            SendData();
        } 
        #endregion


        #region Button Events
        private void btnRetry_Click(object sender, RoutedEventArgs e)
        {
            // Retry repeats the whole attempt: SendData reopens the port and resets the retry
            // count and ACK state.
            SendData();
        }
        
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // ClosePort also writes the log to file, so it runs before the window closes.
            ClosePort();
            Close();
        } 

        private void btnManual_Click_1(object sender, RoutedEventArgs e)
        {
            // Manual mode makes OK usable, turns Retry off and gives the reference box a red
            // border to draw the operator to it.
            btnOK.IsEnabled = true;
            btnRetry.IsEnabled = false;
            txtRefNumber.BorderThickness = new Thickness(1);
            txtRefNumber.BorderBrush = System.Windows.Media.Brushes.Red;
        }

        private void btnOK_Click_1(object sender, RoutedEventArgs e)
        {
            // Whitespace-only text passes this check; the stored number is trimmed.
            if (string.IsNullOrEmpty(txtRefNumber.Text))
            {
                App.ShowMessageBox("Please enter Reference Number once the transaction is complete", "PrideRa");
            }
            else
            {
                // The manual record carries the Approved code, the same value the terminal path
                // checks for, with "Manual Request" as the device request and no device response.
                OCBCTransactionResponse response = new OCBCTransactionResponse
                {
                    UniqueID = Guid.NewGuid(),
                    IsActive = true,
                    AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID,
                    DeviceRequest = "Manual Request",
                    DeviceResponse = String.Empty,
                    NetAmount = Amount,
                    ECRReferenceNo = txtRefNumber.Text.Trim(),
                    ResponseType = TransactionType.SaleResponse,
                    ResponseCode = StringValueAttribute.GetStringValue(TransactionType.Approved)
                };
                AppSession.CurrentOCBCTransaction = response;
                this.Tag = true;
                ClosePort();
                Close();
            }
        }
        #endregion

        #region Methods
        private void SendData()
        {
            // Each attempt clears the display, the request and response buffers and both ACK
            // flags, so data from an earlier attempt cannot mix in.
            txtDisplayWindow.Text = String.Empty;
            RequestMessage = ResponseMessage = String.Empty;
            Retries = 2;
            IsAckReceived = false;
            ACKResult = false;
            // Retry stays disabled until a declined response enables it again.
            btnRetry.IsEnabled = false;
            OpenPort();
            DisplayData(MessageType.Information, String.Format("-------------{0}------------------{1}",
                           "Started at " + System.DateTime.Now.ToString(), Environment.NewLine));
            // The request uses the current order number as receipt number, terminal reference 0
            // and currency SGD; its ToString result must be hex text because WriteData decodes it
            // that way.
            request = new OCBCTransactionRequest
            {
                TransactionType = TransactionType.Purchase,
                ReceiptNumber = AppSession.CurrentOrders.OrderNumber,
                Amount = Amount,
                TerminalRefNo = 0,
                Currency = "SGD"
            };
            RequestMessage = request.ToString();
            WriteData(RequestMessage);
            DisplayData(MessageType.Information, "Sent Request at " + DateTime.Now + Environment.NewLine +
                RequestMessage + Environment.NewLine);
        }

        public bool OpenPort()
        {
            try
            {
                // Closing first lets the new settings take effect if the port is still open from
                // an earlier attempt.
                if (comPort.IsOpen)
                    comPort.Close();
                // The settings arrive as strings; a non-numeric value or an unknown StopBits or
                // Parity name throws and is reported by the catch below.
                comPort.BaudRate = Int32.Parse(AppSession.OCBCTerminalBaudRate);
                comPort.DataBits = Int32.Parse(AppSession.OCBCTerminalDataBits);
                comPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), AppSession.OCBCTerminalStopBits);
                comPort.Parity = (Parity)Enum.Parse(typeof(Parity), AppSession.OCBCTerminalParity);
                comPort.PortName = AppSession.OCBCTerminalPortName;
                comPort.Handshake = Handshake.None;
                comPort.ReadTimeout = 2000;
                comPort.WriteTimeout = 2000;
                comPort.Open();
                // Removing the handler before adding it keeps a single subscription across
                // reopens, so each chunk is handled once.
                comPort.DataReceived -= comPort_DataReceived;
                comPort.DataReceived += comPort_DataReceived;
                DisplayData(MessageType.Information, "Port opened at " + DateTime.Now + Environment.NewLine);
                return true;
            }
            catch (Exception ex)
            {
                // Failure is only displayed and returned as false; WriteData checks IsOpen again
                // and reports if the port is still closed.
                DisplayData(MessageType.Error, ex.Message);
                return false;
            }
        }

        public bool ClosePort()
        {
            try
            {
                if (comPort.IsOpen)
                {
                    comPort.DataReceived -= comPort_DataReceived;
                    comPort.Close();
                }
                // These lines and the log save run even when the port was already closed, so each
                // call adds an end marker and writes out LogMessage.
                DisplayData(MessageType.Information, "Port Closed at " + DateTime.Now + Environment.NewLine);
                DisplayData(MessageType.Information, String.Format("-------------{0}------------------{1}",
                     "Ended at " + System.DateTime.Now.ToString(), Environment.NewLine));
                //Save Log file
                SaveTerminalLogToFile();
                return true;
            }
            catch (Exception ex)
            {
                DisplayData(MessageType.Error, ex.Message);
                return false;
            }
        }
        public void FlushBuffer()
        {
            // Both discards need an open port; the port is then closed and the log saved.
            comPort.DiscardInBuffer();
            comPort.DiscardOutBuffer();
            ClosePort();
        }

        public void WriteData(String msg)
        {
            // msg is hex text: "02 0A" becomes the bytes 0x02 and 0x0A; an odd number of digits
            // throws.
            byte[] dataToSend = HexToByte(msg);
            // A closed port gets one reopen attempt before the write; if it stays closed the
            // operator is pointed to retry or manual entry.
            if (!comPort.IsOpen)
                OpenPort();
            if (comPort.IsOpen)
                comPort.Write(dataToSend, 0, dataToSend.Length);
            else
                DisplayData(MessageType.Error, "Error in sending message to the Terminal. Try retry again or use Manual transaction.");

        }

        private TwoStepProtocol WaitForResponse(String acknowledgement)
        {
            TwoStepProtocol result = TwoStepProtocol.Nil;

            // The whole trimmed chunk is compared, so only a chunk holding the ACK or NAK value
            // alone matches; anything else returns Nil, which the caller handles like NAK.
            if (acknowledgement.Trim().Equals(StringValueAttribute.GetStringValue(TwoStepProtocol.ACK)))
            {
                DisplayData(MessageType.Response, "Tml Reply ACK at " + DateTime.Now + Environment.NewLine);
                result = TwoStepProtocol.ACK;
                IsAckReceived = true;
            }
            else if (acknowledgement.Trim().Equals(StringValueAttribute.GetStringValue(TwoStepProtocol.NAK)))
            {
                DisplayData(MessageType.Response, "Tml Reply NACK at " + DateTime.Now + Environment.NewLine);
                result = TwoStepProtocol.NAK;
            }
            return result;
        }

        private void SendAcknowledgement()
        {
            // ACK follows a response that passed its LRC check, and closing the port right after
            // ends the exchange and saves the log.
            WriteData(StringValueAttribute.GetStringValue(TwoStepProtocol.ACK));
            ClosePort();
        }

        private void SendNegativeAcknowledgement()
        {
            // Clearing the buffer makes the next chunks form a fresh response, since IsAckReceived
            // stays true.
            ResponseMessage = String.Empty;
            WriteData(StringValueAttribute.GetStringValue(TwoStepProtocol.NAK));
        }

        void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises DataReceived on a thread other than the UI thread, so screen
            // updates from here go through a Dispatcher; only the bytes present at this moment are
            // read.
            int bytes = comPort.BytesToRead;            //Create a byte array to hold the awaiting data            
            byte[] comBuffer = new byte[bytes];            //Read the data into the byte array            			
            comPort.Read(comBuffer, 0, bytes);
            // Each byte becomes two uppercase hex digits and a space, so chunks join into one
            // spaced hex string.
            String receivedBytes = ByteToHex(comBuffer);            //Get it into string format
            if (!IsAckReceived)
            {
                ACKResult = (WaitForResponse(receivedBytes) == TwoStepProtocol.ACK);
                // Any other reply resends the request once; the terminal's next reply is checked
                // when it arrives.
                if (!ACKResult && Retries > 0)
                {
                    Retries--;//No of possible iterations.                    
                    WriteData(request.ToString());
                }
            }
            else
            {
                // A response can span several DataReceived calls, so chunks accumulate until the
                // ETX value appears anywhere in the collected text.
                ResponseMessage += receivedBytes;
                bool finalResponse = ResponseMessage.Trim().Contains(StringValueAttribute.GetStringValue(TwoStepProtocol.ETX));
                if (finalResponse)
                {
                    ProcessResponseToTransactionResult();
                }
            }
        }


        private void DisplayData(MessageType type, String msg)
        {
            // LogMessage grows on the calling thread, while the text box updates are queued to the
            // UI thread in order: append text, move the caret to the end, scroll.
            LogMessage += msg;
            txtDisplayWindow.Dispatcher.BeginInvoke(new Action(() => txtDisplayWindow.Text += msg));
            txtDisplayWindow.Dispatcher.BeginInvoke(new Action(() => txtDisplayWindow.CaretIndex = txtDisplayWindow.Text.Length));
            txtDisplayWindow.Dispatcher.BeginInvoke(new Action(() => txtDisplayWindow.ScrollToEnd()));
        }

        private void SaveTerminalLogToFile()
        {
            // Appends to a file in the temp folder, one per day, named OCBClog_ plus the yyyyMMdd
            // date; clearing LogMessage afterwards keeps later saves from repeating lines.
            using (StreamWriter writer = File.AppendText(Path.GetTempPath() + "OCBClog_" + System.DateTime.Now.ToString("yyyyMMdd") + ".txt"))
            {
                writer.WriteLine(LogMessage);
            }
            LogMessage = String.Empty;
        }

        private void ProcessResponseToTransactionResult()
        {
            if (!String.IsNullOrEmpty(ResponseMessage))
            {
                DisplayData(MessageType.Response, "Received Response at " + System.DateTime.Now + Environment.NewLine +
                    ResponseMessage + Environment.NewLine);
                Action action;
                OCBCTransactionResponse response = new OCBCTransactionResponse
                {
                    UniqueID = Guid.NewGuid(),
                    IsActive = true,
                    AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID,
                    DeviceRequest = RequestMessage,
                    DeviceResponse = ResponseMessage
                };

                DisplayData(MessageType.Response, "Verifying LRC at " + DateTime.Now + Environment.NewLine);
                // A response failing the LRC check is answered with NAK; ProcessResponseString
                // runs only on a verified response.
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
                    // Approval is stored and the window closed through the Dispatcher at Send
                    // priority, because this code runs on the serial-port thread and the window
                    // belongs to the UI thread.
                    action = () =>
                        {
                            AppSession.CurrentOCBCTransaction = response;
                            this.Tag = true;
                            Close();
                        };
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, action);
                }
                else
                {
                    // Declines are mapped by name: the code is prefixed with RC and parsed as an
                    // OCBCReponseCode member; if none matches, Enum.Parse throws and RC07 is kept
                    // for the message.
                    OCBCReponseCode responseCode = OCBCReponseCode.RC07;
                    try
                    {
                        responseCode = (OCBCReponseCode)Enum.Parse(typeof(OCBCReponseCode), "RC" + response.ResponseCode);
                    }
                    catch { }
                    String emPos = StringValueAttribute.GetStringValue(responseCode);
                    btnRetry.Dispatcher.BeginInvoke(new Action(() => btnRetry.IsEnabled = true));
                    App.ShowErrorMessageBox("Transaction Declined please try again." + Environment.NewLine + emPos, "OCBC Terminal Response");
                }
            }
        }
        #region Convert Hex and Values
        public byte[] HexToByte(String msg)
        {
            //remove any spaces
            msg = msg.Replace(" ", "");
            //create a byte array the length of the
            //divided by 2 (Hex is 2 characters in length)
            byte[] comBuffer = new byte[msg.Length / 2];
            // i moves two digits at a time and i / 2 is the byte slot: for "0A1B", i = 0 fills
            // byte 0 with 0x0A and i = 2 fills byte 1 with 0x1B.
            for (int i = 0; i < msg.Length; i += 2)
                //convert each set of 2 characters to a byte
                //and add to the array
                comBuffer[i / 2] = Convert.ToByte(msg.Substring(i, 2), 16);

            return comBuffer;
        }

        /// <summary>
        /// Produces the spaced layout HexToByte accepts: {0x02, 0xAB} gives "02 AB " with a
        /// trailing space; 10 becomes "a", padded to "0a " and upper-cased to "0A ".
        /// </summary>
        public string ByteToHex(byte[] comByte)
        {
            //create a new StringBuilder object
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            //loop through each byte in the array
            foreach (byte data in comByte)
                //convert the byte to a string and add to the stringbuilder
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            //return the converted value
            return builder.ToString().ToUpper();
        } 
        #endregion
        #endregion
    }
}
