/*
 * Names an element and declares the virtual operations for configuring it, reading its state and
 * handling received text. Each default returns null, false or 0, or does nothing, so a derived
 * class overrides only what it needs.
 */
namespace solnerex
{
   public class etd_element
    {
        private string name;
        public etd_element(string n)
        {
            name = n;
        }

        public string Name
        {
            get { return name; }
        }

        public virtual string ConfEtd(int n)
        {
            return null;
        }

        public virtual string DemandConf(int r)
        {
            return null;
        }

        /// <summary>
        /// Returning false by default means the text is reported as not handled.
        /// </summary>
        public virtual bool TraiteRecept(string s)
        {
            return false;
        }

        public virtual bool LitEtat(int n)
        {
            return false;
        }

        public virtual int LitInt(int n)
        {
            return 0;
        }

        public virtual void LitEtdConf(object element)
        {

        }

        public virtual void SaveEtdConf(object element)
        {

        }
    }

}
