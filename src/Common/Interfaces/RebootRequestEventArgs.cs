/*
 * Event data that says whether a reboot is pending and carries a Cancel flag that handlers can
 * set.
 */
namespace Common.Interfaces
{
    public class RebootRequestEventArgs : System.EventArgs
    {
        public static readonly RebootRequestEventArgs Empty = new RebootRequestEventArgs(false);
        public bool RebootPending { get; private set; }

        public RebootRequestEventArgs(bool rebootPending)
        {
            this.RebootPending = rebootPending;
        }

        public bool Cancel { get; set; }
    }
}
