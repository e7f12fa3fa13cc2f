using ShoppingLight.Models;
using Xamarin.Essentials;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System;

namespace ShoppingLight.Services
{
    /// <summary>
    /// Keeps the records in memory and mirrors each change into a text file under the app data
    /// directory, one StoreString line per record. A record's line is found by "Id=n;", so that
    /// id 1 does not match the line of id 12.
    /// </summary>
    public abstract class BaseDataStore : IDataStore<Record>
    {
        protected string FileName;
        protected List<Record> records;
        private int LastId              { get; set; }

        /// <summary>
        /// When loading items, this will determine the new lastId, so multiple ids wont be duplicated.
        /// </summary>
        private void SetLastId()
        {
            // Starting from 0 means an empty store gives 1 as the first generated id.
            LastId = 0;
            foreach (var row in records)
            {
                // Records without an id are skipped; ids 3, null, 7 leave LastId at 7.
                if (LastId < row.Id && row.Id is { })
                {
                    LastId = row.Id.Value;
                }
            }
        }

        public BaseDataStore(string FileName)
        {
            records = new List<Record>();
            this.FileName = FileName; 
            // SetLastId runs as a continuation of LoadItems, so it sees the records that a derived
            // LoadItems has filled in, and synchronously, so the ids are set before the first add.
            LoadItems().ContinueWith(t => { SetLastId(); }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Adds a record asynchronously. If item.Id is null, it will be added the next available value
        /// which can be greater or equal to 1.
        /// </summary>
        public async Task<bool> AddItem(Record item)
        {
            var filename = Path.Combine(FileSystem.AppDataDirectory, FileName);
            var fileContent = File.ReadAllText(filename, Encoding.UTF8);
            // check if id is set
            if (item.Id is { })
            {
                // items already exists
                if (fileContent.Contains($"Id={item.Id};"))
                {
                    // An id already found in the file is rejected and nothing is written.
                    return await Task.FromResult(false);
                }
                else if (LastId < item.Id)
                {
                    // Raising LastId keeps generated ids above ids given explicitly; adding Id=9
                    // while LastId is 4 makes the next generated id 10.
                    LastId = item.Id.Value;
                }
            }
            // add id
            else
            {
                // Pre-increment: when LastId is 7, the item gets 8 and LastId becomes 8.
                item.Id = ++LastId;
            }
            // The whole file is rewritten with the new line appended, and each record ends in a
            // newline.
            fileContent += item.StoreString() + "\n";
            File.WriteAllText(filename, fileContent, Encoding.UTF8);
            records.Add(item);
            return await Task.FromResult(true);
        }
        /// <summary>
        /// Deletes an item asynchronously
        /// </summary>
        public async Task<bool> DeleteItem(int id)
        {
            var filename = Path.Combine(FileSystem.AppDataDirectory, FileName);
            var fileContent = File.ReadAllText(filename);
            var id_index = fileContent.IndexOf($"Id={id};");
            if (id_index == -1)
            {
                return await Task.FromResult(false);
            }
            // Removes the text from the "Id=" marker through the next newline, inclusive, so the
            // record is expected to end with '\n'.
            var charsToRemove = fileContent.IndexOf('\n', id_index) - id_index + 1;
            fileContent = fileContent.Remove(id_index, charsToRemove);
            File.WriteAllText(filename, fileContent);
            // Expects the list to hold a record with this id, because First throws when none
            // matches.
            records.Remove(records.First(row => row.Id == id));
            return await Task.FromResult(true);
        }
        /// <summary>
        /// Returns an item asynchronously, which matches the Id parameter.
        /// </summary>
        public virtual async Task<Record> GetItem(int id)
        {
            return await Task.FromResult(records.FirstOrDefault(row => row.Id == id));
        }
        /// <summary>
        /// Filters items asynchronously with a condition. The matches are taken at once, so a
        /// caller may change them and then update them.
        /// </summary>
        public async Task<IEnumerable<Record>> GetItemsWhere(Func<Record, bool> predicate)
        {
            return await Task.FromResult(records.Where(predicate).ToList());
        }
        /// <summary>
        /// Returns a list of items asynchronously
        /// </summary>
        public async Task<IEnumerable<Record>> GetItems(bool forceRefresh = false)
        {
            return await Task.FromResult(records);
        }

        /// <summary>
        /// Updates an item asynchronously, which matches the Id parameter. The Id itself
        /// will not be modified. If id is null, nothing happens and false is returned.
        /// </summary>
        public async Task<bool> UpdateItem(Record item)
        {
            // if item exists, update it
            if (item.Id is { })
            {
                var filename = Path.Combine(FileSystem.AppDataDirectory, FileName);
                var fileContent = File.ReadAllLines(filename, Encoding.UTF8);
                for (int i = 0; i < fileContent.Length; i++)
                {
                    // Only the first line that contains the marker is replaced.
                    if (fileContent[i].Contains($"Id={item.Id};"))
                    {
                        fileContent[i] = item.StoreString();
                        break;
                    }
                }
                File.WriteAllLines(filename, fileContent, Encoding.UTF8);
                // The replaced record moves to the end of the list, so list order changes after
                // each update.
                var delItem = records.First(row => row.Id == item.Id);
                records.Remove(delItem);
                records.Add(item);
                return true;
            }
            return await Task.FromResult(false);
        }
        /// <summary>
        /// Updates multiple items asynchronously, which matches the Ids in item parameters.
        /// The Id itself will not be modified. If id is null, nothing happens.
        /// </summary>
        public async Task<ReturnObject<int?>> UpdateItems(IEnumerable<Record> items)
        {
            var filename = Path.Combine(FileSystem.AppDataDirectory, FileName);
            var fileContent = File.ReadAllLines(filename, Encoding.UTF8);
            var result = new ReturnObject<int?>();
            foreach (var item in items)
            {
                // if item id is null, skip it
                if (!item.Id.HasValue)
                {
                    // A null id is recorded as a failure, which makes the overall Success false.
                    result.Append(item.Id, false);
                    continue;
                }
                // An id that no line contains gets no entry in the result.
                for (int i = 0; i < fileContent.Length; i++)
                {
                    if (fileContent[i].Contains($"Id={item.Id};"))
                    {
                        var delItem = records.First(row => row.Id == item.Id);
                        records.Remove(delItem);
                        records.Add(item);
                        fileContent[i] = item.StoreString();
                        result.Append(item.Id, true);
                        break;
                    }
                }
            }
            // The file is written once, after all items are processed.
            File.WriteAllLines(filename, fileContent, Encoding.UTF8);
            return await Task.FromResult(result);
        }
        /// <summary>
        /// Creates the file if it does not exist yet.
        /// </summary>
        protected virtual Task LoadItems()
        {
            var filename = Path.Combine(FileSystem.AppDataDirectory, FileName);
            if (!File.Exists(filename))
            {
                // Close releases the handle opened by File.Create, so later reads and writes can
                // open the file.
                File.Create(filename).Close();
            }
            return Task.CompletedTask;
        }
        /// <summary>
        /// The fields of each record in the file, for a derived LoadItems to read back.
        /// </summary>
        protected IEnumerable<IDictionary<string, string>> ReadStoredRecords()
        {
            var filename = Path.Combine(FileSystem.AppDataDirectory, FileName);
            return File.ReadAllLines(filename, Encoding.UTF8).Where(line => line.Length > 0).Select(Record.ReadFields);
        }
    }
}
