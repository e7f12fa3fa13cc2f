// The host's part of a start on the Android stand-in, and no more: Android launches the app's main
// activity, then this prints what the screen holds.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using ShoppingLight.Models;
using Xamarin.Forms;

ActivityThread.Launch(Assembly.Load("ShoppingLight.Droid"));

var shell = (Shell)Application.Current.MainPage;
foreach (var item in shell.Items)
    Console.WriteLine($"Menu: {item.Title}");

var page = shell.CurrentPage;
Console.WriteLine($"Page: {page.Title}");
foreach (ShoppingList list in page.Descendants().OfType<CollectionView>().Single().ItemsSource)
    Console.WriteLine($"List: {list.Name}");
