/*
 * Sends text commands one at a time and waits for a reply before sending the next, over either TCP
 * (the inherited client) or a serial link (didacdc), depending on T_CON. SendMissive and
 * SendRequete queue a framed Message. TreadMes runs on its own thread: it sends the head of the
 * queue and leaves it there until "!OK" or ValidReq removes it, or "!E0" causes it to be sent
 * again. TraiteRecept splits incoming text at CRLF and turns each frame into one of these signals
 * or into an OnTraiteRecept event. Four AutoResetEvents link the two sides, and SetThreadMes(true)
 * must be called before anything is sent.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using Lanroza.CSharp.Net.Sockets;


namespace solnerex
{
    public class EventMes : EventArgs
    {
        private string e_str;

        public EventMes(string s)
        {
            e_str = s;
        }

        public string Message
        {
            get 
            {
                return e_str;
            }
        }
    }

    public class didacom : TcpClient
    {

        //type de connection : rs232 = 0 / tcp=1
        private uint type_con = 0;
        private string ad_ip = null;

        private Queue<Message> l_mes;
        private Thread p_ThreadMes = null;
        bool s_eth;
        private string trame_recept = null;
        bool quit;
        private bool p_run;
        public delegate void On_TraiteRecept(object sender, EventMes e);
        public event On_TraiteRecept OnTraiteRecept;
        private AutoResetEvent ev_quit;
        private AutoResetEvent ev_send;
        private AutoResetEvent ev_ack;
        private AutoResetEvent ev_erreur;
        private didacdc d_cdc = null;

        public didacom()
        {
            l_mes = new Queue<Message>();
            s_eth = false;
            quit = false;
            p_run = false;
            
            ev_quit = new AutoResetEvent(false);
            ev_send = new AutoResetEvent(false);
            ev_ack = new AutoResetEvent(false);
            ev_erreur = new AutoResetEvent(false);
           
            // This thread is never started here; SetThreadMes(true) replaces it and starts the new
            // one.
            p_ThreadMes = new Thread(new ThreadStart(this.TreadMes));
            p_ThreadMes.IsBackground = true;
            p_ThreadMes.Priority = ThreadPriority.AboveNormal;

            d_cdc = new didacdc();
            d_cdc.OnReadCdc += new didacdc.On_ReadCdc(On_ReadCdc);
            d_cdc.OnErrorDetectedEvent +=new didacdc.ErreurHandler(On_ErreurCdc);
        }

        ~didacom()
        {

        }

        public override void Close()
        {
            if (p_run)
            {
                ev_quit.Set();
                // This spins until TreadMes leaves its loop and sets quit, so the TCP socket is
                // not closed under a send that is still running.
                do { } while (!quit);
            }
            base.Close();
        }

        /// <summary>
        /// A Thread starts only once, so each start builds a new one and clears quit. The queue is
        /// emptied either way, and a new thread starts with no signal left from the old queue.
        /// </summary>
        public void SetThreadMes(bool etat)
        {
            p_run = etat;
            lock (l_mes) l_mes.Clear();
            if (etat)
            {
                quit = false;
                ev_quit.Reset();
                ev_send.Reset();
                ev_ack.Reset();
                ev_erreur.Reset();
                p_ThreadMes = new Thread(new ThreadStart(this.TreadMes));
                p_ThreadMes.IsBackground = true;
                p_ThreadMes.Priority = ThreadPriority.AboveNormal;
                p_ThreadMes.Start();
            }
            else
                p_ThreadMes.Suspend();

        }

        //Reception des trames
        public override void TraiteRecept()
        {
            string trame;
            string m = null;
            if(type_con == 0)
                trame = d_cdc.LireString();
            else
                trame = LireString();
            // Joining with null keeps the text already held, so a partial frame waits here for the
            // rest.
            trame_recept += trame;
            // On attend la fin d'une trame. Chaque trame complete est traitee a son tour puis
            // retiree, meme sans '!', et la suite attend la sienne.
            int fin;
            // Example: "!OK\r\n!Xa\r\n" gives fin 3 on the first pass and sets ev_ack; the next
            // pass handles "!Xa\r\n" and raises OnTraiteRecept with "Xa\r\n".
            while (trame_recept != null && (fin = trame_recept.IndexOf("\r\n", StringComparison.Ordinal)) >= 0)
            {
               string suite = trame_recept.Substring(fin + 2);
               trame_recept = trame_recept.Substring(0, fin + 2);
               // The tests run in order and look anywhere in the frame, so a frame holding both
               // "!OK" and "!E0" counts only as an ack.
               if (trame_recept.Contains("!OK"))
               {
                   ev_ack.Set();
               }
               else if (trame_recept.Contains("!E0"))
               {
                   ev_erreur.Set();
               }
               else if (trame_recept.Contains("!"))// on m'a envoyé un message
               {       
                   // Only the first character is dropped, so the message keeps its CRLF.
                   m = trame_recept.Substring(1);
                   if (OnTraiteRecept != null)
                       OnTraiteRecept(this, new EventMes(m));
               }
               trame_recept = (suite == "") ? null : suite;
            }
        }

        public void ValidReq()
        {
            // Acts like a received "!OK": it removes the message in flight and lets the next one
            // go.
            ev_ack.Set();
        }


        public bool OpenCdc(string port)
        {
            return d_cdc.OpenPort(port);
        }

        public void CloseCdc()
        {
            d_cdc.ClosePort();
        }
        /// <summary>
        /// on envois les messages en attendant les acks 
        /// </summary>
        private void TreadMes()
        {
            WaitHandle[] l_ev;
            l_ev = new WaitHandle[4] { ev_quit, ev_send, ev_ack, ev_erreur };
            bool req_open = false;
            int iev;
            Message p_mes;
            while (true)
            {
                // When several events are set at once, WaitAny returns the lowest index, so quit
                // comes before send, and send comes before ack.
                iev = WaitHandle.WaitAny(l_ev);
                if (iev == 0)// quit
                {
                    ev_quit.Reset();
                    break;
                }
                switch (iev)
                {
                    case 1:// new message on envoi 
                        // While a message waits for its reply, a new send signal is ignored; the
                        // ack or error branch sets it again later.
                        if (req_open == false)
                        {
                            req_open = true;
                            // Peek leaves the message at the head, so an error reply sends this
                            // same message again.
                            lock (l_mes) p_mes = l_mes.Peek();
                           
                            if(type_con == 0) // rs232
                                d_cdc.Write(p_mes.Mes);
                            else
                                Envoyer(p_mes.Mes);
                            p_mes.status = 1; // le message est envoyé et on attend l'acquitement.
                        }
                        ev_send.Reset();
                        break;
                    case 2:  //ack
                        // Only an answer to the message that was sent removes it; one with
                        // nothing sent removes nothing.
                        if (req_open)
                            lock (l_mes) l_mes.Dequeue();
                        req_open = false;
                        ev_ack.Reset();
                        if (l_mes.Count > 0)
                            ev_send.Set();
                        break;
                    case 3: // erreur
                        req_open = false;   
                        ev_erreur.Reset();
                        // After "!E0" the same head message is sent again, with no limit on
                        // retries.
                        if (l_mes.Count > 0)
                            ev_send.Set();
                        break;
                }
            }
            quit = true;
        }

        private void AjouteMes(string m)
        {
                lock (l_mes) l_mes.Enqueue(new Message(m));
                // With no open link the message just waits in the queue; a later AjouteMes on an
                // open link, or an ack or error, starts the sending.
                if(IsConnected || d_cdc.IsOpen)
                     ev_send.Set();
        }

        private void On_ReadCdc(object sender, EventMes e)
        {
            TraiteRecept();
        }

        private void On_ErreurCdc(object sender, ErreurEventsArgs e)
        {

        }
        public void SendMissive(string mis)
        {
            // Missives begin with '!', so Message gives them type 0; requests below begin with '?'
            // and get type 1.
            string p = "!" + mis + "\r\n\0";
            AjouteMes(p);
        }

        public void SendRequete(string r)
        {
            string p = "?" + r + "\r\n\0";
            AjouteMes(p);
        }

        public string AdresseIP
        {
            get { return ad_ip; }
            set { ad_ip = value; } 
        }

        public uint T_CON
        {
            get { return type_con; }
            set { type_con = value; }
        }

        public bool IsConnect 
        {
            get 
            {
                // T_CON 0 checks the serial port; any other value checks the inherited TCP
                // connection.
                if (type_con == 0)
                    return d_cdc.IsOpen;
                else
                    return IsConnected;
            }
        }

    }
}
