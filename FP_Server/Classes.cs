using System;
using System.IO;
using System.Windows.Forms;

namespace FP_Server
{
    /// <summary>
    /// Item of a combo box: the text shown and its value
    /// </summary>
    public class cb_list
    {
        private string display;
        private object value;

        public cb_list(string display, object value)
        {
            this.display = display;
            this.value = value;
        }

        public string Display
        {
            get { return display; }
            set { display = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public override string ToString()
        {
            return display;
        }
    }

    public class _DGV : DataGridView
    {
        public _DGV()
        {
            // DoubleBuffered is protected on Control, so it can only be switched on from a
            // subclass like this one.
            DoubleBuffered = true;
        }
    }

    /// <summary>
    /// Watcher of an incoming folder with the device its files go to
    /// </summary>
    public class _FSW : FileSystemWatcher
    {
        public string DeviceName = "";
    }

    /// <summary>
    /// Item or cash line of a receipt command file
    /// </summary>
    public class rcpt_line
    {
        public string code = "";
        public string description = "";
        public string unit_name = "";
        public string display_line_1 = "";
        public string display_line_2 = "";
        public decimal quantity = 0;
        public decimal price = 0;
        public int vat_info = 0;
        /// <summary>
        /// -1 means no department; exec_cmd sends a department only when the value is 0 or more.
        /// </summary>
        public int department = -1;
        public decimal discount = 0;
        /// <summary>
        /// -1 means no adjustment. exec_cmd prints an item adjustment only when this is set and
        /// discount is non-zero. A surcharge writes this field and discount after a discount has,
        /// so the surcharge wins when both are given.
        /// </summary>
        public int discount_type = -1;
        public decimal cash_amount = 0;
    }

    /// <summary>
    /// Payment of a receipt command file
    /// </summary>
    public class rcpt_payment
    {
        public decimal amount = 0;
        public string type = "";
    }

    /// <summary>
    /// OPOS result codes with their names
    /// </summary>
    public enum _opos_err
    {
        /// <summary>
        /// Values match the OPOS result codes, so an int result can be cast here to get the name
        /// written to the result file.
        /// </summary>
        OPOS_SUCCESS = 0,
        OPOS_E_CLOSED = 101,
        OPOS_E_CLAIMED = 102,
        OPOS_E_NOTCLAIMED = 103,
        OPOS_E_NOSERVICE = 104,
        OPOS_E_DISABLED = 105,
        OPOS_E_ILLEGAL = 106,
        OPOS_E_NOHARDWARE = 107,
        OPOS_E_OFFLINE = 108,
        OPOS_E_NOEXIST = 109,
        OPOS_E_EXISTS = 110,
        OPOS_E_FAILURE = 111,
        OPOS_E_TIMEOUT = 112,
        OPOS_E_BUSY = 113,
        OPOS_E_EXTENDED = 114,
        OPOS_EFPTR_COVER_OPEN = 201,
        OPOS_EFPTR_JRN_EMPTY = 202,
        OPOS_EFPTR_REC_EMPTY = 203,
        OPOS_EFPTR_SLP_EMPTY = 204,
        OPOS_EFPTR_SLP_FORM = 205,
        OPOS_EFPTR_MISSING_DEVICES = 206,
        OPOS_EFPTR_WRONG_STATE = 207
    }
}
