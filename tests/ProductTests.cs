/*
 * xUnit tests for Product that run on a real database file and read every result back through
 * GetAll. The constructor gives each test an empty store, so ids start at 1 and the tests can rely
 * on key values. One test swaps the current culture and restores it afterwards, so later tests are
 * not affected.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace toolGuanJia01
{
    public class ProductTests
    {
        private Product product;

        // Each test starts on a new, empty database under the working directory.
        public ProductTests()
        {
            // The file is deleted before Product is constructed, so the new instance starts empty
            // and issues ids from 1.
            File.Delete(Path.Combine("data", "OneDb2.mdb"));
            product = new Product();
        }

        [Fact]
        public void AddStoresTheRowAndANullNameAsEmpty()
        {
            Assert.True(product.Add("Tea", 12.5m, 2));
            Assert.True(product.Add(null, 3m, 1));
            Product[] all = product.GetAll().Values.ToArray();
            // The null-named row has category 1 and Tea has category 2, so in category order the
            // empty name comes first and all[1] is Tea.
            Assert.Equal(new[] { "", "Tea" }, all.Select(p => p.Cname));
            Assert.Equal(12.5m, all[1].Price);
            Assert.Equal(2, all[1].C_id);
            Assert.Equal(0, all[1].NumberGoGo);
        }

        [Fact]
        public void UpdateChangesNamePriceAndCategoryOfThatIdOnly()
        {
            product.Add("Tea", 12.5m, 2);
            product.Add("Cup", 3m, 1);
            int id = product.GetAll().Keys.Max();
            Assert.True(product.Update(id, "Mug", 4.5m, 3));
            Product changed = product.GetAll()[id];
            Assert.Equal("Mug", changed.Cname);
            Assert.Equal(4.5m, changed.Price);
            Assert.Equal(3, changed.C_id);
            // Ids are consecutive, so id - 1 is the Tea row, and it must keep its name.
            Assert.Equal("Tea", product.GetAll()[id - 1].Cname);
            // No row has id + 1, so Update reports false instead of changing anything.
            Assert.False(product.Update(id + 1, "Mug", 4.5m, 3));
        }

        [Fact]
        public void AddAndUpdateKeepTheFractionOfThePriceUnderACommaCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes 12.5 as "12,5", and the price must still come back with its fraction,
            // as 12.5 and 4.25.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.True(product.Add("Tea", 12.5m, 2));
                int id = product.GetAll().Keys.Single();
                Assert.Equal(12.5m, product.GetAll()[id].Price);
                Assert.True(product.Update(id, "Mug", 4.25m, 3));
                Assert.Equal(4.25m, product.GetAll()[id].Price);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void StockInOverwritesNumberGoGo()
        {
            product.Add("Tea", 12.5m, 2);
            int id = product.GetAll().Keys.Single();
            Assert.True(product.Update(id, 20));
            // The second stock-in replaces 20 with 5 rather than adding to make 25.
            Assert.True(product.Update(id, 5));
            Assert.Equal(5, product.GetAll()[id].NumberGoGo);
            Assert.False(product.Update(id + 1, 5));
        }

        [Fact]
        public void RemoveDeletesTheRowAndIsFalseForAnUnknownId()
        {
            product.Add("Tea", 12.5m, 2);
            int id = product.GetAll().Keys.Single();
            Assert.True(product.Remove(id));
            Assert.Empty(product.GetAll());
            Assert.False(product.Remove(id));
        }

        [Fact]
        public void GetAllIsKeyedByIdInCategoryOrder()
        {
            product.Add("Tea", 12.5m, 3);
            product.Add("Cup", 3m, 1);
            product.Add("Mug", 4.5m, 2);
            var all = product.GetAll();
            // Rows inserted with categories 3, 1, 2 come back ordered 1, 2, 3. Their ids still
            // follow insert order, so Cup, added second, is under key 2.
            Assert.Equal(new[] { 1, 2, 3 }, all.Values.Select(p => p.C_id));
            Assert.All(all, pair => Assert.Equal(pair.Key, pair.Value.Id));
            Assert.Equal("Cup", all[2].Cname);
        }
    }
}
