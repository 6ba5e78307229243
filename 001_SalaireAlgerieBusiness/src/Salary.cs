/*
 * Computes a month's pay breakdown and keeps every intermediate figure in public properties for
 * display. IEP and PRI percentages are added to the base salary, social security is withheld on
 * that sum, a per-working-day basket premium is added, and IRG is withheld on the remainder. Each
 * getNetAPayer call overwrites the stored figures, so the properties reflect only the last call.
 * The two overloads differ in where the daily premium comes from and in how credits and debits
 * enter the result.
 */
using System;
using System.Collections.Generic;

namespace SalaireAlgerie.Business
{
    public class Salary : EntityBase

    {
        private Salary()
        {

        }
        public Salary(Decimal salaireDeBase, Decimal basketPremium , String monthId)
        {
            this.SalaireDeBase = salaireDeBase;
            this.BasketPremium = basketPremium;
            this.MonthId = monthId;
        }
        public Decimal NetApayer { get; set; }
        public Decimal SalaireDeBase { get; set; }
        public Decimal BasketPremium { get; set; }
        public Decimal SalaireBrutGlobal { get; set; }
        public Decimal Salaire_soumis_a_SS { get; set; }
        public Decimal Salaire_soumis_a_IRG { get; set; }
        public Decimal Salaire_Brut_Global { get; set; }
        public Decimal Retenue_IRG { get; set; }
        public Decimal Retenue_IRGBase { get; set; }
        public Decimal PRIME_DE_PANIER { get; set; }
        public Decimal GainIEP { get; set; }
        public Decimal GainPRI { get; set; }
        public Decimal Retenu_SSBase { get; set; }
        public Decimal Retenu_SS { get; set; }
        public Decimal GainsTotal { get; set; }
        public Decimal RetenuesTotal { get; set; }

        public Decimal Credits { get; set; }
        public Decimal Debits { get; set; }

        public String MonthId { get; set; }



        /// <summary>
        /// Returns gains minus withholdings, plus credit Values, minus debit Values, and also
        /// stores the result in NetApayer. Example: base 30000, BasketPremium 100 and 22 days give
        /// IEP 600, PRI 3000, SS base 33600, SS 3024, premium 2200, IRG base 32776, IRG 3232.8,
        /// gains 35800 and net 29543.2. A 1000 credit and a 500 debit then give 30043.2. Both lists
        /// must be non-null, and empty lists add zero.
        /// </summary>
        public decimal getNetAPayer(Month month, List<Credit> credits, List<Debit> debits)
        {
            this.GainIEP = Parameters.IEP * this.SalaireDeBase;
            this.GainPRI = Parameters.PRI * this.SalaireDeBase;
            this.Retenu_SSBase = this.SalaireDeBase + this.GainIEP + this.GainPRI;
            this.Retenu_SS = this.Retenu_SSBase * Parameters.RETENUE_SS;
            this.PRIME_DE_PANIER = this.BasketPremium * month.Jours_ouvrables;
            this.Retenue_IRGBase = this.Retenu_SSBase + this.PRIME_DE_PANIER - this.Retenu_SS;
            // IRG is linear in its base: (base − 30000) × 0.3 + 2400, and 0 for a base below 22000.
            this.Retenue_IRG = Math.Max(0, ((this.Retenue_IRGBase - 30000) * 0.3m + 4000) - 1600);


            this.Salaire_soumis_a_SS = this.Retenu_SSBase;
            this.Salaire_soumis_a_IRG = this.Retenue_IRGBase;

            this.GainsTotal = this.SalaireDeBase + this.GainIEP + this.GainPRI + this.PRIME_DE_PANIER;
            this.RetenuesTotal = this.Retenu_SS + this.Retenue_IRG;
            this.SalaireBrutGlobal = this.GainsTotal;






            this.NetApayer = this.GainsTotal - this.RetenuesTotal;

            // The totals restart at zero, so repeated calls do not add to sums from an earlier
            // call.
            this.Credits = 0;
            foreach (Credit credit in credits)
            {
                this.Credits = this.Credits + credit.Value;
            }
            this.NetApayer = this.NetApayer + this.Credits;

            this.Debits = 0;
            foreach (Debit debit in debits)
            {
                this.Debits = this.Debits + debit.Value;
            }
            this.NetApayer = this.NetApayer - this.Debits;

            return this.NetApayer;
        }
        /// <summary>
        /// Takes the fixed Parameters.PRIME_DE_PANIER per day in place of BasketPremium and leaves
        /// NetApayer unchanged. It applies whatever Credits and Debits are already stored: zero on
        /// a new object, or the totals left by the list overload.
        /// </summary>
        public decimal getNetAPayer(Month month)
        {
            this.GainIEP = Parameters.IEP * this.SalaireDeBase;
            this.GainPRI = Parameters.PRI * this.SalaireDeBase;
            this.Retenu_SSBase = this.SalaireDeBase + this.GainIEP + this.GainPRI;
            this.Retenu_SS = this.Retenu_SSBase * Parameters.RETENUE_SS;
            this.PRIME_DE_PANIER = Parameters.PRIME_DE_PANIER * month.Jours_ouvrables;
            this.Retenue_IRGBase = this.Retenu_SSBase + this.PRIME_DE_PANIER - this.Retenu_SS;
            this.Retenue_IRG = Math.Max(0, ((this.Retenue_IRGBase - 30000) * 0.3m + 4000) - 1600);


            this.Salaire_soumis_a_SS = this.Retenu_SSBase;
            this.Salaire_soumis_a_IRG = this.Retenue_IRGBase;

            this.GainsTotal = this.SalaireDeBase + this.GainIEP + this.GainPRI + this.PRIME_DE_PANIER;
            this.RetenuesTotal = this.Retenu_SS + this.Retenue_IRG;
            this.SalaireBrutGlobal = this.GainsTotal;

            return this.GainsTotal - this.RetenuesTotal + this.Credits - this.Debits;
        }




    }
}
