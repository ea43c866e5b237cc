namespace Common.Interfaces
{
    public class RebootRequestEventArgs : System.EventArgs
    {
        /// <summary>
        /// Shared instance meaning that no reboot is pending.
        /// </summary>
        public static readonly RebootRequestEventArgs Empty = new RebootRequestEventArgs(false);
        public bool RebootPending { get; private set; }

        public RebootRequestEventArgs(bool rebootPending)
        {
            this.RebootPending = rebootPending;
        }
    }
}
