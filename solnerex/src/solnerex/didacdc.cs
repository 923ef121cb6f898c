/*
 * Drives a serial link at 115200 baud, 8 data bits, no parity, one stop bit and no handshake.
 * OpenPort must run first; Write and the receive handler both use the port it builds. Incoming
 * text piles up in t_read until a CRLF is seen, then OnReadCdc fires and the listener takes the
 * text with LireString, which empties it. Write errors are raised through OnErrorDetectedEvent
 * instead of being thrown.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Diagnostics;
using Lanroza.CSharp.Net.Sockets;

namespace solnerex
{
    class didacdc
    {
        //Pour declarer une erreur
        public delegate void ErreurHandler(object sender, ErreurEventsArgs e);
        //Exceptions
        public event ErreurHandler OnErrorDetectedEvent;
        //PRoprietes prives
        private SerialPort port_cdc = null;
        private string num_port = null;

        public delegate void On_ReadCdc(object sender, EventMes e);
        public event On_ReadCdc OnReadCdc;
        private System.Threading.Thread ReadThread = null;

        private bool open = false;

        public didacdc()
        {
        }

        public bool OpenPort(string p_cdc)
        {
            num_port = p_cdc;

            if (num_port != null)
            {
                // Each call builds a new SerialPort object and does not close a port left open by
                // an earlier call.
                port_cdc = new SerialPort(num_port, 115200, Parity.None, 8, StopBits.One);

                port_cdc.Handshake = Handshake.None;
                port_cdc.RtsEnable = false;
                port_cdc.DtrEnable = false;
                port_cdc.WriteBufferSize = 1024;
                port_cdc.ReadBufferSize = 1024;
                // With 100 ms timeouts, a write the port cannot take in time fails with
                // TimeoutException, which Write reports through OnErrorDetectedEvent.
                port_cdc.ReadTimeout = 100;
                port_cdc.WriteTimeout = 100;

                // The handler is attached before Open, so it is already in place for the first
                // bytes that arrive.
                port_cdc.DataReceived += new SerialDataReceivedEventHandler(cdc_DataReceived);

                try
                {
                    port_cdc.Open();
                }
                catch (Exception e)
                {
                    // An open failure is only logged, and the IsOpen check below turns it into a
                    // false result.
                    Debug.WriteLine(e.Message, "Erreur cdc open ");
                }

                return port_cdc.IsOpen;

            }
            else 
                return false;
        }

        public void ClosePort()
        {
            if (port_cdc != null && port_cdc.IsOpen)
            {
                port_cdc.Close();
                // A port that was never opened, or is already closed, is left as it is.
                port_cdc.Dispose();
            }
        }

        public void Write(string str)
        {
            if (port_cdc != null)
            {
                // ASCII encoding writes '?' for any character above 127.
                byte[] T = System.Text.Encoding.ASCII.GetBytes(str);
                try
                {
                    port_cdc.Write(T, 0, T.Length);
                }
                catch (Exception e)
                {
                    // Write runs on didacom's message thread: a failed write (time-out, port
                    // closed) is reported there, not thrown.
                    Debug.WriteLine(e.Message, "Erreur cdc write ");
                    if (OnErrorDetectedEvent != null)
                        OnErrorDetectedEvent(this, new ErreurEventsArgs(e));
                }
            }
        }

        private string t_read = null;

        private void cdc_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises DataReceived on a worker thread, so this runs beside the message
            // thread that calls Write.
            string st = port_cdc.ReadExisting();
            // Adding to null yields just the new text, so the first chunk needs no special case.
            t_read += st;
            if (t_read.Contains("\r\n"))
            {
                // The check covers the whole text gathered so far, so once a CRLF is present, each
                // later chunk fires the event again until LireString clears it.
                OnReadCdc(this, new EventMes(t_read));
            }
        }

        public string LireString()
        {
            string str = t_read;
            t_read = null;
            return str;
        }

        //Proprietes
        public bool IsOpen
        {
            get
            {
                if (port_cdc != null)
                    return port_cdc.IsOpen;
                else
                    return false;
            }
        }

        public string Port
        {
            get { return num_port; }
            set { num_port = value; }
        }

    }
}
