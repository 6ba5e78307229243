/*
 * Month abbreviations with values 0 to 11, used by Month to fill monthName.
 */
namespace SalaireAlgerie.Business
{
    public enum MonthEnum
    {
        JANV,
        FEVR,
        MARS,
        AVRL,
        MAI,
        JUIN,
        JUIL,
        AOUT,
        SEPT,
        OCT,
        NOV,
        DEC,
    }
}
