using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ShoppingLight.Models
{
    /// <summary>
    /// A record of a store. BaseDataStore keeps it as one line that starts with "Id=n" and goes on
    /// with ";Name=value" fields. Values are escaped, so they hold no ';', '=' or line break, and
    /// no other field name ends in "Id".
    /// </summary>
    public abstract class Record
    {
        public int? Id { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedAt { get; set; }

        protected Record()
        {
        }

        /// <summary>
        /// Reads back the fields that StoreString wrote.
        /// </summary>
        protected Record(IDictionary<string, string> fields)
        {
            Id = int.Parse(fields["Id"]);
            CreatedBy = fields["CreatedBy"];
            CreatedAt = fields["CreatedAt"] == null ? (DateTime?)null : DateTime.Parse(fields["CreatedAt"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        /// <summary>
        /// Stamps a new record with the logged-in user's name (none when nobody is logged in) and
        /// the time.
        /// </summary>
        public void SetTracebilityData()
        {
            CreatedBy = App.CurrentUser?.Name;
            CreatedAt = DateTime.Now;
        }

        public string StoreString()
        {
            var fields = new Dictionary<string, object> { ["CreatedBy"] = CreatedBy, ["CreatedAt"] = CreatedAt?.ToString("o") };
            AddFields(fields);
            return $"Id={Id}" + string.Concat(fields.Select(field => $";{field.Key}={Uri.EscapeDataString(Convert.ToString(field.Value, CultureInfo.InvariantCulture))}"));
        }

        protected abstract void AddFields(IDictionary<string, object> fields);

        /// <summary>
        /// Splits a stored line into its fields; an empty value reads back as null.
        /// </summary>
        public static IDictionary<string, string> ReadFields(string storeString)
        {
            return storeString.Split(';').Select(field => field.Split('='))
                .ToDictionary(field => field[0], field => field[1].Length == 0 ? null : Uri.UnescapeDataString(field[1]));
        }
    }
}
