/*
 * A fresh Start is expected to show three menu items and open the lists page, with every title in
 * Hungarian.
 */
using ShoppingLight.Views;
using Xunit;

namespace ShoppingLight.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void MainActivityShowsTheMenuAndTheListsPageInHungarian()
        {
            var shell = Start();

            Assert.Equal(new[] { "Bejelentkezés", "Bevásárlólisták", "Beállítások" }, System.Linq.Enumerable.Select(shell.Items, item => item.Title));
            Assert.IsType<ListsPage>(Shown);
            Assert.Equal("Bevásárlólisták", Shown.Title);
        }
    }
}
