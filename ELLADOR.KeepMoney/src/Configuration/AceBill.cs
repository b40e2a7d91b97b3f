namespace ELLADOR.KeepMoney.Configuration
{
    /// <summary>
    /// Billing period options.
    /// </summary>
    public sealed class AceBill
    {
        private BillsMode billMode = BillsMode.Month;
        public BillsMode BillMode
        {
            get
            {
                return billMode;
            }
            set
            {
                billMode = value;
            }
        }

        /// <summary>
        /// Day of the month the bill closes on, used when BillMode is Bill.
        /// </summary>
        private int billDay = 1;
        public int BillDay
        {
            get
            {
                return billDay;
            }
            set
            {
                billDay = value;
            }
        }

        /// <summary>
        /// When true, entries of bills already closed cannot be edited or deleted.
        /// </summary>
        private bool lockBill = false;
        public bool LockBill
        {
            get
            {
                return lockBill;
            }
            set
            {
                lockBill = value;
            }
        }
    }
}
