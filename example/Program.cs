/*
 * Exercises Product end to end against its database: two rows are added, the newest one is renamed
 * and given a stock-in count, every row is printed, and then that row is removed twice. Each
 * call's bool result is printed next to what it did.
 */
using System;
using System.Linq;

namespace toolGuanJia01
{
    class Program
    {
        // Run from the output folder: Product keeps its data in data\OneDb2.mdb under the working directory.
        static void Main()
        {
            Product product = new Product();
            Console.WriteLine("Add Tea, 12.5, category 2: " + product.Add("Tea", 12.5m, 2));
            Console.WriteLine("Add Cup, 3, category 1: " + product.Add("Cup", 3m, 1));
            // The highest key is taken as the row just added, Cup, because ids grow with each
            // insert.
            int id = product.GetAll().Keys.Max();
            Console.WriteLine("Update " + id + " to Mug, 4.5, category 1: " + product.Update(id, "Mug", 4.5m, 1));
            Console.WriteLine("Stock-in " + id + " set to 20: " + product.Update(id, 20));
            foreach (Product p in product.GetAll().Values)
            {
                Console.WriteLine("  " + p.Id + " " + p.Cname + ", price " + p.Price + ", category " + p.C_id + ", stock-in " + p.NumberGoGo);
            }
            Console.WriteLine("Remove " + id + ": " + product.Remove(id));
            // The row is already gone, so this second removal prints False.
            Console.WriteLine("Remove " + id + " again: " + product.Remove(id));
            Console.WriteLine("Products left: " + product.GetAll().Count);
        }
    }
}
