/*
 * Checks Salary.getNetAPayer against hand-worked figures for a 22-day month. It covers the gains,
 * social security, basket premium and IRG of a 40000 salary, the zero IRG below its threshold,
 * credits and debits counted once per call, and the one-argument overload.
 */
using System.Collections.Generic;
using SalaireAlgerie.Business;
using Xunit;

namespace SalaireAlgerie.Tests
{
    public class SalaryTests
    {
        /// <summary>
        /// 22 days at a basket premium of 300 give the 6600 PRIME_DE_PANIER asserted below.
        /// </summary>
        private static readonly Month March = new Month(2, 0, 22, "employee");

        [Fact]
        public void NetOfTheCommentExample()
        {
            var salary = new Salary(40000, 300, March.Id);

            var net = salary.getNetAPayer(March, new List<Credit>(), new List<Debit>());

            // Net = gains 51400 - social security 4032 - IRG 7610.4 = 39757.6. Gains are 40000 +
            // 800 + 4000 + 6600, and social security is 9% of 44800.
            Assert.Equal(39757.6m, net);
            Assert.Equal(39757.6m, salary.NetApayer);
            Assert.Equal(800m, salary.GainIEP);
            Assert.Equal(4000m, salary.GainPRI);
            Assert.Equal(4032m, salary.Retenu_SS);
            Assert.Equal(6600m, salary.PRIME_DE_PANIER);
            Assert.Equal(7610.4m, salary.Retenue_IRG);
            Assert.Equal(51400m, salary.GainsTotal);
        }

        [Fact]
        public void NoIncomeTaxIsWithheldBelowItsThreshold()
        {
            // IRG base 10192 + 6600 = 16792, under 22000.
            var salary = new Salary(10000, 300, March.Id);

            var net = salary.getNetAPayer(March, new List<Credit>(), new List<Debit>());

            Assert.Equal(0m, salary.Retenue_IRG);
            // With no IRG, net is just gains less social security, and the one-argument overload
            // gives the same value.
            Assert.Equal(salary.GainsTotal - salary.Retenu_SS, net);
            Assert.Equal(net, salary.getNetAPayer(March));
        }

        [Fact]
        public void CreditsAreAddedAndDebitsSubtractedOnceOnEveryCall()
        {
            var salary = new Salary(40000, 300, March.Id);
            var credits = new List<Credit> { new Credit("Prime", 500, 1, March.Id), new Credit("Heures", 200, 2, March.Id) };
            var debits = new List<Debit> { new Debit("Avance", 300, 1, March.Id) };

            // A second call with the same lists must not add them again, so credits stay at 500 +
            // 200 = 700 and debits at 300.
            salary.getNetAPayer(March, credits, debits);
            var net = salary.getNetAPayer(March, credits, debits);

            Assert.Equal(39757.6m + 700 - 300, net);
            Assert.Equal(700m, salary.Credits);
            Assert.Equal(300m, salary.Debits);
        }

        [Fact]
        public void OneArgumentOverloadUsesTheGlobalBasketPremiumAndTheStoredCreditsAndDebits()
        {
            // A basket premium of 100 a day, against the 300 of Parameters.PRIME_DE_PANIER.
            var salary = new Salary(40000, 100, March.Id);
            salary.getNetAPayer(March, new List<Credit> { new Credit("Prime", 500, 1, March.Id) },
                new List<Debit> { new Debit("Avance", 300, 1, March.Id) });
            var netWithOwnPremium = salary.NetApayer;

            var net = salary.getNetAPayer(March);

            // The net is the 300-premium figure with the credit and debit stored by the earlier
            // call, while NetApayer keeps the value the three-argument call set.
            Assert.Equal(39757.6m + 500 - 300, net);
            Assert.Equal(netWithOwnPremium, salary.NetApayer);
        }
    }
}
