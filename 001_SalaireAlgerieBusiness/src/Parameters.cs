/*
 * Pay rates as decimal fractions plus a daily premium amount. The fields are static but not
 * readonly, so any change affects every later computation.
 */
using System;

namespace SalaireAlgerie.Business
{
    public static class Parameters
    {
        public static Decimal IEP = 0.02m;
        public static Decimal PRI = 0.1m;
        public static Decimal RETENUE_SS = 0.09m;
        public static Decimal PRIME_DE_PANIER = 300;
    }
}
