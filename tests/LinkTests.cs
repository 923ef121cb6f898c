/*
 * Exercises didacom's frame queue over a real TCP link to a FakeBoard, and the TcpClient it sits
 * on. Open attaches a handler to each didacom event, stores the text of each received data frame
 * in recu and connects. The tests check that a missive waits for the board's "!OK", that "!E0"
 * sends the head frame again, that a request's answer holds the queue until ValidReq, that an
 * acknowledgement and a data frame in one receive are both taken, and how refusal, closing and
 * reconnecting behave with and without handlers.
 */
using System;
using System.Threading;
using Lanroza.CSharp.Net.Sockets;
using solnerex;
using Xunit;

namespace tests
{
    public class LinkTests
    {
        /// <summary>
        /// Written by the receive handler and read by the test thread through Ui.Until.
        /// </summary>
        private string recu;

        private didacom Open(FakeBoard board)
        {
            didacom com = new didacom();
            com.T_CON = 1;
            com.OnConnectionEtablished += delegate { };
            com.OnConnectionClosed += delegate { };
            com.OnSendComplete += delegate { };
            com.OnErrorDetectedEvent += delegate { };
            com.OnTraiteRecept += (s, e) => recu = e.Message;
            // SetThreadMes(true) comes before every Connecter in these tests, including after a
            // Close.
            com.SetThreadMes(true);
            com.Connecter("127.0.0.1", board.Port);
            Assert.True(com.IsConnect);
            return com;
        }

        [Fact]
        public void MissivesLeaveOneAtATimeAfterOk()
        {
            using (FakeBoard board = new FakeBoard())
            {
                // The board never answers, so nothing is acknowledged.
                board.Answer = f => null;
                didacom com = Open(board);
                com.SendMissive("A 1");
                com.SendMissive("B");
                Assert.Equal("!A 1", board.Next());
                // B waits: nothing else reaches the board within 400 ms.
                Assert.Null(board.Next(400));
                // On the wire a frame is "!" plus the text, CR LF and a trailing NUL; the board
                // trims that NUL when it reads the following frame.
                Assert.Equal("!A 1\r\n\0", board.Raw);
                board.Send("!OK\r\n");
                Assert.Equal("!B", board.Next());
                com.Close();
            }
        }

        [Fact]
        public void ErrorFrameSendsTheHeadAgain()
        {
            using (FakeBoard board = new FakeBoard())
            {
                int n = 0;
                // The first frame gets "!E0" and every later one "!OK".
                board.Answer = f => n++ == 0 ? "!E0" : "!OK";
                didacom com = Open(board);
                com.SendMissive("A");
                com.SendMissive("B");
                Assert.Equal("!A", board.Next());
                Assert.Equal("!A", board.Next());
                Assert.Equal("!B", board.Next());
                com.Close();
            }
        }

        [Fact]
        public void DataFrameIsOfferedAndValidReqLetsTheNextGo()
        {
            using (FakeBoard board = new FakeBoard())
            {
                board.Answer = f => f == "?XYZ" ? "!XYZ 1" : null;
                didacom com = Open(board);
                // Waits until the board has accepted the socket, so board.Send below has a client
                // to write to.
                Assert.True(Ui.Until(() => board.Connections == 1));
                com.ValidReq(); // answers when nothing was sent
                // An error frame arrives with nothing sent; the sleep lets it be handled before
                // the request goes out.
                board.Send("!E0\r\n");
                Thread.Sleep(200);
                com.SendRequete("XYZ");
                com.SendMissive("B");
                Assert.Equal("?XYZ", board.Next());
                Assert.True(Ui.Until(() => recu != null));
                // The leading "!" is removed but the CR LF stays in the message.
                Assert.Equal("XYZ 1\r\n", recu);
                // The data answer alone does not free the queue; B leaves only after ValidReq.
                Assert.Null(board.Next(400));
                com.ValidReq();
                Assert.Equal("!B", board.Next());
                com.Close();
            }
        }

        [Fact]
        public void AckAndFrameInOneReceiveAreBothHandled()
        {
            using (FakeBoard board = new FakeBoard())
            {
                // FakeBoard appends CR LF, so this answer arrives as "!OK\r\n!XYZ 2\r\n" in a
                // single send.
                board.Answer = f => f == "!A" ? "!OK\r\n!XYZ 2" : "!OK";
                didacom com = Open(board);
                com.SendMissive("A");
                com.SendMissive("B");
                Assert.Equal("!A", board.Next());
                Assert.Equal("!B", board.Next());
                Assert.True(Ui.Until(() => recu != null));
                Assert.Equal("XYZ 2\r\n", recu);
                com.Close();
            }
        }

        [Fact]
        public void LinkWithNoHandlerIsRefusedThenConnectsSendsAndCloses()
        {
            int port = FakeBoard.FreePort();
            didacom com = new didacom();
            com.T_CON = 1;
            // No handler is attached to any event here, and the refused connection leaves
            // IsConnect false.
            com.Connecter("127.0.0.1", port);
            Assert.False(com.IsConnect);
            using (FakeBoard board = new FakeBoard())
            {
                com.SetThreadMes(true);
                com.Connecter("127.0.0.1", board.Port);
                com.SendMissive("A");
                com.SendMissive("B");
                Assert.Equal("!A", board.Next());
                Assert.Equal("!B", board.Next());
                com.Close();
                Assert.False(com.IsConnect);
            }
        }

        [Fact]
        public void ReconnectsAfterClose()
        {
            using (FakeBoard board = new FakeBoard())
            {
                didacom com = Open(board);
                com.Close();
                com.ValidReq(); // an answer that comes in as the link closes
                com.SetThreadMes(true);
                com.Connecter("127.0.0.1", board.Port);
                com.SendMissive("A");
                Assert.Equal("!A", board.Next());
                // The second Connecter opened a new socket on the same board.
                Assert.Equal(2, board.Connections);
                com.Close();
            }
        }

        [Fact]
        public void TcpClientReportsRefusalThenConnectsAndClosesOnce()
        {
            int port = FakeBoard.FreePort();
            int erreurs = 0, fermetures = 0;
            TcpClient client = new TcpClient();
            client.OnErrorDetectedEvent += (s, e) => erreurs++;
            client.OnConnectionEtablished += delegate { };
            client.OnConnectionClosed += delegate { fermetures++; };
            client.Connecter("127.0.0.1", port);
            // A refused connection raises the error event once and leaves the client unconnected.
            Assert.Equal(1, erreurs);
            Assert.False(client.IsConnected);
            using (FakeBoard board = new FakeBoard())
            {
                client.Connecter("127.0.0.1", board.Port);
                Assert.True(client.IsConnected);
                Assert.True(Ui.Until(() => board.Connections == 1));
                // Shutting down the board's side is seen by the client as a closed connection.
                board.Drop();
                Assert.True(Ui.Until(() => fermetures > 0));
                Thread.Sleep(200);
                client.Close();
                Thread.Sleep(200);
                // Closing after the board dropped the link raises no second close event; the
                // sleeps give a late one time to show.
                Assert.Equal(1, fermetures);
            }
        }
    }
}
