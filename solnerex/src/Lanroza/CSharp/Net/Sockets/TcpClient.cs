using System;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.Collections;
using System.Diagnostics;

namespace Lanroza.CSharp.Net.Sockets
{
    //Arguments d'erreur, contient l'exception levée
    public class ErreurEventsArgs : System.EventArgs
    {
        private Exception prvExcept;

        public ErreurEventsArgs(Exception except)
        {
            prvExcept = except;
        }

        public Exception Erreur
        {
            get { return prvExcept; }
            set { prvExcept = value; }
        }
    }

    public class TotoEventsArgs : System.EventArgs
    {
        public TotoEventsArgs()
        {
        }
    }

    //Implemente le Client TCP
    public class TcpClient
    {
        //Déclaration des délégués pour les événements
        public delegate void ErreurHandler(object sender, ErreurEventsArgs e);
        /// <summary>
        /// Outgoing packets go through prvEnvoi and leave from the background thread Surveille.
        /// Received bytes pile up in prvData until Lire or EffacerBuffer clears them.
        /// </summary>
        public enum TextEncodingType { TextAscii, TextUnicode, Textutf7, Textutf8 }

        //Déclaration des événements du composant
        //Erreurs dues à l'exploitation du composant
        public event ErreurHandler OnErrorDetectedEvent;
        //Réception d'une trame de données
        public event System.EventHandler OnDataArrival;
        //La connexion est établie
        public event System.EventHandler OnConnectionEtablished;
        //Le composant va être terminé
        public event System.EventHandler OnConnectionClosed;
        //Un envoi est complète
        public event System.EventHandler OnSendComplete;

        //Implémentation des propriétés publiques

        //Retourne la socket associée au composant
        public Socket Socket
        {
            get { return prvSocket; }
        }

        //Retourne l'hôte distant
        public string HoteDistant
        {
            get
            {
                // Without a socket or a remote end point, the remote host is "" and the remote
                // port is 0.
                if (prvSocket == null)
                    return "";
                if (prvSocket.RemoteEndPoint == null)
                    return "";
                return ((IPEndPoint)prvSocket.RemoteEndPoint).Address.ToString();
            }
        }

        //Retourne le port distant
        public int PortDistant
        {
            get
            {
                if (prvSocket == null)
                    return 0;
                if (prvSocket.RemoteEndPoint == null)
                    return 0;
                return ((IPEndPoint)prvSocket.RemoteEndPoint).Port;
            }
        }

        //Retourne si le composant est connecté
        public bool IsConnected
        {
            get
            {
                if (prvSocket != null)
                {
                    // Both must hold: prvConnecte is cleared as soon as Close runs, while
                    // Socket.Connected only reflects the last send or receive.
                    return prvConnecte && prvSocket.Connected;
                }
                else
                {
                    return false;
                }
            }
        }

        //Retourne l'hôte local
        public string HoteLocal
        {
            get
            {
                // Falls back to the machine's host name when there is no socket or no remote end
                // point.
                if (prvSocket == null)
                    return Dns.GetHostName();
                if (prvSocket.RemoteEndPoint == null)
                    return Dns.GetHostName();
                return ((IPEndPoint)prvSocket.LocalEndPoint).Address.ToString();
            }
        }

        //Retourne le port local
        public int PortLocal
        {
            get
            {
                if (prvSocket == null)
                    return 0;
                if (prvSocket.LocalEndPoint == null)
                    return 0;
                return ((IPEndPoint)prvSocket.LocalEndPoint).Port;
            }
        }

        //Variables privées
        private bool prvConnecte = false;
        private Thread prvThread = null;
        private Socket prvSocket = null;
        private byte[] prvData = null;
        // prvData et prvEnvoi sont partagés entre le thread de surveillance et l'appelant
        private object prvVerrou = new object();
        private Queue prvEnvoi = Queue.Synchronized(new Queue());

        //Constructeur du composant
        public TcpClient(Socket Socket)
        {
            try
            {
                prvThread = new Thread(new ThreadStart(this.Surveille));
                prvThread.IsBackground = true;
                prvThread.Priority = ThreadPriority.AboveNormal;

                prvSocket = Socket;
                // An unconnected socket is kept without starting the thread, and the instance
                // stays idle until Connecter.
                if (prvSocket.Connected)
                {
                    prvConnecte = true;
                    prvThread.Start();
                }
                else
                    prvConnecte = false;
            }
            catch (System.Exception e)
            {
                ErreurRecup(e);
            }
        }

        public TcpClient()
        {
            try
            {
                Initialise();
            }
            catch (System.Exception e)
            {
                ErreurRecup(e);
            }
        }

        //Ferme la socket avant de libérer l'objet
        ~TcpClient()
        {
            prvConnecte = false;
            prvSocket.Close();
            prvSocket = null;
        }



        //Initialise les paramètres de connexion et crée la socket
        private void Initialise()
        {
            //Ici, il ne devrait pas y avoir d'erreur si l'implémentation
            //.Net est valide.
            try
            {
                // A Thread can be started only once, so every reinitialisation builds a new
                // unstarted thread along with a new unconnected IPv4 TCP socket.
                prvThread = new Thread(new ThreadStart(this.Surveille));
                prvThread.IsBackground = true;
                prvThread.Priority = ThreadPriority.AboveNormal;
                prvSocket = new Socket(AddressFamily.InterNetwork,
                                       SocketType.Stream,
                                       ProtocolType.Tcp);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reports the exception, then tears the connection down and leaves a new socket and thread
        /// ready for another Connecter.
        /// </summary>
        private void ErreurRecup(Exception except)
        {
            Debug.WriteLine(except.Message, "Erreur TCPCLIENT ");
            if (OnErrorDetectedEvent != null)
                OnErrorDetectedEvent(this, new ErreurEventsArgs(except));
            Close();
            Initialise();
        }

        //Thread surveillant l'état de la socket
        private void Surveille()
        {
            // Runs until Close clears prvConnecte. Each pass polls for 1 microsecond, then sends
            // at most one queued packet, so reading and sending alternate without blocking.
            while (prvConnecte)
            {
                //On vérifie qu'on est bien connecté
                if (!prvSocket.Connected)
                {
                    Close();
                }
                else
                {
                    //On teste si des données sont en attente
                    if (prvSocket.Poll(1, SelectMode.SelectRead))
                    {
                        //On vérifie une dernière fois qu'on est bien connecté
                        if (prvSocket.Connected)
                        {
                            int i = 0;
                            byte[] IncommingData;
                            try
                            {
                                IncommingData = new byte[prvSocket.Available];
                                i = prvSocket.Receive(IncommingData);
                            }
                            catch (ObjectDisposedException) //La socket a été clôturée pendant le blocage
                            {
                                // The socket was closed while this thread read from it. The thread
                                // ends here after leaving a fresh socket.
                                Close();
                                Initialise();
                                return;
                            }

                            //La réception a été correctement acceptée
                            lock (prvVerrou)
                            {
                                if (prvData != null)
                                {
                                    // Appends the new bytes after the held ones: 5 held and 3 received
                                    // give an 8-byte prvData, old bytes first.
                                    byte[] TmpBuf = (byte[])prvData.Clone();
                                    prvData = new byte[TmpBuf.Length + i];
                                    TmpBuf.CopyTo(prvData, 0);
                                    IncommingData.CopyTo(prvData, TmpBuf.Length);
                                }
                                else
                                {
                                    prvData = (byte[])IncommingData.Clone();
                                }
                            }

                            if (i > 0)
                            {
                                // TraiteRecept sees the whole accumulated buffer, not only this
                                // chunk.
                                TraiteRecept();
                            }
                            else  //La connexion est fermée ou reset
                            {
                                Close();
                            }
                        }
                        else //La connexion n'est plus valide -> socket fermé
                        {
                            Close();
                        }
                    }
                    //On teste si des données sont en attente d'envoi
                    if (prvEnvoi.Count > 0)
                    {
                        //On vérifie qu'on est bien connecté
                        if (prvSocket.Connected)
                        {
                            try
                            {
                                // Runs on the watch thread, so OnSendComplete handlers do too. Any
                                // failure goes through ErreurRecup, which closes the connection.
                                byte[] TempData = (byte[])prvEnvoi.Dequeue();
                                prvSocket.Send(TempData, TempData.Length, SocketFlags.None);
                                if (OnSendComplete != null)
                                    OnSendComplete(this, new System.EventArgs());
                            }
                            catch (Exception e)
                            {
                                ErreurRecup(e);
                            }
                        }
                        else //La connexion n'est plus valide -> socket fermé
                        {
                            Close();
                        }
                    }
                }
            }

        }

        //Ferme la connexion et détruit le thread et la socket
        public virtual void Close()
        {
            Close(true);
        }

        public void Close(bool GenerateEvent)
        {
            // OnConnectionClosed fires only while prvConnecte is true. It is cleared just below,
            // so repeated Close calls raise it once.
            if (prvConnecte && GenerateEvent && OnConnectionClosed != null)
            {
                OnConnectionClosed(this, new System.EventArgs());
            }

            prvConnecte = false;
            // Closed from another thread, the watch thread first leaves its loop, so that it
            // never reads a socket that is closed or replaced under it.
            if (prvThread != null && prvThread != Thread.CurrentThread && prvThread.IsAlive)
                prvThread.Join();
            if (prvSocket != null)
            {
                if (prvSocket.Connected)
                    prvSocket.Shutdown(SocketShutdown.Both);
                prvSocket.Close();
            }
            prvSocket = null;
            prvThread = null;
            EffacerBuffer();
            // Close leaves the object reusable with a new socket and an unstarted thread. prvEnvoi
            // is not emptied, so queued packets go out on the next connection.
            Initialise();
        }

        public void EffacerBuffer()
        {
            lock (prvVerrou)
                prvData = null;
        }

        //Envoyer des données vers l'hôte distant
        public void Envoyer(string Texte)
        {
            // ASCII turns every character above 127 into '?'.
            byte[] Octets = System.Text.Encoding.ASCII.GetBytes(Texte);
            Envoyer(Octets);
        }
        public void Envoyer(string Text, TcpClient.TextEncodingType Encodeur)
        {
            byte[] Data;

            switch (Encodeur)
            {
                case TcpClient.TextEncodingType.TextUnicode:
                    Data = System.Text.Encoding.Unicode.GetBytes(Text);
                    break;
                case TcpClient.TextEncodingType.Textutf7:
                    Data = System.Text.Encoding.UTF7.GetBytes(Text);
                    break;
                case TcpClient.TextEncodingType.Textutf8:
                    Data = System.Text.Encoding.UTF8.GetBytes(Text);
                    break;
                default:
                    Data = System.Text.Encoding.ASCII.GetBytes(Text);
                    break;
            }
            Envoyer(Data);
        }

        public void Envoyer(byte[] Octets)
        {
            try
            {
                // Only queues. The bytes leave when the watch thread next finds the queue
                // non-empty, so nothing is sent while unconnected.
                prvEnvoi.Enqueue(Octets);
            }
            catch (System.Exception e)
            {
                ErreurRecup(e);
            }
        }

        //Implémentation des méthodes
        public virtual void TraiteRecept()
        {
        }

        //Implémentation des méthodes

        //Initialisation de la connexion 1er mode
        //Détruit et réinitialise la connexion si elle existe déjà
        //IP: Adresse IP de l'hôte distant
        //Port: Numéro de port du port distant
        public void Connecter(string IP, int Port)
        {
            // IPEndPorint Local = Rien
            IPEndPoint LocalEndPoint = new IPEndPoint(IPAddress.Any, 0);
            //Adresse Distante
            IPEndPoint RemoteEndPoint = new IPEndPoint(Dns.Resolve(IP).AddressList[0], Port);
            //Connecte
            Connecter(LocalEndPoint, RemoteEndPoint);
        }

        public void Connecter(IPEndPoint RemoteEndPoint)
        {
            // Port 0 with IPAddress.Any lets the system pick the local address and a free port.
            IPEndPoint LocalEndPoint = new IPEndPoint(IPAddress.Any, 0);
            //Connecte
            Connecter(LocalEndPoint, RemoteEndPoint);
        }

        public void Connecter(IPEndPoint LocalEndPoint, IPEndPoint RemoteEndPoint)
        {
            try
            {
                //Vérifie qu'il n'y a pas de connexions en cours
                if (prvSocket != null)
                {
                    // A live connection is closed first, which raises OnConnectionClosed before
                    // the new one is made.
                    if (prvSocket.Connected || prvConnecte)
                    {
                        Close();
                    }
                }
                else
                {
                    //Réinitialise l'environnement
                    Initialise();
                }

                //Début de la connexion
                prvSocket.Bind(LocalEndPoint);
                prvSocket.Connect(RemoteEndPoint);
                // Must be set before the thread starts, or Surveille leaves its loop at once.
                // OnConnectionEtablished handlers run before any data is read.
                prvConnecte = true;

                //On démarre le thread responsable de la réception des données
                if (OnConnectionEtablished != null)
                    OnConnectionEtablished(this, new System.EventArgs());
                prvThread.Start();
            }
            catch (Exception e)
            {
                ErreurRecup(e);
            }
        }

        public byte[] Lire(bool VideBuffer)
        {
            // Precondition: data has arrived, since prvData is null after EffacerBuffer. Returns a
            // copy. With VideBuffer false the same bytes come back next time, followed by newer
            // ones.
            byte[] Package;
            lock (prvVerrou)
            {
                Package = (byte[])prvData.Clone();

                if (VideBuffer)
                    EffacerBuffer();
            }

            return Package;
        }

        //Retourne le dernier package de données
        public byte[] Lire()
        {
            return Lire(true);
        }

        public string LireString(bool VideBuffer, TextEncodingType Encodeur)
        {
            byte[] PackageData = Lire(VideBuffer);
            switch (Encodeur)
            {
                case TextEncodingType.TextUnicode:
                    // Unicode here is UTF-16 little-endian, two bytes per character.
                    return System.Text.Encoding.Unicode.GetString(PackageData);
                case TextEncodingType.Textutf7:
                    return System.Text.Encoding.UTF7.GetString(PackageData);
                case TextEncodingType.Textutf8:
                    return System.Text.Encoding.UTF8.GetString(PackageData);
                default:
                    return System.Text.Encoding.ASCII.GetString(PackageData);
            }
        }

        public string LireString(TextEncodingType Encodeur)
        {
            return LireString(true, Encodeur);
        }

        public string LireString(bool VideBuffer)
        {
            return LireString(VideBuffer, TextEncodingType.TextAscii);
        }

        public string LireString()
        {
            return LireString(true, TextEncodingType.TextAscii);
        }
    }
}
