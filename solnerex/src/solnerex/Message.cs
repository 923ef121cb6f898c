/*
 * Holds one queued outgoing frame: its text, a status the sender sets, and a type fixed when it is
 * built.
 */
using System;

namespace solnerex
{
    class Message
    {
        private string mes;
        private int etat = 0;
        private int type = 0;

        public Message(string s)
        {
            mes = s;
            etat = 0;
            // A leading '!' gives type 0 and anything else type 1; an empty string throws
            // IndexOutOfRangeException here.
            if (s[0] == '!')
                type = 0;
            else
                type = 1;
        }

        public string Mes
        {
            get
            {
                return mes;
            }
        }

        public int status
        {
            get
            {
                return etat;
            }
            set
            {
                etat = value;
            }
        }

        public int Type
        {
            get { return type; }
        }
    }
}
