using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

// The app keeps its state in statics, as on a phone: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShoppingLight.Tests
{
    /// <summary>
    /// Each test starts the app as Android does, on a data folder of its own, and acts as its user:
    /// a tap runs the bound command, prompts are answered in turn and alerts are collected.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        private readonly Queue<string> answers = new Queue<string>();
        protected readonly List<AlertArguments> Alerts = new List<AlertArguments>();

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, prompt) => prompt.SetResult(answers.Dequeue()));
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => { Alerts.Add(alert); alert.SetResult(true); });
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
        }

        /// <summary>
        /// Starts the app, or starts it again on the same data folder, as a new process would.
        /// </summary>
        protected static Shell Start()
        {
            App.CurrentUser = null;
            ActivityThread.Launch(Assembly.Load("ShoppingLight.Droid"));
            return Shell.Current;
        }

        protected static Page Shown => Shell.Current.CurrentPage;

        /// <summary>
        /// Taps an entry of the shell's menu: 0 logs in or out, 1 is the lists, 2 the settings.
        /// </summary>
        protected static Page TapMenu(int entry)
        {
            ((IShellController)Shell.Current).OnFlyoutItemSelected(Shell.Current.Items[entry]);
            return Shown;
        }

        protected static T Find<T>(Element element) => element.Descendants().OfType<T>().First();

        protected static string StoredFile(string name) => File.ReadAllText(Path.Combine(FileSystem.AppDataDirectory, name));

        /// <summary>
        /// The next prompts are answered with these texts, in turn.
        /// </summary>
        protected void Answer(params string[] texts)
        {
            foreach (var text in texts)
                answers.Enqueue(text);
        }

        protected static void Tap(View view)
        {
            var tap = (TapGestureRecognizer)view.GestureRecognizers.Single();
            tap.Command.Execute(tap.CommandParameter);
        }

        protected static void TypeAndLeave(Entry entry, string text)
        {
            entry.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            entry.Text = text;
            entry.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        /// <summary>
        /// A row of the page's CollectionView, as the platform makes it for the record.
        /// </summary>
        protected static View Row(Page page, object record)
        {
            var row = (View)Find<CollectionView>(page).ItemTemplate.CreateContent();
            row.Parent = Find<CollectionView>(page);
            row.BindingContext = record;
            return row;
        }

        protected static T[] ShownRecords<T>() => Find<CollectionView>(Shown).ItemsSource.Cast<T>().ToArray();

        protected void AddList(string name)
        {
            Answer(name);
            Shown.ToolbarItems.Single().Command.Execute(null);
        }

        protected static void AddItem(string name)
        {
            Find<Entry>(Shown).Text = name;
            ((IButtonController)Find<ImageButton>(Shown)).SendClicked();
        }

        /// <summary>
        /// Taps the row of a list or an item, which opens it.
        /// </summary>
        protected static void Open(object record) => Tap(Find<Frame>(Row(Shown, record)));

        protected static void Swipe(View row) => ((ISwipeItem)Find<SwipeView>(row).LeftItems.Single()).OnInvoked();
    }
}
