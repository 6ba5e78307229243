/*
 * Checks that Update on a Repository<Credit> replaces the stored entity whose Id matches and does
 * nothing with one whose Id matches no stored entity, so the count stays at two.
 */
using System.Linq;
using SalaireAlgerie.Business;
using SalaireAlgerie.Infrastructure;
using Xunit;

namespace SalaireAlgerie.Tests
{
    public class RepositoryTests
    {
        [Fact]
        public void UpdateReplacesByIdAndIgnoresAnUnknownId()
        {
            var repository = new Repository<Credit>();
            var credit = new Credit("Prime", 500, 1, "month");
            repository.Create(credit);
            repository.Create(new Credit("Heures", 200, 2, "month"));

            var replacement = new Credit("Prime", 800, 1, "month");
            // Reflection on EntityBase gives the replacement the first credit's Id, the key Update
            // matches on.
            typeof(EntityBase).GetProperty("Id").SetValue(replacement, credit.Id);
            repository.Update(replacement);
            repository.Update(new Credit("Inconnu", 1, 1, "month"));

            Assert.Equal(2, repository.Get().Count());
            Assert.Same(replacement, repository.GetById(credit.Id));
            Assert.DoesNotContain(repository.Get(), c => c.Label == "Inconnu");
        }
    }
}
