/*
 * Year labels Y2019 through Y2022, with values 0 to 3.
 */
namespace SalaireAlgerie.Business
{
    public enum YearEnum
    {
        Y2019,
        Y2020,
        Y2021,
        Y2022,
    }
}
