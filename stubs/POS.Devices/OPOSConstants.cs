// Stand-in for the OPOS fiscal printer driver's constants (POS.Devices): the UPOS values of the
// names that FP_Server and CommTool use, and of the results this stand-in gives.
namespace POS.Devices
{
    public enum OPOS_Constants
    {
        OPOS_SUCCESS = 0,
        OPOS_S_CLOSED = 1,
        OPOS_S_IDLE = 2,
        OPOS_E_CLOSED = 101,
        OPOS_E_NOTCLAIMED = 103,
        OPOS_E_DISABLED = 105,
        OPOS_E_ILLEGAL = 106,
        OPOS_E_NOEXIST = 109,
        OPOS_E_FAILURE = 111,
        OPOS_E_EXTENDED = 114,
        OPOS_OR_ALREADYOPEN = 301,
        OPOS_OR_REGBADNAME = 302
    }

    public enum OPOSFiscalPrinterConstants
    {
        FPTR_S_JOURNAL = 1,
        FPTR_S_RECEIPT = 2,

        FPTR_AT_AMOUNT_DISCOUNT = 1,
        FPTR_AT_AMOUNT_SURCHARGE = 2,
        FPTR_AT_PERCENTAGE_DISCOUNT = 3,
        FPTR_AT_PERCENTAGE_SURCHARGE = 4,

        FPTR_GD_CURRENT_TOTAL = 1,

        FPTR_MT_FREE_TEXT = 24,

        FPTR_PS_MONITOR = 1,
        FPTR_PS_FISCAL_RECEIPT = 2,
        FPTR_PS_FISCAL_RECEIPT_TOTAL = 3,
        FPTR_PS_FISCAL_RECEIPT_ENDING = 4,
        FPTR_PS_NONFISCAL = 9,

        FPTR_RT_CASH_IN = 1,
        FPTR_RT_CASH_OUT = 2,
        FPTR_RT_SALES = 4,
        FPTR_RT_SIMPLE_INVOICE = 6,
        FPTR_RT_REFUND = 7,

        FPTR_RT_ORDINAL = 1,
        FPTR_RT_DATE = 2,

        OPOS_EFPTR_COVER_OPEN = 201,
        OPOS_EFPTR_JRN_EMPTY = 202,
        OPOS_EFPTR_REC_EMPTY = 203,
        OPOS_EFPTR_SLP_EMPTY = 204,
        OPOS_EFPTR_MISSING_DEVICES = 206,
        OPOS_EFPTR_WRONG_STATE = 207
    }
}
